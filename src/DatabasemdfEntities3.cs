/*
 * EF Core context for the Admins table, reusing the shared PostgreSQL options from
 * DatabasemdfEntities.
 */
using Microsoft.EntityFrameworkCore;

namespace EAD_FINAL
{
    public class DatabasemdfEntities3 : DbContext
    {
        public DatabasemdfEntities3() : base(DatabasemdfEntities.Options) { }
        public DbSet<Admin> Admins { get; set; }
    }
}
