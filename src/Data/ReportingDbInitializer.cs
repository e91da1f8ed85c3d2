/*
 * Builds the reporting database and fills its reference data. Initialize makes sure the schema
 * exists and drops and recreates supporting SQL objects with raw statements. It then runs a chain
 * of seeders in which each seeder is seeded before it is handed to the seeders that depend on it.
 * The Reset methods run a raw clearing statement and then the whole Initialize again, and each
 * Clear method runs one raw statement taken from ib.ir.
 */
using Microsoft.EntityFrameworkCore;
using System;
using DaldaRel.Data.Models.Contexts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace DaldaRel.Data
{
    public class ReportingDbInitializer
    {
        public static void Initialize(IServiceProvider serviceProvider)
        {
            // The logger is resolved only to record this step; a missing logger or options
            // registration throws here.
            var logger = serviceProvider.GetRequiredService<ILogger<Program>>();
            logger.LogInformation("Get DbContext");
            using AdminContext context = new AdminContext(serviceProvider.GetRequiredService<DbContextOptions<AdminContext>>());
            Initialize(context);
        }

        public static void Migrate(AdminContext context)
        {
            // Applies any pending EF Core migrations to the database of this context.
            context.Database.Migrate();
        }

        public static void Initialize(AdminContext context)
        {
            // EnsureCreated creates the schema from the model only when the database has no
            // tables; a database that already has tables is left as is.
            context.Database.EnsureCreated();

            // The three drop statements run before the create statements on every Initialize call,
            // including calls made through the Reset methods.
            DropRequirements(context);
            CreateRequirements(context);

            ChangeLogsSeeder changeLogsSeeder = new ChangeLogsSeeder(context);
            changeLogsSeeder.Seed();

            // Roles are seeded before users because UserSeeder takes rolesSeeder and assigns each
            // user a role through its GetItem.
            RolesSeeder rolesSeeder = new RolesSeeder(context);
            rolesSeeder.Seed();
            UserSeeder userSeeder = new UserSeeder(context, rolesSeeder);
            userSeeder.Seed();

            //Create Seeder for ChartStyles
            ChartStylesSeeder chartStylesSeeder = new ChartStylesSeeder(context);
            chartStylesSeeder.Seed();

            //Create Seeder for FilterTypes
            FilterTypesSeeder filterTypesSeeder = new FilterTypesSeeder(context);
            filterTypesSeeder.Seed();
            //Create Seeder for ReportFilters
            ReportFiltersSeeder reportFiltersSeeder = new ReportFiltersSeeder(context, filterTypesSeeder);
            reportFiltersSeeder.Seed();

            //Create Seeder for HeaderTypes
            HeaderTypesSeeder headerTypesSeeder = new HeaderTypesSeeder(context);
            headerTypesSeeder.Seed();
            //Create Seeder for ReportHeaders
            ReportHeadersSeeder reportHeadersSeeder = new ReportHeadersSeeder(context, headerTypesSeeder);
            reportHeadersSeeder.Seed();

            //Create Seeder for ItemTypes
            ItemTypesSeeder itemTypesSeeder = new ItemTypesSeeder(context);
            itemTypesSeeder.Seed();
            //Create Seeder for ReportGroups
            ReportGroupsSeeder reportGroupsSeeder = new ReportGroupsSeeder(context, reportFiltersSeeder, rolesSeeder);
            reportGroupsSeeder.Seed();

            //Create Seeder for ReportItems
            ReportItemsSeeder reportItemsSeeder = new ReportItemsSeeder(context, reportGroupsSeeder, itemTypesSeeder, chartStylesSeeder, reportHeadersSeeder);
            reportItemsSeeder.Seed();


            //Create Seeder for ActionInputTypes
            ActionInputTypesSeeder actionInputTypesSeeder = new ActionInputTypesSeeder(context);
            actionInputTypesSeeder.Seed();
            //Create Seeder for ActionInputs
            ActionInputsSeeder actionInputsSeeder = new ActionInputsSeeder(context, actionInputTypesSeeder);
            actionInputsSeeder.Seed();
            //Create Seeder for ReportActions
            ReportActionsSeeder reportActionsSeeder = new ReportActionsSeeder(context, reportItemsSeeder, reportGroupsSeeder, actionInputsSeeder);
            reportActionsSeeder.Seed();
        }

        public static void ResetAll(AdminContext context)
        {
            // Clears first and then runs the full Initialize, so seeding starts from whatever
            // state the clearing statement leaves.
            ClearAll(context);
            Initialize(context);
        }
        public static void ResetReports(AdminContext context)
        {
            ClearReports(context);
            Initialize(context);
        }
        public static void ClearAll(AdminContext context)
        {
            // Runs one fixed statement from ib.ir.fu() as raw SQL; ClearReports, ClearRoles and
            // ClearUsers do the same with their own strings.
            context.Database.ExecuteSqlRaw(ib.ir.fu());
        }
        public static void ClearReports(AdminContext context)
        {
            context.Database.ExecuteSqlRaw(ib.ir.fV());
        }
        public static void ClearRoles(AdminContext context)
        {
            context.Database.ExecuteSqlRaw(ib.ir.fv());
        }
        public static void ClearUsers(AdminContext context)
        {
            context.Database.ExecuteSqlRaw(ib.ir.fW());
        }

        public static void CreateRequirements(AdminContext context)
        {
            context.Database.ExecuteSqlRaw(GetCreateFunctionSql());
            context.Database.ExecuteSqlRaw(GetViewSql());
        }
        public static void DropRequirements(AdminContext context)
        {
            context.Database.ExecuteSqlRaw(GetDropFunctionSql(ib.ir.fw()));
            context.Database.ExecuteSqlRaw(GetDropFunctionSql(ib.ir.fX()));
            context.Database.ExecuteSqlRaw(GetDropFunctionSql(ib.ir.fx()));
        }

        private static string GetDropFunctionSql(string name)
        {
            // Joins fixed pieces with the function name placed twice; for a name N, the result is
            // fY + N + fy + N + fZ.
            return ib.ir.fY() + name + ib.ir.fy() + name + ib.ir.fZ();
        }
        private static string GetCreateFunctionSql()
        {
            return ib.ir.fz();
        }
        private static string GetViewSql()
        {
            return ib.ir.GA();
        }
    }
}
