/*
 * Plain email and password pair with no validation attributes attached.
 */
namespace EAD_FINAL
{
    public class signin
    {
        public string email { get; set; }
        public string password { get; set; }
    }
}
