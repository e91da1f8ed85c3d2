using System;
using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContextAttribute(typeof(AdminContext))]
    [Microsoft.EntityFrameworkCore.Migrations.MigrationAttribute("20201007132009_HMG1")]
    public partial class HMG1 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// Order matters: the schema must exist before any table in it, and each index must come
        /// after the table it covers. No foreign key constraints are created here, so tables can be
        /// created in any order among themselves. Rows may name ids that do not exist in the
        /// related table.
        /// </summary>
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Every table below is created with schema "admin". SQL Server does not create a
            // schema implicitly, so each CreateTable would fail without this step. EnsureSchema
            // does nothing if the schema is already there, so running it against a database that
            // has it does no harm.
            migrationBuilder.EnsureSchema(
                name: "admin");

            // Every table follows the same audit pattern. insert_date and insert_user_id are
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
                    // Strings with no maxLength, such as remark here, map to nvarchar(max) on SQL
                    // Server, which cannot be an index key column. card_number holds at most 16
                    // characters and iban_number at most 24. A longer value is rejected by the
                    // database rather than cut short.
                    table.PrimaryKey("PK_card", x => x.card_id);
                });

            // amount is an int, so it holds whole numbers only, up to 2,147,483,647. A fractional
            // sum such as 150.75 cannot be stored without rounding in application code. status is
            // a byte here and in the other tables, so its range is 0 to 255.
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
                    // on them are served by the indexes created at the end of Up.
                    table.PrimaryKey("PK_cash_advance", x => x.cash_advance_id);
                });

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
                    table.PrimaryKey("PK_cash_advance_type", x => x.cash_advance_type_id);
                });

            // card_id and compony_type_id are both required here, so every compony row must carry
            // a card id. This differs from employee, where card_id is nullable.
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
                    // compony_title is capped at 50 characters. economy_code, postal_code, phone
                    // and address are required but unbounded nvarchar(max) columns.
                    table.PrimaryKey("PK_compony", x => x.compony_id);
                });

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
                    table.PrimaryKey("PK_compony_type", x => x.compony_type_id);
                });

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
                    table.PrimaryKey("PK_contract_type", x => x.contract_type_id);
                });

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
                    table.PrimaryKey("PK_department", x => x.department_id);
                });

            // birthday and hiring_date use the SQL "date" type, so any time of day is dropped on
            // save. For example, 1990-05-03 14:30 is stored as 1990-05-03. Every other DateTime
            // column in this migration keeps the time.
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
                    // employee_code allows at most 13 characters and is not indexed or unique, so
                    // two employees may share a code. token_unique is a required byte column and
                    // carries no uniqueness rule of its own.
                    table.PrimaryKey("PK_employee", x => x.employee_id);
                });

            // The column edusaiion_uperlimit_type_id has the same name as the primary key of
            // upperlimit_type created further down. Because no constraint links them, creating
            // this table first is allowed.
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
                    // grade is numeric(18, 4): four decimal places and up to 14 digits before the
                    // point. For example, 17.25 is stored as 17.2500, and 17.123456 is rounded to
                    // four places by SQL Server.
                    table.PrimaryKey("PK_employee_education_history", x => x.employee_education_history_id);
                });

            // start_date and end_date are both required, so a row cannot record a job that is
            // still ongoing without some end value. compony_title here is free text, not an id of
            // the compony table.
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
                    table.PrimaryKey("PK_employee_work_experience", x => x.employee_work_experience_id);
                });

            // department_id is required and is indexed at the end of Up. Unlike most tables, job
            // has no status column.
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
                    table.PrimaryKey("PK_job", x => x.job_id);
                });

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
                    table.PrimaryKey("PK_permission", x => x.permission_id);
                });

            // Each assignment row pairs a permission_id with an employee_id. Both are indexed
            // separately, neither index is unique, and no composite key exists. The same pair can
            // therefore be inserted more than once.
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
                    table.PrimaryKey("PK_permission_employee", x => x.permission_employee_id);
                });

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
                    table.PrimaryKey("PK_privilege", x => x.privilege_id);
                });

            // The key is named edusaiion_uperlimit_type_id rather than after the table, so it
            // matches the column in employee_education_history. description is required and capped
            // at 50 characters.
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
                    table.PrimaryKey("PK_upperlimit_type", x => x.edusaiion_uperlimit_type_id);
                });

            // All indexes below are non-clustered, single-column and non-unique, as CreateIndex
            // makes by default. They speed lookups by these id columns and do not prevent
            // duplicate values.
            migrationBuilder.CreateIndex(
                name: "IX_cash_advance_cash_advance_type_id",
                schema: "admin",
                table: "cash_advance",
                column: "cash_advance_type_id");

            migrationBuilder.CreateIndex(
                name: "IX_cash_advance_employee_id",
                schema: "admin",
                table: "cash_advance",
                column: "employee_id");

            // compony.card_id is indexed but not unique, so several compony rows may point at the
            // same card id.
            migrationBuilder.CreateIndex(
                name: "IX_compony_card_id",
                schema: "admin",
                table: "compony",
                column: "card_id");

            migrationBuilder.CreateIndex(
                name: "IX_compony_compony_type_id",
                schema: "admin",
                table: "compony",
                column: "compony_type_id");

            // employee.card_id is nullable. SQL Server allows any number of NULL entries in this
            // non-unique index.
            migrationBuilder.CreateIndex(
                name: "IX_employee_card_id",
                schema: "admin",
                table: "employee",
                column: "card_id");

            // The index name follows the column's own spelling. Renaming the column later means
            // renaming this index too if the names are to stay in line.
            migrationBuilder.CreateIndex(
                name: "IX_employee_education_history_edusaiion_uperlimit_type_id",
                schema: "admin",
                table: "employee_education_history",
                column: "edusaiion_uperlimit_type_id");

            migrationBuilder.CreateIndex(
                name: "IX_employee_education_history_employee_id",
                schema: "admin",
                table: "employee_education_history",
                column: "employee_id");

            migrationBuilder.CreateIndex(
                name: "IX_employee_work_experience_employee_id",
                schema: "admin",
                table: "employee_work_experience",
                column: "employee_id");

            migrationBuilder.CreateIndex(
                name: "IX_job_department_id",
                schema: "admin",
                table: "job",
                column: "department_id");

            // This and the next index cover each side of permission_employee. A query filtering on
            // both ids uses one of them and then checks the other column in each row it finds.
            migrationBuilder.CreateIndex(
                name: "IX_permission_employee_employee_id",
                schema: "admin",
                table: "permission_employee",
                column: "employee_id");

            migrationBuilder.CreateIndex(
                name: "IX_permission_employee_permission_id",
                schema: "admin",
                table: "permission_employee",
                column: "permission_id");
        }
    }
}
