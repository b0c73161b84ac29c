/*
 * Describes a customer account as bound from the sign-up form and stored through the Customers
 * set. Its DataAnnotations rules are checked by MVC into ModelState before HomeController.SignUp
 * saves the account, and the Display names label the form fields. secretQuestion and path carry no
 * rules because the controller fills them itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace EAD_FINAL
{
    public class Customer
    {public int Id { get; set; }
        [Required(ErrorMessage = "*Please provide your Full name.", AllowEmptyStrings = false)]
        [Display(Name = "Full Name")]
        public string name { get; set; }
        [Required(ErrorMessage = "*Please provide Unique Username", AllowEmptyStrings = false)]
        [Display(Name = "Username")]
        public string username { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "Password:")]
        [Required(ErrorMessage = "*Please provide your Password.", AllowEmptyStrings = false)]
        [StringLength(50, MinimumLength = 8, ErrorMessage = "*Password length must be at least 8 characters.")]
        public string password { get; set; }
        [RegularExpression(@"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$", ErrorMessage = "Please provide email address in proper format.")]
        [Display(Name = "Email:")]
        [Required(ErrorMessage = "*Please provide Unique Email Address.", AllowEmptyStrings = false)]
        public string email { get; set; }
        [Required(ErrorMessage = "*Please provide your Age.", AllowEmptyStrings = false)]
        [Display(Name = "Age:")]
        [Range(typeof(int), "0", "100", ErrorMessage = "The Age must between 0 and 100")]
        public int age { get; set; }
        [Display(Name = "Security Question:")]
        public string secretQuestion { get; set; }
        [Required(ErrorMessage = "*Please provide Answer of The Question.", AllowEmptyStrings = false)]
        [Display(Name = "Answer:")]
        public string secretAnswer { get; set; }
        [Display(Name = "Select Image:")]
        public string path { get; set; }

           

        
    }
}
