/*
 * EF Core context exposing LatestProjects rows, opened on the same static options as the other
 * contexts.
 */
using Microsoft.EntityFrameworkCore;

namespace EAD_FINAL
{
    public class DatabasemdfEntities4 : DbContext
    {
        public DatabasemdfEntities4() : base(DatabasemdfEntities.Options) { }
        public DbSet<LatestProject> LatestProjects { get; set; }
    }
}
