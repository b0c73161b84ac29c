/*
 * Restricts an admin area to sessions marked as admin and lets that admin add portfolio projects,
 * each with an optional uploaded image. Every action first passes through OnActionExecuting, which
 * relies on the "admin" session key that HomeController.Login sets. The posted project form goes
 * to AddNewProjects, which rejects a duplicate trainId, stores the image under
 * Content/img/portfolio and saves the row through DatabasemdfEntities4.
 */
using EAD_FINAL;

using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace EAD_FINAL.Controllers
{
    public class AdminController : Controller
    {
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Setting Result short-circuits the request, so no action runs unless Login has stored
            // an admin username in the session.
            if (Session["admin"] == null) { filterContext.Result = RedirectToAction("Login", "Home"); }
        }
      public ActionResult Index()
        {
            
           
                return View();
            


        }
       public ActionResult AddNewProjects()
        {
            return View();
        }
        [HttpPost]
        public ActionResult AddNewProjects(LatestProject a)
        {
            if(ModelState.IsValid)
            {

                using (DatabasemdfEntities4 check = new DatabasemdfEntities4())
                {
                    // A matching trainId makes the post a duplicate, so the form is shown again
                    // with the entered values and nothing is saved.
                    LatestProject existing = check.LatestProjects.FirstOrDefault(x => x.trainId == a.trainId);
                    if(existing!=null)
                    {
                        return View(a);

                    }
                    for (int i = 0; i < Request.Files.Count; i++)
                    {

                        HttpPostedFileBase file = Request.Files[i];
                        
                        if (file.FileName.Equals(""))
                        {
                            a.imageName = "default.jpg";
                        }
                        else { 
                        // Each file gets a new GUID name that keeps the client extension, so
                        // Photo.PNG becomes <guid>.PNG and passes the lowercased check as .png.
                        // With several files, the last file's name is the one kept.
                        string fname = Guid.NewGuid() + Path.GetExtension(file.FileName);
                        if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(Path.GetExtension(fname).ToLower()))
                        {
                            ModelState.AddModelError("imageName", "*Please choose a .jpg, .jpeg, .png or .gif image.");
                            return View(a);
                        }
                        file.SaveAs(Server.MapPath("~/Content/img/portfolio/" + fname));
                          
                          a.imageName = fname;
                       }

                    }
                      
                    check.LatestProjects.Add(a);
                    check.SaveChanges();
                    ModelState.Clear();
                    a = null;
                    ViewBag.added = true;
                    return View();
                }


            }
            else
            {
                return View() ;
            }
        }
    }
}
