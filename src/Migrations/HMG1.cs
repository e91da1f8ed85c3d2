/*
 * Builds the database layout for AdminContext when Entity Framework Core applies this migration,
 * which the MigrationAttribute places in the context's migration order. Up first ensures the
 * "admin" schema, then creates fifteen tables in it that share one set of audit columns, then adds
 * eleven non-unique single-column indexes on their id columns. It then creates eight more tables
 * outside that schema. Some of these are tied together by foreign keys whose delete rules cascade,
 * restrict or set NULL, so each principal table has to exist before the tables that reference it.
 */
using System;
using System.Linq.Expressions;
using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace DaldaRel.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContextAttribute(typeof(AdminContext))]
    [Microsoft.EntityFrameworkCore.Migrations.MigrationAttribute("20201007132009_HMG1")]
    public partial class HMG1 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        #region Methods

        #region Protected Methods

        /// <summary>
        /// Order matters: the schema must exist before any table in it, each index must come after
        /// the table it covers, and each table with a foreign key after the table it references.
        /// The "admin" tables have no foreign keys, so their rows may name ids that do not exist in
        /// the related table.
        /// </summary>
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // The "admin" tables below are created in schema "admin". SQL Server does not create a
            // schema implicitly, so each CreateTable would fail without this step. EnsureSchema
            // does nothing if the schema is already there, so running it against a database that
            // has it does no harm.
            migrationBuilder.EnsureSchema(
                name: "admin");

            // Every "admin" table follows the same audit pattern. insert_date and insert_user_id are
            // required. The update_* and delete_* pairs are nullable, so a freshly inserted row
            // carries only insert data. The user ids are plain ints, not constrained to the
            // employee table.
            migrationBuilder.CreateTable(
                name: "card",
                schema: "admin",
                columns: table => new
                {
                    card_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    bank_name = table.Column<string>(maxLength: 50, nullable: false),
                    card_title = table.Column<string>(maxLength: 50, nullable: false),
                    card_number = table.Column<string>(maxLength: 16, nullable: false),
                    iban_number = table.Column<string>(maxLength: 24, nullable: false),
                    remark = table.Column<string>(nullable: true),
                    status = table.Column<byte>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // card_number allows 16 characters and iban_number 24, and SQL Server rejects
                    // a longer value on insert instead of cutting it. remark has no maxLength, so
                    // it maps to nvarchar(max).
                    table.PrimaryKey("PK_card", x => x.card_id);
                });

            // amount is an int, so it holds whole numbers only, from -2,147,483,648 to
            // 2,147,483,647. detail is required and unbounded. owner_compony_id is a required int
            // that none of the indexes below covers.
            migrationBuilder.CreateTable(
                name: "cash_advance",
                schema: "admin",
                columns: table => new
                {
                    cash_advance_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    cash_advance_type_id = table.Column<int>(nullable: false),
                    employee_id = table.Column<int>(nullable: false),
                    amount = table.Column<int>(nullable: false),
                    detail = table.Column<string>(nullable: false),
                    status = table.Column<byte>(nullable: false),
                    owner_compony_id = table.Column<int>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // cash_advance_type_id and employee_id are required but unconstrained. Lookups
                    // on them are served by the indexes created after the "admin" tables.
                    table.PrimaryKey("PK_cash_advance", x => x.cash_advance_id);
                });

            // Only cash_advance_type_title is length-bounded, to 50 characters. The description
            // may be NULL and has no length limit.
            migrationBuilder.CreateTable(
                name: "cash_advance_type",
                schema: "admin",
                columns: table => new
                {
                    cash_advance_type_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    cash_advance_type_title = table.Column<string>(maxLength: 50, nullable: false),
                    cash_advance_type_description = table.Column<string>(nullable: true),
                    status = table.Column<byte>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // The key column has the same name as the column in cash_advance that
                    // IX_cash_advance_cash_advance_type_id covers, so the two tables join on
                    // matching column names.
                    table.PrimaryKey("PK_cash_advance_type", x => x.cash_advance_type_id);
                });

            // Every compony row needs economy_code, postal_code, phone and address, all unbounded
            // strings, while fax, website_url and avatar may be NULL. compony_title is capped at
            // 50 characters.
            migrationBuilder.CreateTable(
                name: "compony",
                schema: "admin",
                columns: table => new
                {
                    compony_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    employee_count = table.Column<int>(nullable: false),
                    economy_code = table.Column<string>(nullable: false),
                    postal_code = table.Column<string>(nullable: false),
                    phone = table.Column<string>(nullable: false),
                    fax = table.Column<string>(nullable: true),
                    address = table.Column<string>(nullable: false),
                    website_url = table.Column<string>(nullable: true),
                    avatar = table.Column<string>(nullable: true),
                    compony_title = table.Column<string>(maxLength: 50, nullable: false),
                    registration_date = table.Column<DateTime>(nullable: false),
                    card_id = table.Column<int>(nullable: false),
                    compony_type_id = table.Column<int>(nullable: false),
                    status = table.Column<byte>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // card_id is NOT NULL here, so each compony row has to carry a card id, unlike
                    // employee, where card_id is nullable. Both columns get their own index below.
                    table.PrimaryKey("PK_compony", x => x.compony_id);
                });

            // compony_type carries no status column. Its rows hold only a required title of up to
            // 50 characters, an optional unbounded description and the audit columns.
            migrationBuilder.CreateTable(
                name: "compony_type",
                schema: "admin",
                columns: table => new
                {
                    compony_type_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    compony_type_title = table.Column<string>(maxLength: 50, nullable: false),
                    compony_type_discription = table.Column<string>(nullable: true),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // compony_type_id is the key that compony.compony_type_id names by value, and
                    // IX_compony_compony_type_id indexes that column on the compony side.
                    table.PrimaryKey("PK_compony_type", x => x.compony_type_id);
                });

            // contract_type has the same shape as compony_type: a required 50-character title, an
            // optional unbounded description and the audit columns, with no status.
            migrationBuilder.CreateTable(
                name: "contract_type",
                schema: "admin",
                columns: table => new
                {
                    contract_type_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    contract_type_title = table.Column<string>(maxLength: 50, nullable: false),
                    contract_type_description = table.Column<string>(nullable: true),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // contract_type_id is the key. employee.contract_type_id is a required int
                    // that the database does not check against it.
                    table.PrimaryKey("PK_contract_type", x => x.contract_type_id);
                });

            // department holds only an id, a required title of up to 50 characters and the audit
            // columns.
            migrationBuilder.CreateTable(
                name: "department",
                schema: "admin",
                columns: table => new
                {
                    department_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    department_title = table.Column<string>(maxLength: 50, nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // job.department_id names this key by value. IX_job_department_id, created
                    // below, serves lookups from the job side.
                    table.PrimaryKey("PK_department", x => x.department_id);
                });

            // employee_code is limited to 13 characters and first_name and last_name to 50. sex
            // and token_unique are required bytes, so they hold 0 to 255 and are never NULL.
            // card_id is nullable, while owner_compony_id, job_id and contract_type_id are
            // required.
            migrationBuilder.CreateTable(
                name: "employee",
                schema: "admin",
                columns: table => new
                {
                    employee_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    first_name = table.Column<string>(maxLength: 50, nullable: false),
                    last_name = table.Column<string>(maxLength: 50, nullable: false),
                    employee_code = table.Column<string>(maxLength: 13, nullable: false),
                    avatar = table.Column<string>(nullable: true),
                    sex = table.Column<byte>(nullable: false),
                    work_emall = table.Column<string>(maxLength: 50, nullable: true),
                    card_id = table.Column<int>(nullable: true),
                    owner_compony_id = table.Column<int>(nullable: false),
                    birthday = table.Column<DateTime>(type: "date", nullable: false),
                    hiring_date = table.Column<DateTime>(type: "date", nullable: false),
                    job_id = table.Column<int>(nullable: false),
                    contract_type_id = table.Column<int>(nullable: false),
                    insurance_number = table.Column<string>(maxLength: 50, nullable: true),
                    engagement_code = table.Column<string>(maxLength: 50, nullable: true),
                    activity_code = table.Column<string>(maxLength: 50, nullable: true),
                    token_text = table.Column<string>(maxLength: 50, nullable: true),
                    token_unique = table.Column<byte>(nullable: false),
                    self_introduction = table.Column<string>(nullable: true),
                    status = table.Column<byte>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // birthday and hiring_date use SQL type date, so only the calendar day of the
                    // DateTime is stored. The audit dates use the provider's default date-time
                    // type and keep the time of day.
                    table.PrimaryKey("PK_employee", x => x.employee_id);
                });

            // grade is numeric(18, 4): up to 14 digits before the decimal point and 4 after it.
            // For example, 17.25 is stored as 17.2500, and the column cannot keep more than four
            // decimal places.
            migrationBuilder.CreateTable(
                name: "employee_education_history",
                schema: "admin",
                columns: table => new
                {
                    employee_education_history_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    employee_id = table.Column<int>(nullable: false),
                    edusaiion_uperlimit_type_id = table.Column<int>(nullable: false),
                    course = table.Column<string>(maxLength: 50, nullable: false),
                    university = table.Column<string>(maxLength: 50, nullable: false),
                    grade = table.Column<decimal>(type: "numeric(18, 4)", nullable: false),
                    description = table.Column<string>(nullable: true),
                    status = table.Column<byte>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // Two columns of this table are indexed below: employee_id, and
                    // edusaiion_uperlimit_type_id, which has the same name as the key of
                    // upperlimit_type.
                    table.PrimaryKey("PK_employee_education_history", x => x.employee_education_history_id);
                });

            // compony_title is free text of up to 50 characters, not an id, so a past employer
            // need not exist in the compony table. end_date is NOT NULL like start_date, so every
            // row has to record an end date.
            migrationBuilder.CreateTable(
                name: "employee_work_experience",
                schema: "admin",
                columns: table => new
                {
                    employee_work_experience_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    employee_id = table.Column<int>(nullable: false),
                    compony_title = table.Column<string>(maxLength: 50, nullable: false),
                    job_description = table.Column<string>(nullable: false),
                    start_date = table.Column<DateTime>(nullable: false),
                    end_date = table.Column<DateTime>(nullable: false),
                    status = table.Column<byte>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // employee_id is the only id column here besides the key, and it gets
                    // IX_employee_work_experience_employee_id below.
                    table.PrimaryKey("PK_employee_work_experience", x => x.employee_work_experience_id);
                });

            // department_id is required and is indexed after the "admin" tables. Unlike most
            // tables, job has no status column.
            migrationBuilder.CreateTable(
                name: "job",
                schema: "admin",
                columns: table => new
                {
                    job_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    job_title = table.Column<string>(maxLength: 50, nullable: false),
                    department_id = table.Column<int>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // job_id is the key that employee.job_id names by value. department_id is the
                    // only column of this table that gets an index.
                    table.PrimaryKey("PK_job", x => x.job_id);
                });

            // permission has the same three non-audit columns as privilege: the key, a required
            // title of up to 50 characters and an optional unbounded description.
            migrationBuilder.CreateTable(
                name: "permission",
                schema: "admin",
                columns: table => new
                {
                    permission_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    permission_title = table.Column<string>(maxLength: 50, nullable: false),
                    permission_description = table.Column<string>(nullable: true),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // permission_id is the key that permission_employee.permission_id names by
                    // value.
                    table.PrimaryKey("PK_permission", x => x.permission_id);
                });

            // permission_employee links a permission_id to an employee_id, each a required int,
            // and adds an optional unbounded description and a required status byte.
            migrationBuilder.CreateTable(
                name: "permission_employee",
                schema: "admin",
                columns: table => new
                {
                    permission_employee_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    permission_id = table.Column<int>(nullable: false),
                    employee_id = table.Column<int>(nullable: false),
                    description = table.Column<string>(nullable: true),
                    status = table.Column<byte>(nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // Both id columns are indexed separately below, so lookups by employee alone
                    // and by permission alone each have an index.
                    table.PrimaryKey("PK_permission_employee", x => x.permission_employee_id);
                });

            // privilege shares the layout of permission: the same column set under its own key and
            // table name.
            migrationBuilder.CreateTable(
                name: "privilege",
                schema: "admin",
                columns: table => new
                {
                    privilege_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    privilege_title = table.Column<string>(maxLength: 50, nullable: false),
                    privilege_description = table.Column<string>(nullable: true),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // The identity numbering of this table runs on its own, apart from permission,
                    // so equal ids in the two tables name unrelated rows.
                    table.PrimaryKey("PK_privilege", x => x.privilege_id);
                });

            // The key column is named edusaiion_uperlimit_type_id, matching the column of
            // employee_education_history, and description is the required 50-character text.
            migrationBuilder.CreateTable(
                name: "upperlimit_type",
                schema: "admin",
                columns: table => new
                {
                    edusaiion_uperlimit_type_id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    description = table.Column<string>(maxLength: 50, nullable: false),
                    insert_date = table.Column<DateTime>(nullable: false),
                    insert_user_id = table.Column<int>(nullable: false),
                    update_date = table.Column<DateTime>(nullable: true),
                    update_user_id = table.Column<int>(nullable: true),
                    delete_date = table.Column<DateTime>(nullable: true),
                    delete_user_id = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    // edusaiion_uperlimit_type_id is the key that employee_education_history rows
                    // carry in the column of the same name.
                    table.PrimaryKey("PK_upperlimit_type", x => x.edusaiion_uperlimit_type_id);
                });

            // None of these indexes sets unique: true, so many cash_advance rows may share one
            // cash_advance_type_id. The index speeds up reads by that column at the cost of extra
            // work on each insert and update.
            migrationBuilder.CreateIndex(
                name: "IX_cash_advance_cash_advance_type_id",
                schema: "admin",
                table: "cash_advance",
                column: "cash_advance_type_id");

            // With this index, finding all advances for one employee_id, say 7, reads only the
            // matching index entries instead of every cash_advance row.
            migrationBuilder.CreateIndex(
                name: "IX_cash_advance_employee_id",
                schema: "admin",
                table: "cash_advance",
                column: "employee_id");

            // compony.card_id is required, so every compony row has an entry in this index.
            migrationBuilder.CreateIndex(
                name: "IX_compony_card_id",
                schema: "admin",
                table: "compony",
                column: "card_id");

            // Each name follows IX_<table>_<column>. Dropping an index later needs this exact name
            // together with schema "admin".
            migrationBuilder.CreateIndex(
                name: "IX_compony_compony_type_id",
                schema: "admin",
                table: "compony",
                column: "compony_type_id");

            // employee.card_id is nullable, and SQL Server still stores NULL keys in a non-unique
            // index, so employees without a card are indexed too, under NULL.
            migrationBuilder.CreateIndex(
                name: "IX_employee_card_id",
                schema: "admin",
                table: "employee",
                column: "card_id");

            // The indexed column name matches the key of upperlimit_type, so joins between the two
            // tables can use it from the history side.
            migrationBuilder.CreateIndex(
                name: "IX_employee_education_history_edusaiion_uperlimit_type_id",
                schema: "admin",
                table: "employee_education_history",
                column: "edusaiion_uperlimit_type_id");

            // Listing one employee's education rows by employee_id is served by this index.
            migrationBuilder.CreateIndex(
                name: "IX_employee_education_history_employee_id",
                schema: "admin",
                table: "employee_education_history",
                column: "employee_id");

            // This is the only index on the work-experience table. start_date and end_date are not
            // indexed.
            migrationBuilder.CreateIndex(
                name: "IX_employee_work_experience_employee_id",
                schema: "admin",
                table: "employee_work_experience",
                column: "employee_id");

            // IX_job_department_id is the only index on job.
            migrationBuilder.CreateIndex(
                name: "IX_job_department_id",
                schema: "admin",
                table: "job",
                column: "department_id");

            // This index and the next cover the two id columns of permission_employee, one column
            // each.
            migrationBuilder.CreateIndex(
                name: "IX_permission_employee_employee_id",
                schema: "admin",
                table: "permission_employee",
                column: "employee_id");

            // Because neither index is unique, one pair such as permission 2 and employee 7 may
            // appear in several rows, each with its own permission_employee_id.
            migrationBuilder.CreateIndex(
                name: "IX_permission_employee_permission_id",
                schema: "admin",
                table: "permission_employee",
                column: "permission_id");

            // Principal tables are created before the tables whose foreign keys point at them,
            // because a foreign key cannot name a table that does not exist yet.
            // Identity "1, 1" makes SQL Server assign ids starting at 1 and stepping by 1. Columns
            // without nullable: true are NOT NULL, so here only ReportIcon accepts NULL. The
            // comment argument stores a table description.
            migrationBuilder.CreateTable(name: "COM_ReportGroup",
                                         columns: m => new { Id = m.Column<int>(nullable: false).Annotation("SqlServer:Identity", "1, 1"), Title = m.Column<string>(maxLength: 100), FormType = m.Column<int>(), Key = m.Column<int>(), IsBasic = m.Column<bool>(), ReportIcon = m.Column<string>(nullable: true), Order = m.Column<int>() },
                                         constraints: c => { c.PrimaryKey("PK_COM_ReportGroup", t => t.Id); },
                                         comment: "گروه گزارش");

            // Title has maxLength 100 and is NOT NULL. No schema is given here, so this table and
            // the other COM tables go to the connection's default schema rather than "admin".
            migrationBuilder.CreateTable(name: "COM_SubsystemGroup",
                                         columns: m => new { Id = m.Column<int>(nullable: false).Annotation("SqlServer:Identity", "1, 1"), Title = m.Column<string>(maxLength: 100) },
                                         constraints: c => { c.PrimaryKey("PK_COM_SubsystemGroup", t => t.Id); },
                                         comment: "گروه زیر سیستم");

            // QueryCode and WhereClause are unbounded NOT NULL strings, so every report row must
            // supply both. Key is a string of up to 100 characters here, while COM_ReportGroup.Key
            // is an int.
            migrationBuilder.CreateTable(name: "COM_Reports",
                                         columns: m => new { Id = m.Column<int>(nullable: false).Annotation("SqlServer:Identity", "1, 1"), Title = m.Column<string>(maxLength: 100), QueryCode = m.Column<string>(), WhereClause = m.Column<string>(), Key = m.Column<string>(maxLength: 100), Order = m.Column<int>(), ReportGroupId = m.Column<int>() },
                                         constraints: m =>
                                         {
                                             // ReportGroupId is NOT NULL, so each report names
                                             // exactly one group.
                                             m.PrimaryKey("PK_COM_Reports", t => t.Id);
                                             // With Cascade, deleting a COM_ReportGroup row also
                                             // deletes its reports, but COM_Subsystem restricts
                                             // deletes of the same group. For group 3 with two
                                             // reports and one subsystem, the delete fails and
                                             // both reports remain. With no subsystem, the group
                                             // and both reports go.
                                             m.ForeignKey(name: "FK_COM_Reports_COM_ReportGroup_ReportGroupId",
                                                          column: r => r.ReportGroupId,
                                                          principalTable: "COM_ReportGroup",
                                                          principalColumn: "Id",
                                                          onDelete: ReferentialAction.Cascade);
                                         },
                                         comment: "گزارش");

            // This table is created after both group tables because it references them. Icon and
            // SubsystemGroupId, which its group's deletion sets to NULL, are its nullable columns.
            migrationBuilder.CreateTable(name: "COM_Subsystem",
                                         columns: m => new { Id = m.Column<int>(nullable: false).Annotation("SqlServer:Identity", "1, 1"), Title = m.Column<string>(maxLength: 100), Icon = m.Column<string>(nullable: true), Key = m.Column<string>(maxLength: 100), IsBasic = m.Column<bool>(), Order = m.Column<int>(), SubsystemGroupId = m.Column<int>(nullable: true), ReportGroupId = m.Column<int>() },
                                         constraints: m =>
                                         {
                                             // ReportGroupId is required and SubsystemGroupId is
                                             // not, so a subsystem always names a report group and
                                             // may have no subsystem group.
                                             m.PrimaryKey("PK_COM_Subsystem", t => t.Id);
                                             // Restrict maps to NO ACTION on SQL Server, so
                                             // deleting a report group that any subsystem still
                                             // names raises an error. Those subsystems have to be
                                             // moved to another group or deleted first.
                                             m.ForeignKey(name: "FK_COM_Subsystem_COM_ReportGroup_ReportGroupId",
                                                          column: r => r.ReportGroupId,
                                                          principalTable: "COM_ReportGroup",
                                                          principalColumn: "Id",
                                                          onDelete: ReferentialAction.Restrict);
                                             // SetNull needs SubsystemGroupId to be nullable. For
                                             // example, deleting subsystem group 5 leaves its
                                             // subsystems in place with SubsystemGroupId NULL.
                                             m.ForeignKey(name: "FK_COM_Subsystem_COM_SubsystemGroup_SubsystemGroupId",
                                                          column: r => r.SubsystemGroupId,
                                                          principalTable: "COM_SubsystemGroup",
                                                          principalColumn: "Id",
                                                          onDelete: ReferentialAction.SetNull);
                                         },
                                         comment: "زیر سیستم");

            // No schema is given. ReportHeaderType must already exist with an Id column when this
            // runs, because the foreign key below names it. All three header text columns are
            // required and capped at 100 characters.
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
                    // CreateActiveUserId and TransitionState are required ints with no constraint
                    // beyond NOT NULL.
                    table.PrimaryKey("PK_ReportHeader", x => x.Id);
                    // Deleting a ReportHeaderType row deletes every ReportHeader that names it
                    // through ReportHeaderTypeId.
                    table.ForeignKey(
                        name: "FK_ReportHeader_ReportHeaderType_ReportHeaderTypeId",
                        column: x => x.ReportHeaderTypeId,
                        principalTable: "ReportHeaderType",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The table is created in schema "dbo". Besides Id it has two required int columns,
            // and each one references a table in the same principal schema through a principal
            // column of the same name.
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
                    // The primary key is on Id alone, so two rows may carry the same ReportGroupId
                    // and ReportItemTypeId pair.
                    table.PrimaryKey("IdS35sRU", x => x.Id);
                    // onUpdate is NoAction and onDelete is Cascade. Deleting a referenced row
                    // removes the rows here that name it through ReportGroupId, while changing the
                    // referenced key value fails as long as rows still point at it.
                    table.ForeignKey(
                        name: "QLua2Np4",
                        column: x => x.ReportGroupId,
                        principalTable: "5SIj82Ei",
                        principalColumn: "0Qr3z8sr",
                        principalSchema: "bFIiyS1K",
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.Cascade);
                    // The same rules apply to ReportItemTypeId, so a row here is removed when
                    // either of its two referenced rows is deleted.
                    table.ForeignKey(
                        name: "5Nfpw7hY",
                        column: x => x.ReportItemTypeId,
                        principalTable: "w8lDO2Kb",
                        principalColumn: "0Qr3z8sr",
                        principalSchema: "bFIiyS1K",
                        onUpdate: ReferentialAction.NoAction,
                        onDelete: ReferentialAction.Cascade);
                });

            // Table and column names come from nameof, so they equal the class and property names.
            // No column sets nullable or an identity annotation, so every column is NOT NULL,
            // Title maps to nvarchar(max), and each insert must supply its own distinct Id. The
            // foreign key below looks for this table in dbo.
            migrationBuilder.CreateTable(nameof(ReportHeaderDefinition),
                q => new
                {
                    Id = q.Column<int>(name: nameof(ReportHeaderDefinition.Id)),
                    IsEnable = q.Column<bool>(name: nameof(ReportHeaderDefinition.IsEnable)),
                    IsDelete = q.Column<bool>(name: nameof(ReportHeaderDefinition.IsDelete)),
                    Title = q.Column<string>(name: nameof(ReportHeaderDefinition.Title)),
                    Order = q.Column<int>(name: nameof(ReportHeaderDefinition.Order)),
                    PageOrder = q.Column<int>(name: nameof(ReportHeaderDefinition.PageOrder)),
                },
                constraints: q => q.PrimaryKey("PK_ReportHeaderDefinition", t => t.Id));
            // ReportHeaderItem has the same layout: every column is NOT NULL and Id gets no
            // identity, and each row links one header definition to one item definition.
            migrationBuilder.CreateTable(nameof(ReportHeaderItem),
                q => new
                {
                    Id = q.Column<int>(name: nameof(ReportHeaderItem.Id)),
                    IsEnable = q.Column<bool>(name: nameof(ReportHeaderItem.IsEnable)),
                    Order = q.Column<int>(name: nameof(ReportHeaderItem.Order)),
                    ReportHeaderId = q.Column<int>(name: nameof(ReportHeaderItem.ReportHeaderId)),
                    ReportItemId = q.Column<int>(name: nameof(ReportHeaderItem.ReportItemId)),
                },
                constraints: q =>
                {
                    // The interpolated names resolve to PK_ReportHeaderItem here, and to
                    // FK_ReportHeaderItem_ReportHeaderDefinition_ReportHeaderId and
                    // FK_ReportHeaderItem_ReportItemDefinition_ReportItemId below.
                    q.PrimaryKey($"PK_{nameof(ReportHeaderItem)}", t => t.Id);
                    // The positional arguments are name, column, principal table, principal
                    // column, principal schema, onUpdate and onDelete. Deleting a
                    // ReportHeaderDefinition row deletes its items, and changing its Id fails
                    // while items still name it.
                    q.ForeignKey(
                        $"FK_{nameof(ReportHeaderItem)}_{nameof(ReportHeaderDefinition)}_{nameof(ReportHeaderItem.ReportHeaderId)}",
                        t => t.ReportHeaderId,
                        nameof(ReportHeaderDefinition),
                        nameof(ReportHeaderDefinition.Id),
                        "dbo",
                        ReferentialAction.NoAction,
                        ReferentialAction.Cascade);
                    // ReportItemDefinition must already exist in dbo with an Id column. Deleting
                    // one of its rows removes every ReportHeaderItem that names it.
                    q.ForeignKey(
                        $"FK_{nameof(ReportHeaderItem)}_{nameof(ReportItemDefinition)}_{nameof(ReportHeaderItem.ReportItemId)}",
                        t => t.ReportItemId,
                        nameof(ReportItemDefinition),
                        nameof(ReportItemDefinition.Id),
                        "dbo",
                        ReferentialAction.NoAction,
                        ReferentialAction.Cascade);
                });
        }

        /// <summary>
        /// Down issues no operations, so reverting this migration leaves the "admin" schema, its
        /// tables and indexes, and the other tables that Up created in place.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        #endregion Protected Methods

        #endregion Methods
    }
}
