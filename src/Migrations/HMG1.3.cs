using System.Linq.Expressions;
using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace DaldaRel.Migrations
{
    [DbContext(typeof(AdminContext))]
    [Migration("20201007132009_HMG1")]
    public partial class HMG1 : Migration
    {
        #region Methods

        #region Protected Methods

        /// <summary>
        /// Principal tables are created before the tables whose foreign keys point at them, because
        /// a foreign key cannot name a table that does not exist yet.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Identity "1, 1" makes SQL Server assign ids starting at 1 and stepping by 1. Columns
            // without nullable: true are NOT NULL, so here only ReportIcon accepts NULL. The
            // comment argument stores a table description.
            migrationBuilder.CreateTable(name: "COM_ReportGroup",
                                         columns: m => new { Id = m.Column<int>(nullable: false).Annotation("SqlServer:Identity", "1, 1"), Title = m.Column<string>(maxLength: 100), FormType = m.Column<int>(), Key = m.Column<int>(), IsBasic = m.Column<bool>(), ReportIcon = m.Column<string>(nullable: true), Order = m.Column<int>() },
                                         constraints: c => { c.PrimaryKey("PK_COM_ReportGroup", t => t.Id); },
                                         comment: "گروه گزارش");

            migrationBuilder.CreateTable(name: "COM_SubsystemGroup",
                                         columns: m => new { Id = m.Column<int>(nullable: false).Annotation("SqlServer:Identity", "1, 1"), Title = m.Column<string>(maxLength: 100) },
                                         constraints: c => { c.PrimaryKey("PK_COM_SubsystemGroup", t => t.Id); },
                                         comment: "گروه زیر سیستم");

            migrationBuilder.CreateTable(name: "COM_Reports",
                                         columns: m => new { Id = m.Column<int>(nullable: false).Annotation("SqlServer:Identity", "1, 1"), Title = m.Column<string>(maxLength: 100), QueryCode = m.Column<string>(), WhereClause = m.Column<string>(), Key = m.Column<string>(maxLength: 100), Order = m.Column<int>(), ReportGroupId = m.Column<int>() },
                                         constraints: m =>
                                         {
                                             m.PrimaryKey("PK_COM_Reports", t => t.Id);
                                             // With cascade, deleting a report group also deletes
                                             // every report that points at it.
                                             m.ForeignKey(name: "FK_COM_Reports_COM_ReportGroup_ReportGroupId",
                                                          column: r => r.ReportGroupId,
                                                          principalTable: "COM_ReportGroup",
                                                          principalColumn: "Id",
                                                          onDelete: ReferentialAction.Cascade);
                                         },
                                         comment: "گزارش");

            // This table is created last because it references both group tables. Icon is its only
            // nullable column.
            migrationBuilder.CreateTable(name: "COM_Subsystem",
                                         columns: m => new { Id = m.Column<int>(nullable: false).Annotation("SqlServer:Identity", "1, 1"), Title = m.Column<string>(maxLength: 100), Icon = m.Column<string>(nullable: true), Key = m.Column<string>(maxLength: 100), IsBasic = m.Column<bool>(), Order = m.Column<int>(), SubsystemGroupId = m.Column<int>(), ReportGroupId = m.Column<int>() },
                                         constraints: m =>
                                         {
                                             m.PrimaryKey("PK_COM_Subsystem", t => t.Id);
                                             // With restrict, deleting a report group fails while
                                             // any subsystem still points at it. This differs from
                                             // reports, which are removed along with their group.
                                             m.ForeignKey(name: "FK_COM_Subsystem_COM_ReportGroup_ReportGroupId",
                                                          column: r => r.ReportGroupId,
                                                          principalTable: "COM_ReportGroup",
                                                          principalColumn: "Id",
                                                          onDelete: ReferentialAction.Restrict);
                                             m.ForeignKey(name: "FK_COM_Subsystem_COM_SubsystemGroup_SubsystemGroupId",
                                                          column: r => r.SubsystemGroupId,
                                                          principalTable: "COM_SubsystemGroup",
                                                          principalColumn: "Id",
                                                          onDelete: ReferentialAction.SetNull);
                                         },
                                         comment: "زیر سیستم");
        }

        #endregion Protected Methods

        #endregion Methods
    }
}
