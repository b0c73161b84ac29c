using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace EAD_FINAL
{
    public class DatabasemdfEntities : DbContext
    {
        // The one connection string of Web.config, shared by DatabasemdfEntities3 and DatabasemdfEntities4.
        public static readonly DbContextOptions Options = new DbContextOptionsBuilder()
            .UseNpgsql(ConfigurationManager.ConnectionStrings["DatabasemdfEntities"].ConnectionString).Options;

        public DatabasemdfEntities() : base(Options) { }
        public DbSet<Customer> Customers { get; set; }
    }
}
