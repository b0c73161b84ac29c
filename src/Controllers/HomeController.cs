/*
 * Serves the public pages: the project list, sign-up, login and logout, a password reset through a
 * security question, and two JSON lookup actions. Sign-in state lives in the session under
 * "customer" or "admin". Login and SignUp write these keys, Logout clears them, and
 * AdminController reads the "admin" key. Accounts go through DatabasemdfEntities, admin membership
 * through DatabasemdfEntities3 and projects through DatabasemdfEntities4, each opened per request
 * in a using block.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using EAD_FINAL;
namespace EAD_FINAL.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            using(DatabasemdfEntities4 a=new DatabasemdfEntities4())
            {
                // ToList runs the query before the context is disposed at the end of the using
                // block, so the view gets objects that are already loaded.
                return View(a.LatestProjects.ToList());
            }
        }
        public JsonResult GetResults(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return Json(null, JsonRequestBehavior.AllowGet);
            }
            using (DatabasemdfEntities4 check = new DatabasemdfEntities4())
            {
                // This is a prefix match that takes the first project whose category starts with
                // query, so "Web" finds "Web Design". Only the category text is returned, or null
                // when nothing matches.
                var project = check.LatestProjects.FirstOrDefault(x => x.category.Substring(0,query.Length) == query);
                if (project == null)
                {
                    return Json(null, JsonRequestBehavior.AllowGet);
                }
                return Json(project.category, JsonRequestBehavior.AllowGet);
            }
        }
        public JsonResult GetAns(string email)
        {if (string.IsNullOrEmpty(email)) { return Json(null, JsonRequestBehavior.AllowGet); }
            using(DatabasemdfEntities check=new DatabasemdfEntities())
            {
                // Returns the stored question text for this email, or JSON null when the email is
                // empty or unknown.
                var c = check.Customers.FirstOrDefault(x => x.email == email);
                if (c == null)
                {
                    return Json(null, JsonRequestBehavior.AllowGet);
                }
                else { return Json(c.secretQuestion, JsonRequestBehavior.AllowGet); }
            }
            
        }
       [HttpPost]
       public ActionResult ForgotPassword(ForgetPassword c)
        {
            using(DatabasemdfEntities check=new DatabasemdfEntities())
            {
                var emailC = check.Customers.FirstOrDefault(x => x.email == c.email);
               
                
                if (emailC == null)
                {
                    ViewBag.unknownEmail = "No email id exists";
                    return View(c);
                }
                // The email is checked alone first so that an unknown address gets its own
                // message. This second query also requires the secret answer to match exactly as
                // stored.
                var match = check.Customers.FirstOrDefault(x => x.email == c.email && x.secretAnswer == c.Answer);

                if (match ==null)
                {
                    ViewBag.invalid = true;
                    return View(c);
                }

                else
                {

                    // The "N" format gives 32 hex digits with no hyphens. The first 12 become the
                    // new password, which is saved and then shown through ViewBag.password.
                    emailC.password = Guid.NewGuid().ToString("N").Substring(0, 12);
                    check.SaveChanges();
                    ViewBag.password = emailC.password;
                    return View();
                }
                
                
               

            }
        }
        public ActionResult ForgotPassword()
        {
           
                return View();
            
        }
        public ActionResult Login()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Login(signin c)
        {
            using (DatabasemdfEntities check = new DatabasemdfEntities())
            {
                // Credentials are matched against Customers first, and only a match leads on to
                // the separate Admins store, which is looked up by email.
                var customer = check.Customers.FirstOrDefault(x => x.email == c.email && x.password == c.password);
                
                if (customer!=null)
                {
                    using (DatabasemdfEntities3 check1 = new DatabasemdfEntities3())
                    {
                        var ad = check1.Admins.FirstOrDefault(x => x.email == c.email);
                        // An admin gets only the "admin" session key, not "customer", and is sent
                        // to the admin area.
                        if (ad != null)
                        {
                            Session["admin"] = customer.username;
                            return RedirectToAction("Index", "Admin");
                        }
                    }
                    Session["customer"] = customer.username;
                    return RedirectToAction("Index", "Home");
                }
                
               else
                {
                    // A failed login falls through to the View() after the using block, with this
                    // flag set.
                    ViewBag.invalid = "NO";
                    

                }

            }
            return View();
        }
        public ActionResult SignUp()
        {
            return View();
        }
        public ActionResult Logout()
        {
            // Clearing both keys signs out either kind of user, and AdminController's check then
            // sends any admin page back to Login.
            Session["customer"] = null;
            Session["admin"] = null;
            return RedirectToAction("Index", "Home");
        }
        [HttpPost]
       
        public ActionResult SignUp(Customer c)
        {
            using(DatabasemdfEntities check=new DatabasemdfEntities())
            {
                // Email uniqueness is checked before validation, so a taken email is reported even
                // when other fields are invalid.
                var existing = check.Customers.FirstOrDefault(x => x.email == c.email);
                if (existing != null)
                {
                    ViewBag.emailAlreadyTaken = "No";
                    return View(c);
                }

            }
                // The question choice comes from the raw form field SecurityQuestions. Model
                // binding has already filled ModelState by this point, and secretQuestion has no
                // validation attribute, so this assignment does not change IsValid.
                c.secretQuestion=Request.Form["SecurityQuestions"];
           

            if (ModelState.IsValid)
            {
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    
                    HttpPostedFileBase file = Request.Files[i];
                    // Upload handling matches AddNewProjects, but images go to Content/img and the
                    // file name is stored in path. An empty file input gives default.jpg.
                    if (file.FileName.Equals(""))
                    {
                        c.path = "default.jpg";
                    }
                    else
                    {
                        string fname = Guid.NewGuid() + Path.GetExtension(file.FileName);
                        if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(Path.GetExtension(fname).ToLower()))
                        {
                            ModelState.AddModelError("path", "*Please choose a .jpg, .jpeg, .png or .gif image.");
                            return View(c);
                        }
                        file.SaveAs(Server.MapPath("~/Content/img/" + fname));
                        c.path = fname;
                    }
                    
                }
                // The form sends a code: "1", "2" and "3" map to their question texts, and any
                // other value falls through to the childhood nickname question.
                if (c.secretQuestion.Equals("1")) { c.secretQuestion = "What is the name of your first pet?"; }
                else if (c.secretQuestion.Equals("2")) { c.secretQuestion="What is the name of your first best friend?"; }
                else if (c.secretQuestion.Equals("3")) { c.secretQuestion = "What is the name of your first love ?"; }
                else { c.secretQuestion = "What is the first nick name of your child hood?"; }
                using (DatabasemdfEntities save = new DatabasemdfEntities())
                {
                    // Storing the username signs the new customer in before the redirect to
                    // Home/Index.
                    Session["customer"] = c.username;
                    save.Customers.Add(c);
                    save.SaveChanges();
                    ModelState.Clear();
                    c = null;
                    ViewBag.Message = "Succefully Registered.";
                }

            }
            else
            {
                return View(c);
            }
            return RedirectToAction("Index", "Home");
        }
    }
}
