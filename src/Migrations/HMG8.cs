/*
 * Adds a non-null bit column, IsNeedUpdate, to the Admin.RefuelRequest table, and drops it again
 * on rollback. Up and Down name the same column, table and schema, so applying and then reverting
 * leaves the schema as it was, though the column's values are lost. BuildTargetModel records the
 * whole entity model as it stands once Up has run. It first declares sixteen entity types with
 * their columns, keys and foreign-key indexes, then adds the relationships between them in a
 * second pass. EF Core uses the attributes on the class to tie the migration to AdminContext and
 * to order it among that context's migrations.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using DaldaRel.Data.Models.Contexts;

namespace DaldaRel.Migrations
{
    /// <summary>
    /// The context type decides which database this migration runs against, and the id string sets
    /// its place in the sequence of migrations; once Up succeeds, that id is written to the
    /// migrations history table.
    /// </summary>
    [DbContext(typeof(AdminContext))]
    [Migration("20201231083647_HMG8")]
    public class HMG8 : Migration
    {

        /// <summary>
        /// Runs when the database is migrated forward past this migration, and issues the single
        /// schema change this migration makes.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The arguments are positional, in the order name, table, type, unicode, maxLength,
            // rowVersion, schema, nullable, defaultValue and then the SQL and comment options. A
            // null type lets the SQL Server provider map bool to bit. Because nullable is false, a
            // default is needed so rows that already exist can satisfy NOT NULL: a table holding
            // three rows ends up with three rows whose IsNeedUpdate is false.
            migrationBuilder.AddColumn<bool>("IsNeedUpdate", "RefuelRequest", null, null, null, false, "Admin", false, false, null, null, null, null);
        }

        /// <summary>
        /// Runs when the database is rolled back past this migration, and undoes exactly what Up
        /// added.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored value; running Up again restores the
            // column only with the default false.
            migrationBuilder.DropColumn("IsNeedUpdate", "RefuelRequest", "Admin");
        }

        /// <summary>
        /// Describes the model after this migration as metadata only; it emits no SQL itself, and
        /// its entity, column and table names must agree with the operations in Up and Down.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Sets Admin as the schema for every table below that names no schema of its own,
            // which matches the schema Up and Down pass explicitly. It also caps identifiers at
            // 128 characters and makes identity columns the default key strategy.
            modelBuilder.HasDefaultSchema("Admin").HasAnnotation("ProductVersion", "3.1.1").HasAnnotation("Relational:MaxIdentifierLength", 128).HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
            // Each entity in this first pass is declared with its properties, primary key, indexes
            // and table name only; relationships come later.
            modelBuilder.Entity(ModelNames.Entity01(), m =>
                {
                    // The integer key is generated by the database on insert as an identity
                    // column, so new rows are inserted without a key value; every entity below
                    // uses the same pattern.
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column01()).HasColumnType("nvarchar(1000)");
                    m.Property<string>(ModelNames.Column02()).HasColumnType("nvarchar(1000)");
                    m.Property<int>(ModelNames.Column03()).HasColumnType("int");
                    m.Property<int>(ModelNames.Column04()).HasColumnType("int");
                    m.Property<int>(ModelNames.Column05()).HasColumnType("int");
                    // The key is set by property name, so it must match the property declared at
                    // the top of the block.
                    m.HasKey(ModelNames.KeyProperty());
                    m.ToTable(ModelNames.Table01());
                });
            // Holds two required integer foreign keys, one pointing to Entity03 and one to
            // Entity10, as the second pass configures.
            modelBuilder.Entity(ModelNames.Entity02(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<bool>(ModelNames.Column06()).HasColumnType("bit");
                    m.Property<bool>(ModelNames.Column07()).HasColumnType("bit");
                    // IsRequired makes the column NOT NULL, and the length of 100 matches the
                    // nvarchar(100) column type; string properties without IsRequired, such as
                    // those typed nvarchar(1000), stay nullable.
                    m.Property<string>(ModelNames.Column08()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.Property<bool>(ModelNames.Column09()).HasColumnType("bit");
                    m.Property<int>(ModelNames.ForeignKey01()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey02()).HasColumnType("int");
                    m.HasKey(ModelNames.KeyProperty());
                    // One index is declared for each foreign-key column, so lookups of the
                    // dependent rows by parent key can use an index.
                    m.HasIndex(ModelNames.ForeignKey01());
                    m.HasIndex(ModelNames.ForeignKey02());
                    m.ToTable(ModelNames.Table02());
                });
            modelBuilder.Entity(ModelNames.Entity03(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column10()).HasColumnType("nvarchar(1000)");
                    m.Property<string>(ModelNames.Column11()).HasColumnType("nvarchar(1000)");
                    m.Property<float>(ModelNames.Column12()).HasColumnType("float");
                    m.Property<int>(ModelNames.Column13()).HasColumnType("int");
                    m.Property<bool>(ModelNames.Column14()).HasColumnType("bit");
                    m.Property<string>(ModelNames.Column15()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.Property<string>(ModelNames.Column16()).HasColumnType("nvarchar(1000)");
                    m.Property<string>(ModelNames.Column17()).HasColumnType("nvarchar(1000)");
                    m.Property<int>(ModelNames.Column18()).HasColumnType("int");
                    m.Property<string>(ModelNames.Column19()).HasColumnType("nvarchar(1000)");
                    m.Property<int>(ModelNames.Column20()).HasColumnType("int");
                    m.Property<int>(ModelNames.Column21()).HasColumnType("int");
                    m.Property<int>(ModelNames.Column22()).HasColumnType("int");
                    m.HasKey(ModelNames.KeyProperty());
                    m.ToTable(ModelNames.Table03());
                });
            // This entity is the principal of the RefuelRequest rows, as configured in the second
            // pass.
            modelBuilder.Entity(ModelNames.Entity04(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column23()).HasColumnType("nvarchar(1000)");
                    m.Property<bool>(ModelNames.Column07()).HasColumnType("bit");
                    m.Property<string>(ModelNames.Column15()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.Property<int>(ModelNames.Column24()).HasColumnType("int");
                    m.Property<string>(ModelNames.Column25()).HasColumnType("nvarchar(1000)");
                    m.Property<int>(ModelNames.Column26()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey03()).HasColumnType("int");
                    // A property with the same name as the added column also exists on this
                    // entity, but Up creates a column only on RefuelRequest and leaves this table
                    // alone.
                    m.Property<bool>("IsNeedUpdate").HasColumnType("bit");
                    m.Property<string>(ModelNames.Column27()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.Property<string>(ModelNames.Column28()).HasColumnType("nvarchar(1000)");
                    m.HasKey(ModelNames.KeyProperty());
                    m.HasIndex(ModelNames.ForeignKey03());
                    m.ToTable(ModelNames.Table04());
                });
            modelBuilder.Entity(ModelNames.Entity05(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column15()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.HasKey(ModelNames.KeyProperty());
                    m.ToTable(ModelNames.Table05());
                });
            // Besides ordinary columns, this entity refers to itself through a nullable foreign
            // key.
            modelBuilder.Entity(ModelNames.Entity06(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column29()).HasColumnType("nvarchar(1000)");
                    m.Property<bool>(ModelNames.Column07()).HasColumnType("bit");
                    // The same property name is required with a length of 100 on other entities,
                    // but here it is optional and nvarchar(1000), so the rules differ from table
                    // to table.
                    m.Property<string>(ModelNames.Column15()).HasColumnType("nvarchar(1000)");
                    m.Property<int>(ModelNames.Column26()).HasColumnType("int");
                    m.Property<string>(ModelNames.Column30()).HasColumnType("nvarchar(1000)");
                    // Nullable int, so a row may have no parent; this is the only foreign key in
                    // the model that allows null.
                    m.Property<int?>(ModelNames.ForeignKey04()).HasColumnType("int");
                    m.Property<string>(ModelNames.Column27()).HasColumnType("nvarchar(1000)");
                    m.HasKey(ModelNames.KeyProperty());
                    m.HasIndex(ModelNames.ForeignKey04());
                    m.ToTable(ModelNames.Table06());
                });
            // Maps to the RefuelRequest table that Up alters, and depends on both Entity04 and
            // Entity06.
            modelBuilder.Entity(ModelNames.Entity07(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column31()).HasColumnType("nvarchar(1000)");
                    m.Property<string>(ModelNames.Column32()).HasColumnType("nvarchar(1000)");
                    m.Property<bool>(ModelNames.Column07()).HasColumnType("bit");
                    m.Property<int>(ModelNames.Column26()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey05()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey04()).HasColumnType("int");
                    // Declared as a non-null bit to match the column Up adds; if these two
                    // disagree, the next generated migration would try to change the column.
                    m.Property<bool>("IsNeedUpdate").HasColumnType("bit");
                    m.HasKey(ModelNames.KeyProperty());
                    m.HasIndex(ModelNames.ForeignKey05());
                    m.HasIndex(ModelNames.ForeignKey04());
                    // The table name is a literal here, so it must stay the same as the table
                    // argument in Up and Down.
                    m.ToTable("RefuelRequest");
                });
            // Depends on Entity09 through a required key, and is itself the parent of Entity11
            // rows.
            modelBuilder.Entity(ModelNames.Entity08(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column02()).HasColumnType("nvarchar(1000)");
                    m.Property<string>(ModelNames.Column15()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.Property<int>(ModelNames.Column26()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey06()).HasColumnType("int");
                    m.Property<string>(ModelNames.Column27()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.HasKey(ModelNames.KeyProperty());
                    m.HasIndex(ModelNames.ForeignKey06());
                    m.ToTable(ModelNames.Table08());
                });
            modelBuilder.Entity(ModelNames.Entity09(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column15()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.HasKey(ModelNames.KeyProperty());
                    m.ToTable(ModelNames.Table09());
                });
            // Depends on both Entity06 and Entity12, and is the parent of Entity02 and Entity11
            // rows.
            modelBuilder.Entity(ModelNames.Entity10(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column33()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.Property<int>(ModelNames.Column34()).HasColumnType("int");
                    m.Property<bool>(ModelNames.Column07()).HasColumnType("bit");
                    m.Property<string>(ModelNames.Column15()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.Property<int>(ModelNames.Column26()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey04()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey07()).HasColumnType("int");
                    m.Property<string>(ModelNames.Column27()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.HasKey(ModelNames.KeyProperty());
                    m.HasIndex(ModelNames.ForeignKey04());
                    m.HasIndex(ModelNames.ForeignKey07());
                    m.ToTable(ModelNames.Table10());
                });
            modelBuilder.Entity(ModelNames.Entity11(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<bool>(ModelNames.Column07()).HasColumnType("bit");
                    m.Property<int>(ModelNames.Column26()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey08()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey02()).HasColumnType("int");
                    m.HasKey(ModelNames.KeyProperty());
                    m.HasIndex(ModelNames.ForeignKey08());
                    m.HasIndex(ModelNames.ForeignKey02());
                    m.ToTable(ModelNames.Table11());
                });
            modelBuilder.Entity(ModelNames.Entity12(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column35()).HasColumnType("nvarchar(1000)");
                    m.Property<bool>(ModelNames.Column36()).HasColumnType("bit");
                    m.Property<string>(ModelNames.Column15()).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                    m.Property<int>(ModelNames.Column26()).HasColumnType("int");
                    m.Property<int>(ModelNames.Column37()).HasColumnType("int");
                    m.Property<int>(ModelNames.Column38()).HasColumnType("int");
                    m.HasKey(ModelNames.KeyProperty());
                    m.ToTable(ModelNames.Table12());
                });
            modelBuilder.Entity(ModelNames.Entity13(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column15()).HasColumnType("nvarchar(1000)");
                    m.Property<string>(ModelNames.Column27()).HasColumnType("nvarchar(1000)");
                    m.HasKey(ModelNames.KeyProperty());
                    m.ToTable(ModelNames.Table13());
                });
            // Holds only a key and two foreign keys, pairing Entity06 rows with Entity13 rows.
            modelBuilder.Entity(ModelNames.Entity14(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<int>(ModelNames.ForeignKey04()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey09()).HasColumnType("int");
                    m.HasKey(ModelNames.KeyProperty());
                    m.HasIndex(ModelNames.ForeignKey04());
                    m.HasIndex(ModelNames.ForeignKey09());
                    m.ToTable(ModelNames.Table14());
                });
            // Has the same shape as the entity above, but pairs Entity13 with Entity16 instead.
            modelBuilder.Entity(ModelNames.Entity15(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<int>(ModelNames.ForeignKey09()).HasColumnType("int");
                    m.Property<int>(ModelNames.ForeignKey10()).HasColumnType("int");
                    m.HasKey(ModelNames.KeyProperty());
                    m.HasIndex(ModelNames.ForeignKey09());
                    m.HasIndex(ModelNames.ForeignKey10());
                    m.ToTable(ModelNames.Table15());
                });
            // Declares no foreign keys; in the second pass it appears only as the principal of
            // Entity15.
            modelBuilder.Entity(ModelNames.Entity16(), m =>
                {
                    m.Property<int>(ModelNames.KeyProperty()).ValueGeneratedOnAdd().HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                    m.Property<string>(ModelNames.Column39()).HasColumnType("nvarchar(1000)");
                    m.Property<string>(ModelNames.Column40()).HasColumnType("nvarchar(1000)");
                    m.Property<string>(ModelNames.Column41()).HasColumnType("nvarchar(1000)");
                    m.Property<int>(ModelNames.Column42()).HasColumnType("int");
                    m.Property<string>(ModelNames.Column43()).HasColumnType("nvarchar(1000)");
                    m.HasKey(ModelNames.KeyProperty());
                    m.ToTable(ModelNames.Table16());
                });
            // In the second pass, each block looks up an entity declared above by name and adds
            // its relationships. HasOne takes the principal type and the navigation on the
            // dependent, WithMany takes the collection on the principal, and HasForeignKey names
            // the column declared earlier.
            modelBuilder.Entity(ModelNames.Entity02(), m =>
                {
                    // Cascade means that deleting an Entity03 row also deletes its dependent
                    // Entity02 rows. IsRequired matches the non-nullable int key.
                    m.HasOne(ModelNames.Entity03(), ModelNames.Table03()).WithMany(ModelNames.Collection01()).HasForeignKey(ModelNames.ForeignKey01()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                    // The inverse collection name is the same as on the line above, but it belongs
                    // to a different principal type, so each principal has its own collection with
                    // that name.
                    m.HasOne(ModelNames.Entity10(), ModelNames.Table10()).WithMany(ModelNames.Collection01()).HasForeignKey(ModelNames.ForeignKey02()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
            modelBuilder.Entity(ModelNames.Entity04(), m =>
                {
                    // Deleting an Entity05 row cascades to its Entity04 rows, and through the
                    // RefuelRequest relation below also to their refuel requests.
                    m.HasOne(ModelNames.Entity05(), ModelNames.Table05()).WithMany(ModelNames.Collection02()).HasForeignKey(ModelNames.ForeignKey03()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
            modelBuilder.Entity(ModelNames.Entity06(), m =>
                {
                    // The principal here is Entity06 itself, and no navigation is named on the
                    // dependent side. No delete behavior is set and the relation is not required,
                    // so EF Core's default for optional relations applies and the database does
                    // not cascade deletes along this link.
                    m.HasOne(ModelNames.Entity06(), null).WithMany(ModelNames.Collection03()).HasForeignKey(ModelNames.ForeignKey04());
                });
            modelBuilder.Entity(ModelNames.Entity07(), m =>
                {
                    // The inverse collection on Entity04 is named RefuelRequest. Deleting an
                    // Entity04 row removes its refuel requests, together with their IsNeedUpdate
                    // values.
                    m.HasOne(ModelNames.Entity04(), ModelNames.Table04()).WithMany("RefuelRequest").HasForeignKey(ModelNames.ForeignKey05()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                    // A refuel request also depends on an Entity06 row, so deleting either of its
                    // two parents removes it.
                    m.HasOne(ModelNames.Entity06(), ModelNames.Table06()).WithMany(ModelNames.Collection04()).HasForeignKey(ModelNames.ForeignKey04()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
            modelBuilder.Entity(ModelNames.Entity08(), m =>
                {
                    m.HasOne(ModelNames.Entity09(), ModelNames.Table09()).WithMany(ModelNames.Collection05()).HasForeignKey(ModelNames.ForeignKey06()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
            // Both parents cascade, so rows of this entity disappear when either the Entity06 row
            // or the Entity12 row they point to is deleted.
            modelBuilder.Entity(ModelNames.Entity10(), m =>
                {
                    m.HasOne(ModelNames.Entity06(), ModelNames.Table06()).WithMany(ModelNames.Collection06()).HasForeignKey(ModelNames.ForeignKey04()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                    m.HasOne(ModelNames.Entity12(), ModelNames.Table12()).WithMany(ModelNames.Collection06()).HasForeignKey(ModelNames.ForeignKey07()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
            modelBuilder.Entity(ModelNames.Entity11(), m =>
                {
                    // Entity11 requires both an Entity08 parent and an Entity10 parent, and is
                    // removed along with either one.
                    m.HasOne(ModelNames.Entity08(), ModelNames.Table08()).WithMany(ModelNames.Collection07()).HasForeignKey(ModelNames.ForeignKey08()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                    m.HasOne(ModelNames.Entity10(), ModelNames.Table10()).WithMany(ModelNames.Collection07()).HasForeignKey(ModelNames.ForeignKey02()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
            modelBuilder.Entity(ModelNames.Entity14(), m =>
                {
                    // Deletes cascade into this joining entity from either side, so removing an
                    // Entity06 or Entity13 row also removes the pairings that refer to it.
                    m.HasOne(ModelNames.Entity06(), ModelNames.Table06()).WithMany(ModelNames.Collection08()).HasForeignKey(ModelNames.ForeignKey04()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                    m.HasOne(ModelNames.Entity13(), ModelNames.Table13()).WithMany(ModelNames.Collection08()).HasForeignKey(ModelNames.ForeignKey09()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
            modelBuilder.Entity(ModelNames.Entity15(), m =>
                {
                    m.HasOne(ModelNames.Entity13(), ModelNames.Table13()).WithMany(ModelNames.Collection09()).HasForeignKey(ModelNames.ForeignKey09()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                    // Completes the second joining entity. Deleting an Entity16 row removes its
                    // pairings with Entity13 but leaves the Entity13 rows themselves in place.
                    m.HasOne(ModelNames.Entity16(), ModelNames.Table16()).WithMany(ModelNames.Collection09()).HasForeignKey(ModelNames.ForeignKey10()).OnDelete(DeleteBehavior.Cascade).IsRequired();
                });
        }
    }
}
