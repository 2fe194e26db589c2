/*
 * Entity Framework Core context exposing customer, admin and item tables, stored in PostgreSQL.
 */
using Microsoft.EntityFrameworkCore;
using System.Configuration;

namespace OSP.Models
{
    public class Database1Entities : DbContext
    {
        public DbSet<Customer> Customers { get; set; }
        public DbSet<Admin> Admins { get; set; }
        public DbSet<Item> Items { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            // The connection string is looked up by the name Database1Entities in the
            // application's configuration whenever a context instance is configured.
            options.UseNpgsql(ConfigurationManager.ConnectionStrings["Database1Entities"].ConnectionString);
        }
    }
}
