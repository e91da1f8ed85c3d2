/*
 * Migrates the AdminContext schema. It adds a non-nullable bool column with default false to an
 * existing table, then creates three new tables linked by cascading foreign keys, with indexes on
 * those keys. Up creates ib.ir.ba() and ib.ir.bB() before ib.ir.bb(), which references both. Down
 * drops them in the reverse order before removing the added column, so no foreign key is ever left
 * pointing at a missing table. Every table, column, key and index name is the result of a call on
 * ib.ir, and the same call appears wherever a name is reused across Up, Down and BuildTargetModel.
 * BuildTargetModel describes the whole model as it stands once this migration has run.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using DaldaRel.Data.Models.Contexts;


namespace DaldaRel.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to AdminContext, so EF Core applies it only
    /// through that context. EF Core sorts migrations by the Migration attribute's id string and
    /// records that id in the migrations history table once Up has run.
    /// </summary>
    [DbContext(typeof(AdminContext))]
    [Migration("20210130092324_HMG10")]
    public class HMG10 : Migration
    {
        /// <summary>
        /// Order matters here. The column goes onto an existing table first, then the two tables
        /// that ib.ir.bb() references are created before it, and the indexes come last, after every
        /// column they cover exists.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The new bool column is non-nullable, so existing rows of ib.ir.au() need a value,
            // and defaultValue false supplies it. A table holding 500 rows ends up with 500 rows
            // set to false instead of the statement failing. BuildTargetModel lists the same
            // property, ib.ir.bA(), on the entity mapped to ib.ir.au().
            migrationBuilder.AddColumn<bool>(name: ib.ir.bA(), table: ib.ir.au(), schema: ib.ir.aq(), nullable: false, defaultValue: false);

            // Smallest new table: an Id carrying the ib.ir.GY()/ib.ir.Gy() annotation pair used on
            // every new Id column in Up, and a required Title capped at 100 characters. The
            // InputTypeId key of ib.ir.bb() references this table, so it has to exist before that
            // table is created.
            migrationBuilder.CreateTable(name: ib.ir.ba(), schema: ib.ir.aq(), columns: p => new
            {
                Id = p.Column<int>(nullable: false).Annotation(ib.ir.GY(), ib.ir.Gy()),
                Title = p.Column<string>(maxLength: 100, nullable: false)
            }, constraints: p => p.PrimaryKey(ib.ir.HM(), x => x.Id));

            // The ReportItemId foreign key of this table refers to column ib.ir.bL() of
            // ib.ir.aV(), a table Up does not create, so that table must already exist in the
            // target schema. UserId gets no constraint here. IsDeleted and FileCount are non-null
            // with no database default.
            migrationBuilder.CreateTable(name: ib.ir.bB(), schema: ib.ir.aq(), columns: p => new
            {
                Id = p.Column<int>(nullable: false).Annotation(ib.ir.GY(), ib.ir.Gy()),
                Title = p.Column<string>(maxLength: 100, nullable: false),
                Description = p.Column<string>(maxLength: 100, nullable: false),
                ButtonText = p.Column<string>(maxLength: 100, nullable: false),
                AllowedExtensions = p.Column<string>(nullable: true),
                Icon = p.Column<string>(nullable: true),
                FileCount = p.Column<int>(nullable: false),
                IsDeleted = p.Column<bool>(nullable: false),
                ReportItemId = p.Column<int>(nullable: false),
                UserId = p.Column<int>(nullable: false)
            }, constraints: p =>
            {
                // The primary key constraint is named explicitly. Later migrations refer to
                // constraints by these names, so they must stay stable.
                p.PrimaryKey(ib.ir.Hm(), x => x.Id);
                // Cascade delete means removing a row of ib.ir.aV() removes every row here that
                // points to it. Through the cascading key on ib.ir.bb(), it also removes the rows
                // that point to those rows in turn.
                p.ForeignKey(
                    name: ib.ir.HN(),
                    column: x => x.ReportItemId,
                    principalTable: ib.ir.aV(),
                    principalColumn: ib.ir.bL(),
                    principalSchema: ib.ir.aq(),
                    onDelete: ReferentialAction.Cascade);
            });

            migrationBuilder.CreateTable(name: ib.ir.bb(), schema: ib.ir.aq(), columns: p => new
            {
                Id = p.Column<int>(nullable: false)
                    .Annotation(ib.ir.GY(), ib.ir.Gy()),
                Title = p.Column<string>(maxLength: 100, nullable: false),
                Description = p.Column<string>(maxLength: 100, nullable: false),
                InputTypeId = p.Column<int>(nullable: false),
                IsDeleted = p.Column<bool>(nullable: false),
                ReportActionId = p.Column<int>(nullable: false),
                UserId = p.Column<int>(nullable: false)
            }, constraints: p =>
            {
                // The key name comes from ib.ir.Hn(), separate from the ib.ir.HM() and ib.ir.Hm()
                // names of the other two new tables, because constraint names must be unique
                // within a schema.
                p.PrimaryKey(ib.ir.Hn(), x => x.Id);
                // Both keys of this table cascade, one from each of the other new tables. Deleting
                // a row of ib.ir.ba() or a row of ib.ir.bB() therefore deletes the rows here that
                // refer to it.
                p.ForeignKey(
                    name: ib.ir.HO(),
                    column: x => x.InputTypeId,
                    principalTable: ib.ir.ba(),
                    principalColumn: ib.ir.bL(),
                    principalSchema: ib.ir.aq(),
                    onDelete: ReferentialAction.Cascade);
                // The principal here is ib.ir.bB(), created just above, which is why this
                // CreateTable call must come after that one.
                p.ForeignKey(
                    name: ib.ir.Ho(),
                    column: x => x.ReportActionId,
                    principalTable: ib.ir.bB(),
                    principalColumn: ib.ir.bL(),
                    principalSchema: ib.ir.aq(),
                    onDelete: ReferentialAction.Cascade);
            });

            // These indexes cover the foreign-key columns of the new tables, and BuildTargetModel
            // declares matching HasIndex calls on the same tables. Changing a column argument here
            // without changing its HasIndex would make the next generated migration try to
            // reconcile the two.
            migrationBuilder.CreateIndex(
                name: ib.ir.bC(),
                table: ib.ir.bb(),
                column: ib.ir.bc(),
                schema: ib.ir.aq());

            migrationBuilder.CreateIndex(
                name: ib.ir.bD(),
                table: ib.ir.bb(),
                column: ib.ir.bd(),
                schema: ib.ir.aq());

            // Unlike the two indexes above, this one goes on the second new table, ib.ir.bB(),
            // covering ib.ir.aZ(), not on ib.ir.bb().
            migrationBuilder.CreateIndex(
                name: ib.ir.bE(),
                table: ib.ir.bB(),
                column: ib.ir.aZ(),
                schema: ib.ir.aq());
        }

        /// <summary>
        /// Reverses Up in the opposite order. ib.ir.bb() is dropped first because its foreign keys
        /// reference the other two tables, and dropping a referenced table first would fail.
        /// Indexes and constraints need no separate drop because they go with their tables.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: ib.ir.bb(),
                schema: ib.ir.aq());

            // ib.ir.ba() can be dropped before ib.ir.bB() because neither references the other. Of
            // the two, only ib.ir.bB() points outward, at ib.ir.aV(), which stays.
            migrationBuilder.DropTable(
                name: ib.ir.ba(),
                schema: ib.ir.aq());

            migrationBuilder.DropTable(
                name: ib.ir.bB(),
                schema: ib.ir.aq());

            // Dropping the column discards its values. Running Up again restores the column with
            // false on every row, not with the values it held before.
            migrationBuilder.DropColumn(
                name: ib.ir.bA(),
                table: ib.ir.au(),
                schema: ib.ir.aq());
        }

        /// <summary>
        /// Records the complete model after this migration, not just the change, with entities
        /// named by string and no CLR types. EF Core tooling compares this snapshot with the
        /// current model when generating the next migration, so editing it changes what that
        /// migration contains.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The default schema is the same ib.ir.aq() passed to every operation in Up and Down.
            // The ib.ir.Bk() annotation makes SQL Server identity columns the default way
            // generated keys get their values.
            modelBuilder
                .HasDefaultSchema(ib.ir.aq())
                .HasAnnotation(ib.ir.BJ(), ib.ir.Bj())
                .HasAnnotation(ib.ir.BK(), 128)
                .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

            // Each entity block follows one pattern: an int key ib.ir.bL() generated on add as an
            // identity column, then properties, key, indexes and table name. Strings marked
            // IsRequired with HasMaxLength(100) are non-null columns of at most 100 characters.
            // Strings without IsRequired are nullable.
            modelBuilder.Entity(ib.ir.be(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<int>(ib.ir.bc()).HasColumnType(ib.ir.GL());
                p.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.bd()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.gx()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.HasKey(ib.ir.bL());
                // These two indexes match the CreateIndex calls in Up on ib.ir.bb(). They also
                // back the two foreign keys configured for this entity in the relationship pass
                // below.
                p.HasIndex(ib.ir.bc());
                p.HasIndex(ib.ir.bd());
                p.ToTable(ib.ir.bb());
            });

            // Mapped to ib.ir.ba(), the first table created in Up, with only its key and a
            // required Title.
            modelBuilder.Entity(ib.ir.bF(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.HasKey(ib.ir.bL());
                p.ToTable(ib.ir.ba());
            });

            modelBuilder.Entity(ib.ir.BV(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.HI()).HasColumnType(ib.ir.gP());
                p.Property<string>(ib.ir.gZ()).HasColumnType(ib.ir.gP());
                p.Property<int>(ib.ir.Hi()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.HJ()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.Hj()).HasColumnType(ib.ir.GL());
                p.HasKey(ib.ir.bL());
                p.ToTable(ib.ir.Bu());
            });

            // Mapped to ib.ir.bB(). Its ten properties line up with the ten columns created in Up,
            // and its index on ib.ir.aZ() is the one added by the last CreateIndex call.
            modelBuilder.Entity(ib.ir.bf(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.HP()).HasColumnType(ib.ir.gP());
                p.Property<string>(ib.ir.Bs()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<int>(ib.ir.BT()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.Hp()).HasColumnType(ib.ir.gP());
                p.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.aZ()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.gx()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.aZ());
                p.ToTable(ib.ir.bB());
            });

            // Declares two int foreign keys, ib.ir.aY() and ib.ir.aZ(), each indexed. The
            // relationship pass ties them to two different principals, ib.ir.Bl() and ib.ir.BP().
            modelBuilder.Entity(ib.ir.BL(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<bool>(ib.ir.gm()).HasColumnType(ib.ir.gN());
                p.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.ap()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<bool>(ib.ir.gO()).HasColumnType(ib.ir.gN());
                p.Property<int>(ib.ir.aY()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.aZ()).HasColumnType(ib.ir.GL());
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.aY());
                p.HasIndex(ib.ir.aZ());
                p.ToTable(ib.ir.aw());
            });

            modelBuilder.Entity(ib.ir.Bl(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.go()).HasColumnType(ib.ir.gP());
                p.Property<string>(ib.ir.gp()).HasColumnType(ib.ir.gP());
                // The only float property in the model. Its store type comes from ib.ir.gq()
                // instead of the int, bool or string types used elsewhere.
                p.Property<float>(ib.ir.gQ()).HasColumnType(ib.ir.gq());
                p.Property<int>(ib.ir.gR()).HasColumnType(ib.ir.GL());
                p.Property<bool>(ib.ir.gr()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<string>(ib.ir.gs()).HasColumnType(ib.ir.gP());
                p.Property<string>(ib.ir.gT()).HasColumnType(ib.ir.gP());
                p.Property<int>(ib.ir.gt()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.gU()).HasColumnType(ib.ir.gP());
                p.Property<int>(ib.ir.gu()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.gV()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.gv()).HasColumnType(ib.ir.GL());
                p.HasKey(ib.ir.bL());
                p.ToTable(ib.ir.aR());
            });

            modelBuilder.Entity(ib.ir.BM(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.BW()).HasColumnType(ib.ir.gP());
                p.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<int>(ib.ir.gW()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.gw()).HasColumnType(ib.ir.gP());
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.BA()).HasColumnType(ib.ir.GL());
                p.Property<bool>(ib.ir.BZ()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gx()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<string>(ib.ir.BS()).HasColumnType(ib.ir.gP());
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.BA());
                p.ToTable(ib.ir.aU());
            });

            modelBuilder.Entity(ib.ir.Bm(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.HasKey(ib.ir.bL());
                p.ToTable(ib.ir.ar());
            });

            modelBuilder.Entity(ib.ir.BN(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.gY()).HasColumnType(ib.ir.gP());
                p.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gS()).HasColumnType(ib.ir.gP());
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.gy()).HasColumnType(ib.ir.gP());
                // This key is int? here, while ib.ir.BB() is a plain int on the other entities
                // that declare it. The nullable type makes the self-referencing relationship
                // configured below optional, so a row may have no parent.
                p.Property<int?>(ib.ir.BB()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.gx()).HasColumnType(ib.ir.gP());
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.BB());
                p.ToTable(ib.ir.aS());
            });

            modelBuilder.Entity(ib.ir.Bn(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.BU()).HasColumnType(ib.ir.gP());
                p.Property<string>(ib.ir.Bv()).HasColumnType(ib.ir.gP());
                p.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.BC()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.BB()).HasColumnType(ib.ir.GL());
                p.Property<bool>(ib.ir.BZ()).HasColumnType(ib.ir.gN());
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.BC());
                p.HasIndex(ib.ir.BB());
                p.ToTable(ib.ir.aW());
            });

            modelBuilder.Entity(ib.ir.BO(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.gZ()).HasColumnType(ib.ir.gP());
                // This is the bool added by AddColumn in Up. If it were missing here, the next
                // generated migration would treat the column as new and add it again.
                p.Property<bool>(ib.ir.bA()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.Bd()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.gx()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.Bd());
                p.ToTable(ib.ir.au());
            });

            modelBuilder.Entity(ib.ir.Bo(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.HasKey(ib.ir.bL());
                p.ToTable(ib.ir.@as());
            });

            modelBuilder.Entity(ib.ir.BP(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.Bs()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<int>(ib.ir.BT()).HasColumnType(ib.ir.GL());
                p.Property<bool>(ib.ir.Bz()).HasColumnType(ib.ir.gN());
                p.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.BB()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.BF()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.gx()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.BB());
                p.HasIndex(ib.ir.BF());
                p.ToTable(ib.ir.aV());
            });

            modelBuilder.Entity(ib.ir.Bp(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.BG()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.aZ()).HasColumnType(ib.ir.GL());
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.BG());
                p.HasIndex(ib.ir.aZ());
                p.ToTable(ib.ir.aX());
            });

            modelBuilder.Entity(ib.ir.BQ(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.gz()).HasColumnType(ib.ir.gP());
                p.Property<bool>(ib.ir.HA()).HasColumnType(ib.ir.gN());
                p.Property<string>(ib.ir.gS()).IsRequired().HasColumnType(ib.ir.Bt()).HasMaxLength(100);
                p.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.Ha()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.HB()).HasColumnType(ib.ir.GL());
                p.HasKey(ib.ir.bL());
                p.ToTable(ib.ir.aT());
            });

            modelBuilder.Entity(ib.ir.Bq(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.gS()).HasColumnType(ib.ir.gP());
                p.Property<string>(ib.ir.gx()).HasColumnType(ib.ir.gP());
                p.HasKey(ib.ir.bL());
                p.ToTable(ib.ir.at());
            });

            // Holds only its key and two required int foreign keys, each indexed. The
            // relationships below link it to ib.ir.BN() and ib.ir.Bq(), so each row connects one
            // row of each.
            modelBuilder.Entity(ib.ir.By(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<int>(ib.ir.BB()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.Bh()).HasColumnType(ib.ir.GL());
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.BB());
                p.HasIndex(ib.ir.Bh());
                p.ToTable(ib.ir.BX());
            });

            // Same shape as the entity above, but it links ib.ir.Bq() through ib.ir.Bh() with
            // ib.ir.Br() through ib.ir.Bi().
            modelBuilder.Entity(ib.ir.BR(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<int>(ib.ir.Bh()).HasColumnType(ib.ir.GL());
                p.Property<int>(ib.ir.Bi()).HasColumnType(ib.ir.GL());
                p.HasKey(ib.ir.bL());
                p.HasIndex(ib.ir.Bh());
                p.HasIndex(ib.ir.Bi());
                p.ToTable(ib.ir.av());
            });

            modelBuilder.Entity(ib.ir.Br(), p =>
            {
                p.Property<int>(ib.ir.bL()).ValueGeneratedOnAdd().HasColumnType(ib.ir.GL()).HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                p.Property<string>(ib.ir.Hb()).HasColumnType(ib.ir.gP());
                p.Property<string>(ib.ir.HC()).HasColumnType(ib.ir.gP());
                p.Property<string>(ib.ir.Hc()).HasColumnType(ib.ir.gP());
                p.Property<int>(ib.ir.Bw()).HasColumnType(ib.ir.GL());
                p.Property<string>(ib.ir.HD()).HasColumnType(ib.ir.gP());
                p.HasKey(ib.ir.bL());
                p.ToTable(ib.ir.j());
            });

            // Relationships are declared in a second pass, after every entity and its foreign-key
            // properties are set up above, so each HasForeignKey names a property whose type is
            // already fixed. All of them except the self-reference on ib.ir.BN() are required and
            // cascade on delete.
            modelBuilder.Entity(ib.ir.be(), p =>
            {
                // WithMany() with no argument means ib.ir.bF() exposes no collection back to this
                // entity. The relationship is still required and cascades, matching the constraint
                // created in Up.
                p.HasOne(ib.ir.bF(), ib.ir.HQ())
                    .WithMany()
                    .HasForeignKey(ib.ir.bc())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // The second argument to HasOne is the navigation on this entity, and
                // WithMany(ib.ir.Hq()) names the collection on the principal. Its key ib.ir.bd()
                // is indexed above.
                p.HasOne(ib.ir.bf(), ib.ir.bB())
                    .WithMany(ib.ir.Hq())
                    .HasForeignKey(ib.ir.bd())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.bf(), p =>
            {
                p.HasOne(ib.ir.BP(), ib.ir.aV())
                    .WithMany(ib.ir.HR())
                    .HasForeignKey(ib.ir.aZ())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.BL(), p =>
            {
                p.HasOne(ib.ir.Bl(), ib.ir.aR())
                    .WithMany(ib.ir.Hd())
                    .HasForeignKey(ib.ir.aY())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // Both relationships of this entity use ib.ir.Hd() as the collection name, each on
                // a different principal.
                p.HasOne(ib.ir.BP(), ib.ir.aV())
                    .WithMany(ib.ir.Hd())
                    .HasForeignKey(ib.ir.aZ())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.BM(), p =>
            {
                p.HasOne(ib.ir.Bm(), ib.ir.ar())
                    .WithMany(ib.ir.HE())
                    .HasForeignKey(ib.ir.BA())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.BN(), p =>
            {
                // Self-reference on ib.ir.BN(). There is no IsRequired and the key is nullable,
                // and with no OnDelete call the default delete behaviour EF Core gives optional
                // relationships applies instead of cascade.
                p.HasOne(ib.ir.BN())
                    .WithMany(ib.ir.He())
                    .HasForeignKey(ib.ir.BB());
            });

            modelBuilder.Entity(ib.ir.Bn(), p =>
            {
                p.HasOne(ib.ir.BM(), ib.ir.aU())
                    .WithMany(ib.ir.aW())
                    .HasForeignKey(ib.ir.BC())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // ib.ir.BB() is the foreign-key property used by every entity here that points at
                // ib.ir.BN(), each with its own inverse collection.
                p.HasOne(ib.ir.BN(), ib.ir.aS())
                    .WithMany(ib.ir.HF())
                    .HasForeignKey(ib.ir.BB())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.BO(), p =>
            {
                p.HasOne(ib.ir.Bo(), ib.ir.@as())
                    .WithMany(ib.ir.Hf())
                    .HasForeignKey(ib.ir.Bd())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.BP(), p =>
            {
                p.HasOne(ib.ir.BN(), ib.ir.aS())
                    .WithMany(ib.ir.HG())
                    .HasForeignKey(ib.ir.BB())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // This second key, ib.ir.BF(), makes the entity depend on both ib.ir.BN() and
                // ib.ir.BQ(). Both keys are indexed above, and deleting a row from either
                // principal cascades to it.
                p.HasOne(ib.ir.BQ(), ib.ir.aT())
                    .WithMany(ib.ir.HG())
                    .HasForeignKey(ib.ir.BF())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.Bp(), p =>
            {
                p.HasOne(ib.ir.BO(), ib.ir.au())
                    .WithMany(ib.ir.Hg())
                    .HasForeignKey(ib.ir.BG())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // Like the entity mapped to ib.ir.BL(), this one reaches ib.ir.BP() through
                // ib.ir.aZ(). Its other key, ib.ir.BG(), points at the entity that holds the new
                // bool column.
                p.HasOne(ib.ir.BP(), ib.ir.aV())
                    .WithMany(ib.ir.Hg())
                    .HasForeignKey(ib.ir.aZ())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.By(), p =>
            {
                p.HasOne(ib.ir.BN(), ib.ir.aS())
                    .WithMany(ib.ir.Hl())
                    .HasForeignKey(ib.ir.BB())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // ib.ir.Bh() is the key to ib.ir.Bq() here and on the next entity, and both are
                // required and cascade. Deleting a row of ib.ir.Bq() removes linked rows from
                // both.
                p.HasOne(ib.ir.Bq(), ib.ir.at())
                    .WithMany(ib.ir.Hl())
                    .HasForeignKey(ib.ir.Bh())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ib.ir.BR(), p =>
            {
                p.HasOne(ib.ir.Bq(), ib.ir.at())
                    .WithMany(ib.ir.HH())
                    .HasForeignKey(ib.ir.Bh())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // The second key, ib.ir.Bi(), points at ib.ir.Br(), mapped to table ib.ir.j().
                // Deleting a row there removes its link rows here.
                p.HasOne(ib.ir.Br(), ib.ir.j())
                    .WithMany(ib.ir.HH())
                    .HasForeignKey(ib.ir.Bi())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
        }
    }
}
