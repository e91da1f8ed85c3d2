/*
 * Entity Framework Core context for the reporting and user-administration tables. It exposes one
 * DbSet per entity, and in OnModelCreating it puts every model under one default schema read from
 * a string resource. Each entity is then mapped to a table named after its class by the local
 * AddModel helper. So table names follow class names, not the DbSet property names.
 */
using System;
using Microsoft.EntityFrameworkCore;
using DaldaRel.Data.Models.Entities;
using DaldaRel.Data.Models.Entities.Authentication;

namespace DaldaRel.Data.Models.Contexts
{
    public class AdminContext : DbContext
    {
        public AdminContext(DbContextOptions<AdminContext> options)
            : base(options)
        {
        }

        public DbSet<ReportGroup> ReportGroups { get; set; }
        public DbSet<ReportItem> ReportItems { get; set; }
        public DbSet<ReportItemType> ReportItemTypes { get; set; }
        public DbSet<ReportFilter> ReportFilters { get; set; }
        public DbSet<ReportFilterType> ReportFilterTypes { get; set; }
        public DbSet<ReportHeader> ReportHeaders { get; set; }
        public DbSet<ReportHeaderType> ReportHeaderTypes { get; set; }
        public DbSet<ReportItemHeader> ReportItemHeaders { get; set; }
        public DbSet<ReportChartDataSet> ReportChartDataSets { get; set; }
        public DbSet<ReportChartStyle> ReportChartStyles { get; set; }
        public DbSet<ReportGroupFilter> ReportGroupFilters { get; set; }
        public DbSet<Role> Roles { get; set; }
        public DbSet<User> Users { get; set; }
        /// <summary>
        /// Maps to a table named RoleUser, not UserRoles, because AddModel takes the table name
        /// from the entity class.
        /// </summary>
        public DbSet<RoleUser> UserRoles { get; set; }
        public DbSet<ChangeLog> ChangeLogs { get; set; }
        public DbSet<RoleReport> RoleReports { get; set; }

        public DbSet<ReportAction> ReportActions { get; set; }
        public DbSet<ActionInput> ActionInputs { get; set; }
        public DbSet<ActionInputType> ActionInputTypes { get; set; }
        public DbSet<TimeBoundData> TimeBoundData { get; set; }

        /// <summary>
        /// The schema name comes from the Strings resource, and HasDefaultSchema applies it to
        /// every table mapped below, since none of them sets its own schema.
        /// </summary>
        static private String REPORTING_SCHEMA = Strings.Cyrevel_Launcher_Portal;

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            try
            {
                modelBuilder.HasDefaultSchema(REPORTING_SCHEMA);
                //Reporting
                AddModel<ReportGroup>(modelBuilder);
                AddModel<ReportItem>(modelBuilder);
                AddModel<ReportItemType>(modelBuilder);
                AddModel<ReportFilter>(modelBuilder);
                AddModel<ReportFilterType>(modelBuilder);
                AddModel<ReportHeader>(modelBuilder);
                AddModel<ReportHeaderType>(modelBuilder);
                AddModel<ReportItemHeader>(modelBuilder);
                AddModel<ReportChartStyle>(modelBuilder);
                AddModel<ReportChartDataSet>(modelBuilder);
                AddModel<ReportGroupFilter>(modelBuilder);
                AddModel<User>(modelBuilder);
                AddModel<Role>(modelBuilder);
                AddModel<RoleUser>(modelBuilder);
                AddModel<RoleReport>(modelBuilder);
                AddModel<ChangeLog>(modelBuilder);
                AddModel<ReportAction>(modelBuilder);
                AddModel<ActionInput>(modelBuilder);
                AddModel<ActionInputType>(modelBuilder);
                AddModel<TimeBoundData>(modelBuilder);
            }
            catch (Exception ex)
            {
                ex.ToString();
                // throw; rethrows the same exception with its original stack trace, so a failure
                // while building the model still stops the context from being created.
                throw;
            }

            // Add models to modelbuilder
            void AddModel<T>(ModelBuilder m, string name = null) where T : class
            {
                // When no name is passed, the CLR type name is used: AddModel<ReportGroup> maps to
                // a table named ReportGroup in the default schema. Every call above leaves name
                // out.
                if (name == null)
                    name = typeof(T).Name;
                m.Entity<T>().ToTable(name);
            }
        }
    }
}
