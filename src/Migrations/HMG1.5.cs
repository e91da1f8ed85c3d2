using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    [DbContext(typeof(AdminContext))]
    [Migration("20201007132009_HMG1")]
    public partial class HMG1 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // All three header lines reject null and hold at most 100 characters. Identity starts
            // at 1 and steps by 1, so the database assigns Id.
            migrationBuilder.CreateTable(
                name: "ReportHeader",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    ReportHeader1 = table.Column<string>(maxLength: 100, nullable: false),
                    ReportHeader2 = table.Column<string>(maxLength: 100, nullable: false),
                    ReportHeader3 = table.Column<string>(maxLength: 100, nullable: false),
                    FiscalYearHeader = table.Column<bool>(nullable: false),
                    ReportHeaderTypeId = table.Column<int>(nullable: false),
                    CreateActiveUserId = table.Column<int>(nullable: false),
                    TransitionState = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ReportHeader", x => x.Id);
                    // Requires the ReportHeaderType table to exist before this runs. Cascade means
                    // deleting a header type also deletes every header row pointing to it.
                    table.ForeignKey(
                        name: "FK_ReportHeader_ReportHeaderType_ReportHeaderTypeId",
                        column: x => x.ReportHeaderTypeId,
                        principalTable: "ReportHeaderType",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
