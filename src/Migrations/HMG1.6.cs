using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    public partial class HMG1 : Migration
    {
        /// <summary>
        /// Both referenced tables must already exist when this runs, or the foreign keys cannot be
        /// created.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "NLdC8HbJ",
                schema: "dbo",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("WzCkkPRS", "5BFhWUf9"),
                    ReportGroupId = table.Column<int>(nullable: false),
                    ReportItemTypeId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("IdS35sRU", x => x.Id);
                    // Deleting a report group also deletes all its rows here, and changing the
                    // group's referenced key is refused while rows still point at it.
                    table.ForeignKey(
                        name: "QLua2Np4",
                        column: x => x.ReportGroupId,
                        principalTable: "5SIj82Ei",
                        principalColumn: "0Qr3z8sr",
                        principalSchema: "bFIiyS1K",
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.Cascade);
                    // The item type link works the same way, so a row goes when either its group
                    // or its type is deleted.
                    table.ForeignKey(
                        name: "5Nfpw7hY",
                        column: x => x.ReportItemTypeId,
                        principalTable: "w8lDO2Kb",
                        principalColumn: "0Qr3z8sr",
                        principalSchema: "bFIiyS1K",
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
