/*
 * Plain email and Answer string pair, with no validation attributes attached.
 */
namespace EAD_FINAL
{
    public class ForgetPassword
    {
        public string email { get; set; }
        public string Answer { get; set; }
    }
}
