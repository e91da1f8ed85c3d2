/*
 * Adds a nullable BrandCode text column to the dbo.Merchant_ table of the AdminContext database,
 * and records the full entity model that results. EF Core runs Up when migrating forward past this
 * migration and Down when rolling back below it. Both touch only that one column, so existing
 * Merchant_ rows keep their data. BuildTargetModel rebuilds the whole model by name in two passes:
 * first each entity's columns, key, indexes and table, then the foreign-key relationships between
 * them. That model describes the schema after Up and does not itself change the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DaldaRel.Data.Models.Contexts;

namespace DaldaRel.Migrations
{
    /// <summary>
    /// Binds this migration to AdminContext, so the migrations tooling lists and applies it only
    /// for that context. The id in the Migration attribute sets its place in the ordered chain of
    /// migrations and is the value written to the migrations history table once Up has run.
    /// </summary>
    [DbContext(typeof(AdminContext))]
    [Migration("20201215131553_HMG6")]
    public class HMG6 : Migration
    {
        /// <summary>
        /// Because the column is nullable, SQL Server can add it to a table that already holds rows
        /// without needing a default value. Each existing Merchant_ row reads NULL for BrandCode
        /// until it is written. The type is not given here; the target model below lists BrandCode
        /// as nvarchar(max).
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "BrandCode",
                schema: "dbo",
                table: "Merchant_",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up by dropping the column, which discards every BrandCode value stored since.
        /// Running Up again brings the column back with all rows NULL, not with the old values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "BrandCode",
                schema: "dbo",
                table: "Merchant_");
        }

        /// <summary>
        /// Entities are named by strings, with no CLR types. Each entity appears twice: its
        /// properties, key, indexes and table come first, and its relationships come in a later
        /// Entity call with the same name, which adds to the same entity type.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Model-wide settings: tables go to the dbo schema, identifiers may be up to 128
            // characters, and integer keys default to SQL Server IDENTITY generation.
            // ProductVersion records the EF Core version this model was built with.
            modelBuilder
                .HasDefaultSchema("dbo")
                .HasAnnotation("ProductVersion", "5.0.0")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // ComponentType comes from a different namespace than the other entities and maps to a
            // table name without the trailing underscore. UserID and WorkGroupID are plain int
            // columns with no relationship configured in this model, so the database enforces no
            // link for them.
            modelBuilder.Entity("TelnelioBourse.Data.Models.ComponentType",
                b =>
                {
                    // ValueGeneratedOnAdd together with the IdentityColumn annotation means the
                    // database assigns Id_ on insert. EF sends no value for it and takes the
                    // generated key back after saving. Every other entity's Id_ below follows this
                    // same pattern.
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Code")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Data_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("Status")
                        .HasColumnType("int");

                    b.Property<int>("UserID")
                        .HasColumnType("int");

                    b.Property<int>("WorkGroupID")
                        .HasColumnType("int");

                    b.HasKey("Id_");

                    b.ToTable("ComponentType");
                });

            // A Feature_ row hangs off two parents, a Funds_ row through UserId_ and a Position_
            // row through PositionId_. The relationships are configured in the second pass below,
            // and the two indexes here back lookups by those keys.
            modelBuilder.Entity("DaldaRel.Data.Models.Feature_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool>("Active_")
                        .HasColumnType("bit");

                    b.Property<bool>("Draft_")
                        .HasColumnType("bit");

                    // IsRequired makes the column NOT NULL. The explicit nvarchar(max) column type
                    // is what the database column uses, while the 100-character length is kept
                    // only as model metadata.
                    b.Property<string>("Description_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.Property<bool>("Logable_")
                        .HasColumnType("bit");

                    b.Property<int>("UserId_")
                        .HasColumnType("int");

                    b.Property<int>("PositionId_")
                        .HasColumnType("int");

                    b.HasKey("Id_");

                    b.HasIndex("UserId_");

                    b.HasIndex("PositionId_");

                    b.ToTable("Feature_");
                });

            // Funds_ is the principal for Feature_ rows through their UserId_ column.
            // DepartmentId_, SectorId_, TraderId_, TypeId_ and WorkGroup_ are plain int columns
            // with no relationship configured here, so no foreign-key constraint checks them.
            modelBuilder.Entity("DaldaRel.Data.Models.Funds_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Alias_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Code_")
                        .HasColumnType("nvarchar(max)");

                    // A C# float maps to SQL Server real, which is single precision, so commission
                    // values keep only about seven significant digits.
                    b.Property<float>("Commission_")
                        .HasColumnType("real");

                    b.Property<int>("DepartmentId_")
                        .HasColumnType("int");

                    b.Property<bool>("Verified_")
                        .HasColumnType("bit");

                    b.Property<string>("Name_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.Property<string>("Payload_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("PhoneNumber_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("SectorId_")
                        .HasColumnType("int");

                    b.Property<string>("Serial_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("TraderId_")
                        .HasColumnType("int");

                    b.Property<int>("TypeId_")
                        .HasColumnType("int");

                    b.Property<int>("WorkGroup_")
                        .HasColumnType("int");

                    b.HasKey("Id_");

                    b.ToTable("Funds_");
                });

            // Merchant_ is a child of Procedure_ and the parent of Order_ rows. It is also the
            // only table whose shape Up and Down change.
            modelBuilder.Entity("DaldaRel.Data.Models.Merchant_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    // This is the column Up adds. It has no IsRequired, which matches nullable:
                    // true there, and its type is nvarchar(max).
                    b.Property<string>("BrandCode")
                        .HasColumnType("nvarchar(max)");

                    b.Property<bool>("Draft_")
                        .HasColumnType("bit");

                    b.Property<string>("Name_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.Property<int>("OwnerId_")
                        .HasColumnType("int");

                    b.Property<string>("Introduction_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("WorkGroupId_")
                        .HasColumnType("int");

                    b.Property<int>("ProcedureId_")
                        .HasColumnType("int");

                    b.Property<bool>("Core_")
                        .HasColumnType("bit");

                    b.Property<string>("Type_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.Property<string>("Vendor_")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id_");

                    // This index sits on the foreign key to Procedure_ and pairs with the required
                    // relationship configured further down.
                    b.HasIndex("ProcedureId_");

                    b.ToTable("Merchant_");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Procedure_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Name_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.HasKey("Id_");

                    b.ToTable("Procedure_");
                });

            // NodeId_ below is int?, so a node can be stored with no parent (NULL). Order_ and
            // Position_ rows each point at a Node_ through a non-nullable, required key instead.
            modelBuilder.Entity("DaldaRel.Data.Models.Node_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Groups_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<bool>("Draft_")
                        .HasColumnType("bit");

                    b.Property<string>("Name_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("WorkGroupId_")
                        .HasColumnType("int");

                    b.Property<string>("Title_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int?>("NodeId_")
                        .HasColumnType("int");

                    b.Property<string>("Type_")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id_");

                    // This index backs the optional parent-key lookup that the second pass turns
                    // into the node tree.
                    b.HasIndex("NodeId_");

                    b.ToTable("Node_");
                });

            // MerchantId_ and NodeId_ are non-nullable ints, and both relationships are required.
            // An order can therefore be inserted only after its Merchant_ and Node_ rows exist.
            modelBuilder.Entity("DaldaRel.Data.Models.Order_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Number_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Note_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<bool>("Draft_")
                        .HasColumnType("bit");

                    b.Property<int>("WorkGroupId_")
                        .HasColumnType("int");

                    b.Property<int>("MerchantId_")
                        .HasColumnType("int");

                    b.Property<int>("NodeId_")
                        .HasColumnType("int");

                    b.HasKey("Id_");

                    b.HasIndex("MerchantId_");

                    b.HasIndex("NodeId_");

                    b.ToTable("Order_");
                });

            // Each Issue_ belongs to one Task_ through TaskId_. It is in turn the parent of
            // Assignment_ rows, so it sits in the middle of the Task_ to Assignment_ delete chain.
            modelBuilder.Entity("DaldaRel.Data.Models.Issue_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Data_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Name_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.Property<int>("WorkGroupId_")
                        .HasColumnType("int");

                    b.Property<int>("TaskId_")
                        .HasColumnType("int");

                    b.Property<string>("Type_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.HasKey("Id_");

                    b.HasIndex("TaskId_");

                    b.ToTable("Issue_");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Task_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Name_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.HasKey("Id_");

                    b.ToTable("Task_");
                });

            // Position_ links a Node_ and an Employee_, and it is the principal for both Feature_
            // and Assignment_ rows. Deletes coming from nodes or employees therefore reach those
            // rows through it.
            modelBuilder.Entity("DaldaRel.Data.Models.Position_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Status_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.Property<int>("Rank_")
                        .HasColumnType("int");

                    b.Property<bool>("Draft_")
                        .HasColumnType("bit");

                    b.Property<string>("Name_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.Property<int>("WorkGroupId_")
                        .HasColumnType("int");

                    b.Property<int>("NodeId_")
                        .HasColumnType("int");

                    b.Property<int>("EmployeeId_")
                        .HasColumnType("int");

                    b.Property<string>("Type_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.HasKey("Id_");

                    b.HasIndex("NodeId_");

                    b.HasIndex("EmployeeId_");

                    b.ToTable("Position_");
                });

            // Assignment_ joins an Issue_ to a Position_. Both keys are non-nullable and required,
            // so an assignment cannot exist without both parents.
            modelBuilder.Entity("DaldaRel.Data.Models.Assignment_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool>("Draft_")
                        .HasColumnType("bit");

                    b.Property<int>("WorkGroupId_")
                        .HasColumnType("int");

                    b.Property<int>("IssueId_")
                        .HasColumnType("int");

                    b.Property<int>("PositionId_")
                        .HasColumnType("int");

                    b.HasKey("Id_");

                    b.HasIndex("IssueId_");

                    b.HasIndex("PositionId_");

                    b.ToTable("Assignment_");
                });

            // Employee_ is the principal for Position_ through EmployeeId_. CreatorId_ and
            // FollowUpId are plain int columns with no relationship configured in this model.
            modelBuilder.Entity("DaldaRel.Data.Models.Employee_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("UserName_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<bool>("User_")
                        .HasColumnType("bit");

                    b.Property<string>("Name_")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasMaxLength(100);

                    b.Property<int>("WorkGroupId_")
                        .HasColumnType("int");

                    b.Property<int>("CreatorId_")
                        .HasColumnType("int");

                    b.Property<int>("FollowUpId")
                        .HasColumnType("int");

                    b.HasKey("Id_");

                    b.ToTable("Employee_");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.TimeTemplateWeek_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Name_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Type_")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id_");

                    b.ToTable("TimeTemplateWeek_");
                });

            // TimeTemplate_ pairs one TimeTemplateWeek_ row with one TimeTemplateMonth_ row
            // through WeekId_ and MonthId_. Both keys are non-nullable ints backed by the indexes
            // below.
            modelBuilder.Entity("DaldaRel.Data.Models.TimeTemplate_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("WeekId_")
                        .HasColumnType("int");

                    b.Property<int>("MonthId_")
                        .HasColumnType("int");

                    b.HasKey("Id_");

                    b.HasIndex("WeekId_");

                    b.HasIndex("MonthId_");

                    b.ToTable("TimeTemplate_");
                });

            // Day_, Hour_, Minute_ and Value_ are free-text nvarchar(max) columns. No length,
            // range or required constraint is configured on them at the database level.
            modelBuilder.Entity("DaldaRel.Data.Models.TimeTemplateMonth_",
                b =>
                {
                    b.Property<int>("Id_")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Day_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Hour_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Minute_")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Value_")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id_");

                    b.ToTable("TimeTemplateMonth_");
                });

            // This is the second pass over Feature_. It adds relationships to the entity type
            // declared above rather than creating a new one; the later Entity calls work the same
            // way.
            modelBuilder.Entity("DaldaRel.Data.Models.Feature_",
                b =>
                {
                    // Feature_.UserId_ is the foreign key to Funds_, and Funds_ exposes the
                    // children as Features_. With Cascade, deleting a Funds_ row deletes all of
                    // its Feature_ rows, and IsRequired matches UserId_ being a non-nullable int.
                    b.HasOne("DaldaRel.Data.Models.Funds_", "Funds_")
                        .WithMany("Features_")
                        .HasForeignKey("UserId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // A Feature_ row is also deleted when its Position_ is deleted, so it can
                    // disappear through either of its two parents.
                    b.HasOne("DaldaRel.Data.Models.Position_", "Position_")
                        .WithMany("Features_")
                        .HasForeignKey("PositionId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Merchant_",
                b =>
                {
                    // This starts a delete chain. Deleting one Procedure_ removes its Merchant_
                    // rows, and through the Merchant_ to Order_ relationship below, each of those
                    // merchants' orders as well.
                    b.HasOne("DaldaRel.Data.Models.Procedure_", "Procedure_")
                        .WithMany("Merchants_")
                        .HasForeignKey("ProcedureId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Node_",
                b =>
                {
                    // NodeId_ is nullable and neither IsRequired nor OnDelete is set, so the key is
                    // optional. This sets the parent/children tree of Node_ through the Nodes_
                    // collection.
                    b.HasOne("DaldaRel.Data.Models.Node_", null)
                        .WithMany("Nodes_")
                        .HasForeignKey("NodeId_");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Order_",
                b =>
                {
                    // On Merchant_ the collection of orders is named Order_. Deleting a Merchant_
                    // row deletes all of its orders.
                    b.HasOne("DaldaRel.Data.Models.Merchant_", "Merchant_")
                        .WithMany("Order_")
                        .HasForeignKey("MerchantId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // This relationship uses Cascade, whereas the Node_ self-reference above sets
                    // no delete behavior. Deleting a Node_ therefore deletes its orders, and an
                    // order is removed when either its merchant or its node goes.
                    b.HasOne("DaldaRel.Data.Models.Node_", "Node_")
                        .WithMany("Orders_")
                        .HasForeignKey("NodeId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Issue_",
                b =>
                {
                    // Deleting a Task_ deletes its issues. Each of those issues then takes its
                    // Assignment_ rows with it through the relationship below, so one task delete
                    // can remove rows in three tables.
                    b.HasOne("DaldaRel.Data.Models.Task_", "Task_")
                        .WithMany("Issues_")
                        .HasForeignKey("TaskId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Position_",
                b =>
                {
                    // Deleting one Node_ deletes its Position_ rows. Each deleted position then
                    // removes its Assignment_ and Feature_ rows, so a single node delete reaches
                    // four tables including Order_.
                    b.HasOne("DaldaRel.Data.Models.Node_", "Node_")
                        .WithMany("Positions_")
                        .HasForeignKey("NodeId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting an Employee_ likewise removes every position it holds, with the
                    // same follow-on deletes of those positions' assignments and features.
                    b.HasOne("DaldaRel.Data.Models.Employee_", "Employee_")
                        .WithMany("Positions_")
                        .HasForeignKey("EmployeeId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Assignment_",
                b =>
                {
                    // An assignment is deleted when its Issue_ is deleted.
                    b.HasOne("DaldaRel.Data.Models.Issue_", "Issue_")
                        .WithMany("Assignments_")
                        .HasForeignKey("IssueId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // An assignment is also deleted when its Position_ is deleted, so it can go
                    // through either parent.
                    b.HasOne("DaldaRel.Data.Models.Position_", "Position_")
                        .WithMany("Assignments_")
                        .HasForeignKey("PositionId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.TimeTemplate_",
                b =>
                {
                    // Deleting a TimeTemplateWeek_ deletes every TimeTemplate_ row whose WeekId_
                    // points at it.
                    b.HasOne("DaldaRel.Data.Models.TimeTemplateWeek_", "TimeTemplateWeek_")
                        .WithMany("TimeTemplates_")
                        .HasForeignKey("WeekId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a TimeTemplateMonth_ likewise deletes every TimeTemplate_ row whose
                    // MonthId_ points at it, even if that row's week template still exists.
                    b.HasOne("DaldaRel.Data.Models.TimeTemplateMonth_", "TimeTemplateMonth_")
                        .WithMany("TimeTemplates_")
                        .HasForeignKey("MonthId_")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
