/*
 * Entity row with an integer key and email, stored through DatabasemdfEntities3.
 */
namespace EAD_FINAL
{
    public class Admin
    {
        public int Id { get; set; }
        public string email { get; set; }
    }
}
