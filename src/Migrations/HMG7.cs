/*
 * Changes the schema of the AdminContext database through EF Core migrations. Up adds a
 * non-nullable int column Bw() to table j(). It then creates table BX(), which has its own
 * identity key and two required foreign keys to tables aS() and at(), and indexes both key
 * columns. Down drops that table and then the column. BuildTargetModel describes every entity of
 * the model as it stands once Up has run: first each entity's properties, keys and indexes, then
 * its relationships in later blocks. All table and column names come from ib.ir calls, so each
 * call must return the same name in Up, Down and the target model for them to agree.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace DaldaRel.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to AdminContext. EF Core orders migrations by
    /// the identifier in the Migration attribute and records that identifier in its history table
    /// once the migration is applied, so it must stay unique and unchanged after the migration has
    /// run against any database.
    /// </summary>
    [DbContext(typeof(DaldaRel.Data.Models.Contexts.AdminContext))]
    [Migration("20201226093205_HMG7")]
    public class HMG7 : Migration
    {
        /// <summary>
        /// Tables aS() and at() are not created here, so they must already exist in schema aq()
        /// when Up runs, or the foreign keys below fail. The column is added first and the new
        /// table after; the two steps do not depend on each other.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in j() need a value when it is added.
            // The defaultValue of 0 gives each existing row 0, and later inserts that omit the
            // column also get 0 from the column default. The target model declares the same column
            // as the int property Bw() on entity Br().
            migrationBuilder.AddColumn<int>(
                name:    ib.ir.Bw(),
                table:   ib.ir.j(),
                schema:  ib.ir.aq(),
                nullable: false,
                defaultValue: 0);

            // No name argument is given for any column, so the property names of the anonymous
            // type become the column names: Id, ReportGroupId and RoleId, all non-nullable ints.
            // Id carries one extra annotation taken from ib.ir. In the target model, the matching
            // entity By() has its key generated on add with the identity strategy.
            migrationBuilder.CreateTable(
                name: ib.ir.BX(),
                schema: ib.ir.aq(),
                columns: n => new
                {
                    Id = n.Column<int>(nullable: false).Annotation(ib.ir.GY(), ib.ir.Gy()),
                    ReportGroupId = n.Column<int>(nullable: false),
                    RoleId = n.Column<int>(nullable: false)
                },
                constraints: m =>
                {
                    // The primary key is on Id alone, so the same ReportGroupId and RoleId pair
                    // can appear in more than one row. The indexes created below are not unique,
                    // and nothing here constrains the pair.
                    m.PrimaryKey(ib.ir.HK(), n => n.Id);
                    // ReportGroupId must match a bL() value in table aS(), the table that entity
                    // BN() maps to in the target model. With Cascade, deleting a row from aS()
                    // deletes every BX() row that refers to it, so those rows need not be cleared
                    // first.
                    m.ForeignKey(
                        name: ib.ir.Hk(),
                        column: n => n.ReportGroupId,
                        principalSchema: ib.ir.aq(),
                        principalTable: ib.ir.aS(),
                        principalColumn: ib.ir.bL(),
                        onDelete: ReferentialAction.Cascade);
                    // RoleId must match a bL() value in table at(), which entity Bq() maps to.
                    // Cascade again means deleting an at() row removes its BX() rows, so a BX()
                    // row disappears when either of its two parents is deleted.
                    m.ForeignKey(
                        name: ib.ir.HL(),
                        column: n => n.RoleId,
                        principalSchema: ib.ir.aq(),
                        principalTable: ib.ir.at(),
                        principalColumn: ib.ir.bL(),
                        onDelete: ReferentialAction.Cascade);
                });

            // The target model gives entity By() an index on BB() and a required foreign key BB()
            // to BN(), and this creates that index in the database. CreateIndex without a unique
            // argument builds a non-unique index, so repeated values are allowed.
            migrationBuilder.CreateIndex(
                name: ib.ir.Bx(),
                schema: ib.ir.aq(),
                table: ib.ir.BX(),
                column: ib.ir.BB());

            // This index is on Bh(), which By() in the target model uses as its required foreign
            // key to Bq(), the entity mapped to at().
            migrationBuilder.CreateIndex(
                name: ib.ir.BY(),
                schema: ib.ir.aq(),
                table: ib.ir.BX(),
                column: ib.ir.Bh());
        }

        /// <summary>
        /// Undoes Up in the opposite order. Dropping BX() also removes its primary key, both
        /// foreign keys and both indexes, so no separate DropIndex or DropForeignKey calls are
        /// needed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The name and schema calls must match those in Up's CreateTable. Otherwise the drop
            // targets a different table, or fails because no such table exists.
            migrationBuilder.DropTable(name: ib.ir.BX(), schema: ib.ir.aq());

            // Dropping the column discards the values stored in it. If the migration is rolled
            // back and applied again, every row's Bw() starts over at 0 through the default.
            migrationBuilder.DropColumn(name: ib.ir.Bw(), schema: ib.ir.aq(), table: ib.ir.j());
        }

        /// <summary>
        /// Describes the whole model after this migration, not only the change: every entity,
        /// property, key, index and relationship. No SQL runs here; these calls only build a model
        /// object. Entities are named by strings rather than CLR types, so this description does
        /// not rely on the entity classes keeping their current shape.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Sets the default schema to aq(), the schema every table in Up uses, so the ToTable
            // calls below give no schema. The last annotation sets the IdentityColumn strategy for
            // the whole model, and every key below states it again on its own property.
            modelBuilder
                .HasDefaultSchema(ib.ir.aq())
                .HasAnnotation(ib.ir.BJ(), ib.ir.Bj())
                .HasAnnotation(ib.ir.BK(), 128)
                .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

            // Entity BV(), table Bu(), takes part in no relationship in this model. Its string
            // properties have no IsRequired and no length, so they map to nullable columns of type
            // gP(), the type used for every such optional string below.
            modelBuilder.Entity(ib.ir.BV(), m =>
                {
                    // Every entity in this model uses this key: an int property bL() generated on
                    // insert through an identity column. Its column type GL() is also the type
                    // given to every int property below.
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.HI())
                        .HasColumnType(ib.ir.gP());

                    m.Property<string>(ib.ir.gZ())
                        .HasColumnType(ib.ir.gP());

                    m.Property<int>(ib.ir.Hi())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.HJ())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.Hj())
                        .HasColumnType(ib.ir.GL());

                    m.HasKey(ib.ir.bL());

                    m.ToTable(ib.ir.Bu());
                });

            // Entity BL(), table aw(), has required foreign keys aY() to Bl() and aZ() to BP();
            // the second BL() block further down sets them up. Its string ap() is required,
            // limited to 100 characters and typed Bt(). Every required string in this model
            // follows that pattern.
            modelBuilder.Entity(ib.ir.BL(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<bool>(ib.ir.gm())
                        .HasColumnType(ib.ir.gN());

                    m.Property<bool>(ib.ir.gn())
                        .HasColumnType(ib.ir.gN());

                    m.Property<string>(ib.ir.ap())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.Property<bool>(ib.ir.gO())
                        .HasColumnType(ib.ir.gN());

                    m.Property<int>(ib.ir.aY())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.aZ())
                        .HasColumnType(ib.ir.GL());

                    m.HasKey(ib.ir.bL());

                    // These two indexes sit on the columns of BL()'s two foreign keys, aY() and
                    // aZ().
                    m.HasIndex(ib.ir.aY());

                    m.HasIndex(ib.ir.aZ());

                    m.ToTable(ib.ir.aw());
                });

            // Entity Bl(), table aR(), has no relationship in which it is the dependent; BL()
            // refers to it through aY(). Its float property gQ() is the only float in the model
            // and uses column type gq().
            modelBuilder.Entity(ib.ir.Bl(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.go())
                        .HasColumnType(ib.ir.gP());

                    m.Property<string>(ib.ir.gp())
                        .HasColumnType(ib.ir.gP());

                    m.Property<float>(ib.ir.gQ())
                        .HasColumnType(ib.ir.gq());

                    m.Property<int>(ib.ir.gR())
                        .HasColumnType(ib.ir.GL());

                    m.Property<bool>(ib.ir.gr())
                        .HasColumnType(ib.ir.gN());

                    m.Property<string>(ib.ir.gS())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.Property<string>(ib.ir.gs())
                        .HasColumnType(ib.ir.gP());

                    m.Property<string>(ib.ir.gT())
                        .HasColumnType(ib.ir.gP());

                    m.Property<int>(ib.ir.gt())
                        .HasColumnType(ib.ir.GL());

                    m.Property<string>(ib.ir.gU())
                        .HasColumnType(ib.ir.gP());

                    m.Property<int>(ib.ir.gu())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.gV())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.gv())
                        .HasColumnType(ib.ir.GL());

                    m.HasKey(ib.ir.bL());
                    m.ToTable(ib.ir.aR());
                });

            // Entity BM(), table aU(), depends on Bm() through the required key BA(), indexed
            // below, and is itself the principal for Bn() through BC(). It has two required
            // 100-character strings, gS() and gx(), alongside nullable gP() strings.
            modelBuilder.Entity(ib.ir.BM(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.BW())
                        .HasColumnType(ib.ir.gP());

                    m.Property<bool>(ib.ir.gn())
                        .HasColumnType(ib.ir.gN());

                    m.Property<string>(ib.ir.gS())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.Property<int>(ib.ir.gW())
                        .HasColumnType(ib.ir.GL());

                    m.Property<string>(ib.ir.gw())
                        .HasColumnType(ib.ir.gP());

                    m.Property<int>(ib.ir.gX())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.BA())
                        .HasColumnType(ib.ir.GL());

                    m.Property<bool>(ib.ir.BZ())
                        .HasColumnType(ib.ir.gN());

                    m.Property<string>(ib.ir.gx())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.Property<string>(ib.ir.BS())
                        .HasColumnType(ib.ir.gP());

                    m.HasKey(ib.ir.bL());

                    m.HasIndex(ib.ir.BA());

                    m.ToTable(ib.ir.aU());
                });

            // Entity Bm(), table ar(), holds only its key and one required string gS(). BM() rows
            // refer to it and are deleted with it.
            modelBuilder.Entity(ib.ir.Bm(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.gS())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.HasKey(ib.ir.bL());

                    m.ToTable(ib.ir.ar());
                });

            // Entity BN(), table aS(), is the table that Up's ReportGroupId foreign key points to,
            // and Bn(), BP() and By() refer to it. It is the only entity that refers to itself:
            // BB() is a nullable int here, so a BN() row may have no parent row.
            modelBuilder.Entity(ib.ir.BN(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.gY())
                        .HasColumnType(ib.ir.gP());

                    m.Property<bool>(ib.ir.gn())
                        .HasColumnType(ib.ir.gN());

                    m.Property<string>(ib.ir.gS())
                        .HasColumnType(ib.ir.gP());

                    m.Property<int>(ib.ir.gX())
                        .HasColumnType(ib.ir.GL());

                    m.Property<string>(ib.ir.gy())
                        .HasColumnType(ib.ir.gP());

                    // The int? makes this the only optional foreign key in the model. Every other
                    // relationship below is marked IsRequired and uses a plain int key.
                    m.Property<int?>(ib.ir.BB())
                        .HasColumnType(ib.ir.GL());

                    m.Property<string>(ib.ir.gx())
                        .HasColumnType(ib.ir.gP());

                    m.HasKey(ib.ir.bL());

                    m.HasIndex(ib.ir.BB());

                    m.ToTable(ib.ir.aS());
                });

            // Entity Bn(), table aW(), depends on BM() through BC() and on BN() through BB(). Here
            // BB() is a required int, while on BN() itself BB() is nullable; the same property
            // name has different nullability on different entities.
            modelBuilder.Entity(ib.ir.Bn(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.BU())
                        .HasColumnType(ib.ir.gP());

                    m.Property<string>(ib.ir.Bv())
                        .HasColumnType(ib.ir.gP());

                    m.Property<bool>(ib.ir.gn())
                        .HasColumnType(ib.ir.gN());

                    m.Property<int>(ib.ir.gX())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.BC())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.BB())
                        .HasColumnType(ib.ir.GL());

                    m.HasKey(ib.ir.bL());

                    m.HasIndex(ib.ir.BC());

                    m.HasIndex(ib.ir.BB());

                    m.ToTable(ib.ir.aW());
                });

            // Entity BO(), table au(), depends on Bo() through Bd() and is the principal for Bp()
            // through BG().
            modelBuilder.Entity(ib.ir.BO(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.gZ())
                        .HasColumnType(ib.ir.gP());

                    m.Property<string>(ib.ir.gS())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.Property<int>(ib.ir.gX())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.Bd())
                        .HasColumnType(ib.ir.GL());

                    m.Property<string>(ib.ir.gx())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.HasKey(ib.ir.bL());

                    m.HasIndex(ib.ir.Bd());

                    m.ToTable(ib.ir.au());
                });

            // Entity Bo(), table @as(), holds only its key and a required string. The @ prefix
            // lets C# use the keyword as as a method name, so ib.ir.@as() is an ordinary call.
            modelBuilder.Entity(ib.ir.Bo(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.gS())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.HasKey(ib.ir.bL());

                    m.ToTable(ib.ir.@as());
                });

            // Entity BP(), table aV(), depends on BN() through BB() and on BQ() through BF(). It
            // is also the principal for BL() and Bp(), which both refer to it through their aZ()
            // keys. Bs() is a required 100-character string, like gS() and gx().
            modelBuilder.Entity(ib.ir.BP(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.Bs())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.Property<int>(ib.ir.BT())
                        .HasColumnType(ib.ir.GL());

                    m.Property<bool>(ib.ir.gn())
                        .HasColumnType(ib.ir.gN());

                    m.Property<string>(ib.ir.gS())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.Property<int>(ib.ir.gX())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.BB())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.BF())
                        .HasColumnType(ib.ir.GL());

                    m.Property<string>(ib.ir.gx())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.HasKey(ib.ir.bL());

                    m.HasIndex(ib.ir.BB());

                    m.HasIndex(ib.ir.BF());

                    m.ToTable(ib.ir.aV());
                });

            // Entity Bp(), table aX(), depends on BO() through BG() and on BP() through aZ(). Both
            // keys are indexed below, and both relationships cascade.
            modelBuilder.Entity(ib.ir.Bp(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<bool>(ib.ir.gn())
                        .HasColumnType(ib.ir.gN());

                    m.Property<int>(ib.ir.gX())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.BG())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.aZ())
                        .HasColumnType(ib.ir.GL());

                    m.HasKey(ib.ir.bL());

                    m.HasIndex(ib.ir.BG());

                    m.HasIndex(ib.ir.aZ());

                    m.ToTable(ib.ir.aX());
                });

            // Entity BQ(), table aT(), declares no index and no foreign key of its own; BP()
            // refers to it through BF().
            modelBuilder.Entity(ib.ir.BQ(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.gz())
                        .HasColumnType(ib.ir.gP());

                    m.Property<bool>(ib.ir.HA())
                        .HasColumnType(ib.ir.gN());

                    m.Property<string>(ib.ir.gS())
                        .IsRequired()
                        .HasColumnType(ib.ir.Bt())
                        .HasMaxLength(100);

                    m.Property<int>(ib.ir.gX())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.Ha())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.HB())
                        .HasColumnType(ib.ir.GL());

                    m.HasKey(ib.ir.bL());

                    m.ToTable(ib.ir.aT());
                });

            // Entity Bq(), table at(), is the table that Up's RoleId foreign key points to. Unlike
            // gS() and gx() on other entities, its two strings here have no IsRequired and no
            // length, so they map to nullable gP() columns.
            modelBuilder.Entity(ib.ir.Bq(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.gS())
                        .HasColumnType(ib.ir.gP());

                    m.Property<string>(ib.ir.gx())
                        .HasColumnType(ib.ir.gP());

                    m.HasKey(ib.ir.bL());

                    m.ToTable(ib.ir.at());
                });

            // The model side of table BX() created in Up: the key bL() plus two int keys BB() and
            // Bh(). They are indexed as in Up's two CreateIndex calls, and their relationships to
            // BN() and Bq() are declared near the end.
            modelBuilder.Entity(ib.ir.By(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<int>(ib.ir.BB())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.Bh())
                        .HasColumnType(ib.ir.GL());

                    m.HasKey(ib.ir.bL());

                    m.HasIndex(ib.ir.BB());

                    m.HasIndex(ib.ir.Bh());

                    m.ToTable(ib.ir.BX());
                });

            // Entity BR(), table av(), depends on Bq() through Bh() and on Br() through Bi(). Both
            // keys are indexed and both relationships cascade, so deleting either parent row
            // removes the BR() rows that name it.
            modelBuilder.Entity(ib.ir.BR(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<int>(ib.ir.Bh())
                        .HasColumnType(ib.ir.GL());

                    m.Property<int>(ib.ir.Bi())
                        .HasColumnType(ib.ir.GL());

                    m.HasKey(ib.ir.bL());

                    m.HasIndex(ib.ir.Bh());

                    m.HasIndex(ib.ir.Bi());

                    m.ToTable(ib.ir.av());
                });

            // Entity Br(), table j(), is the table Up widens. Bw() is declared here as a
            // non-nullable int, matching the column added there with default 0.
            modelBuilder.Entity(ib.ir.Br(), m =>
                {
                    m.Property<int>(ib.ir.bL())
                        .ValueGeneratedOnAdd()
                        .HasColumnType(ib.ir.GL())
                        .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                    m.Property<string>(ib.ir.Hb())
                        .HasColumnType(ib.ir.gP());

                    m.Property<string>(ib.ir.HC())
                        .HasColumnType(ib.ir.gP());

                    m.Property<string>(ib.ir.Hc())
                        .HasColumnType(ib.ir.gP());

                    m.Property<int>(ib.ir.Bw())
                        .HasColumnType(ib.ir.GL());

                    m.Property<string>(ib.ir.HD())
                        .HasColumnType(ib.ir.gP());

                    m.HasKey(ib.ir.bL());

                    m.ToTable(ib.ir.j());
                });

            // Calling Entity with a name already in the model reuses that entity type, so this
            // block only adds relationships to the properties declared above. In HasOne, the
            // second argument names the navigation on the dependent, and WithMany names the
            // collection on the parent.
            modelBuilder.Entity(ib.ir.BL(), m =>
                {
                    m.HasOne(ib.ir.Bl(), ib.ir.aR())
                        .WithMany(ib.ir.Hd())
                        .HasForeignKey(ib.ir.aY())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Both relationships name the same collection, Hd(), in WithMany. This is
                    // valid because each collection belongs to a different parent type, Bl() and
                    // BP().
                    m.HasOne(ib.ir.BP(), ib.ir.aV())
                        .WithMany(ib.ir.Hd())
                        .HasForeignKey(ib.ir.aZ())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Each BM() row needs a Bm() parent, and deleting that parent deletes those rows
            // through Cascade.
            modelBuilder.Entity(ib.ir.BM(), m =>
                {
                    m.HasOne(ib.ir.Bm(), ib.ir.ar())
                        .WithMany(ib.ir.HE())
                        .HasForeignKey(ib.ir.BA())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // In BN()'s self-reference, HasOne with null leaves the child without a navigation to
            // its parent; only the collection He() on the parent exists. With no IsRequired and no
            // OnDelete, the relationship stays optional and EF Core's default for optional
            // relationships, ClientSetNull, applies. Deleting a parent therefore does not cascade
            // to its children in the database.
            modelBuilder.Entity(ib.ir.BN(), m =>
                {
                    m.HasOne(ib.ir.BN(), null)
                        .WithMany(ib.ir.He())
                        .HasForeignKey(ib.ir.BB());
                });

            // Each dependent-side navigation is named by the same ib.ir call that names the
            // parent's table: aU() here is BM()'s table and aS() below is BN()'s. BM()'s
            // collection is named aW(), which is also Bn()'s table name.
            modelBuilder.Entity(ib.ir.Bn(), m =>
                {
                    m.HasOne(ib.ir.BM(), ib.ir.aU())
                        .WithMany(ib.ir.aW())
                        .HasForeignKey(ib.ir.BC())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a BN() row cascades through BB() straight to the Bn() rows that
                    // refer to it.
                    m.HasOne(ib.ir.BN(), ib.ir.aS())
                        .WithMany(ib.ir.HF())
                        .HasForeignKey(ib.ir.BB())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Each BO() row requires a Bo() parent, reached through the navigation @as(), and is
            // removed along with it.
            modelBuilder.Entity(ib.ir.BO(), m =>
                {
                    m.HasOne(ib.ir.Bo(), ib.ir.@as())
                        .WithMany(ib.ir.Hf())
                        .HasForeignKey(ib.ir.Bd())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // BP() has two required parents, and their collections share the name HG(): one on
            // BN() and one on BQ().
            modelBuilder.Entity(ib.ir.BP(), m =>
                {
                    m.HasOne(ib.ir.BN(), ib.ir.aS())
                        .WithMany(ib.ir.HG())
                        .HasForeignKey(ib.ir.BB())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a BQ() row removes its BP() rows. That in turn cascades to the BL()
                    // and Bp() rows that refer to those BP() rows through aZ().
                    m.HasOne(ib.ir.BQ(), ib.ir.aT())
                        .WithMany(ib.ir.HG())
                        .HasForeignKey(ib.ir.BF())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Bp() sits under both BO() and BP(), with the collection name Hg() shared on each
            // parent.
            modelBuilder.Entity(ib.ir.Bp(), m =>
                {
                    m.HasOne(ib.ir.BO(), ib.ir.au())
                        .WithMany(ib.ir.Hg())
                        .HasForeignKey(ib.ir.BG())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    m.HasOne(ib.ir.BP(), ib.ir.aV())
                        .WithMany(ib.ir.Hg())
                        .HasForeignKey(ib.ir.aZ())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // These are the relationships of table BX() from Up: BB() to BN() in table aS() and
            // Bh() to Bq() in table at(). Both are required and cascade, matching
            // ReferentialAction.Cascade in Up.
            modelBuilder.Entity(ib.ir.By(), m =>
                {
                    m.HasOne(ib.ir.BN(), ib.ir.aS())
                        .WithMany(ib.ir.Hl())
                        .HasForeignKey(ib.ir.BB())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    m.HasOne(ib.ir.Bq(), ib.ir.at())
                        .WithMany(ib.ir.Hl())
                        .HasForeignKey(ib.ir.Bh())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Through Hl() and HH(), Bq() carries one collection for By() rows and one for BR()
            // rows. Deleting a Bq() row cascades to both.
            modelBuilder.Entity(ib.ir.BR(), m =>
                {
                    m.HasOne(ib.ir.Bq(), ib.ir.at())
                        .WithMany(ib.ir.HH())
                        .HasForeignKey(ib.ir.Bh())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Br() is the entity whose Bw() column Up adds. Deleting a Br() row removes
                    // the BR() rows that refer to it through Bi().
                    m.HasOne(ib.ir.Br(), ib.ir.j())
                        .WithMany(ib.ir.HH())
                        .HasForeignKey(ib.ir.Bi())
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
        }
    }
}
