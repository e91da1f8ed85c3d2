using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    [DbContext(typeof(AdminContext))]
    [Migration("20201007132009_HMG1")]
    public partial class HMG1 : Migration
    {
        /// <summary>
        /// Empty on purpose: applying this version changes no schema, yet EF Core still records it
        /// in the migrations history table.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// Rolling back only removes the history entry; nothing else is reverted.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
