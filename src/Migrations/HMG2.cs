/*
 * Migration that reshapes one table in a shared schema. Up drops one string column and adds a
 * required string column of at most 100 characters and a required int column. Down reverses this
 * by dropping the two added columns and recreating the dropped one.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using DaldaRel.Data.Models.Contexts;
using ib;

namespace DaldaRel.Migrations
{
    public partial class HMG2 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: ir.BS(),
                schema: ir.aq(),
                table: ir.aV());

            // The column is non-nullable, so existing rows take the value of ir.z().
            migrationBuilder.AddColumn<string>(
                name: ir.Bs(),
                schema: ir.aq(),
                table: ir.aV(),
                maxLength: 100,
                nullable: false,
                defaultValue: ir.z());

            // Existing rows get 0, since the column allows no null.
            migrationBuilder.AddColumn<int>(
                name: ir.BT(),
                schema: ir.aq(),
                table: ir.aV(),
                nullable: false,
                defaultValue: 0);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: ir.Bs(),
                schema: ir.aq(),
                table: ir.aV());

            migrationBuilder.DropColumn(
                name: ir.BT(),
                schema: ir.aq(),
                table: ir.aV());

            // This restores the column's shape but not its old data; rows take the ir.z() default.
            migrationBuilder.AddColumn<string>(
                name: ir.BS(),
                schema: ir.aq(),
                table: ir.aV(),
                type: ir.Bt(),
                maxLength: 100,
                nullable: false,
                defaultValue: ir.z());
        }
    }
}
