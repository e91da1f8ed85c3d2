using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    public partial class HMG1 : Migration
    {
        private sealed partial class TargetModelBuilders
        {
            /// <summary>
            /// Configures one stored type: a database-generated integer key, a bool column and
            /// three int columns, two of them indexed.
            /// </summary>
            internal void BuildEntity1(EntityTypeBuilder l)
            {
                // The database assigns this key on insert through a SQL Server IDENTITY column, so
                // inserts must leave it unset.
                l.Property<int>(ib.ir.bL())
                .ValueGeneratedOnAdd()
                .HasColumnType(ib.ir.GL())
                .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                l.Property<bool>(ib.ir.gn()).HasColumnType(ib.ir.gN());
                l.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                l.Property<int>(ib.ir.BG()).HasColumnType(ib.ir.GL());
                l.Property<int>(ib.ir.aZ()).HasColumnType(ib.ir.GL());

                l.HasKey(ib.ir.bL());
                // These two indexed columns are the foreign keys set in BuildRelations7, so the
                // indexes serve joins and cascade deletes on them.
                l.HasIndex(ib.ir.BG());
                l.HasIndex(ib.ir.aZ());

                l.ToTable(ib.ir.aX());
            }

            internal void BuildEntity2(EntityTypeBuilder l)
            {
                {
                    l.Property<int>(ib.ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ib.ir.GL())
                    .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                    l.Property<string>(ib.ir.gz()).HasColumnType(ib.ir.gP());
                    l.Property<bool>(ib.ir.HA()).HasColumnType(ib.ir.gN());
                    // Required and capped at 100 characters, so saving a null value fails.
                    l.Property<string>(ib.ir.gS())
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType(ib.ir.Bt());
                    l.Property<int>(ib.ir.gX()).HasColumnType(ib.ir.GL());
                    l.Property<int>(ib.ir.Ha()).HasColumnType(ib.ir.GL());
                    l.Property<int>(ib.ir.HB()).HasColumnType(ib.ir.GL());

                    l.HasKey(ib.ir.bL());

                    l.ToTable(ib.ir.aT());
                }
            }

            internal void BuildEntity3(EntityTypeBuilder l)
            {
                {
                    l.Property<int>(ib.ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ib.ir.GL())
                    .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                    l.Property<string>(ib.ir.gS()).HasColumnType(ib.ir.gP());
                    l.Property<string>(ib.ir.gx()).HasColumnType(ib.ir.gP());

                    l.HasKey(ib.ir.bL());
                    l.ToTable(ib.ir.at());
                }
            }

            internal void BuildEntity4(EntityTypeBuilder l)
            {
                {
                    l.Property<int>(ib.ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ib.ir.GL())
                    .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                    l.Property<int>(ib.ir.Bh()).HasColumnType(ib.ir.GL());
                    l.Property<int>(ib.ir.Bi()).HasColumnType(ib.ir.GL());

                    l.HasKey(ib.ir.bL());
                    // Both indexed columns are the foreign keys set in BuildRelations8.
                    l.HasIndex(ib.ir.Bh());
                    l.HasIndex(ib.ir.Bi());
                    l.ToTable(ib.ir.av());
                }
            }

            internal void BuildEntity5(EntityTypeBuilder l)
            {
                {
                    l.Property<int>(ib.ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ib.ir.GL())
                    .HasAnnotation(ib.ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);
                    l.Property<string>(ib.ir.Hb()).HasColumnType(ib.ir.gP());
                    l.Property<string>(ib.ir.HC()).HasColumnType(ib.ir.gP());
                    l.Property<string>(ib.ir.Hc()).HasColumnType(ib.ir.gP());
                    l.Property<string>(ib.ir.HD()).HasColumnType(ib.ir.gP());

                    l.HasKey(ib.ir.bL());
                    l.ToTable(ib.ir.j());
                }
            }

            /// <summary>
            /// Both links are required and cascade: deleting either principal row deletes the rows
            /// here that point to it.
            /// </summary>
            internal void BuildRelations1(EntityTypeBuilder l)
            {
                {
                    // IsRequired makes the foreign key non-nullable, so every row needs an
                    // existing parent.
                    l.HasOne(ib.ir.Bl(), ib.ir.aR())
                    .WithMany(ib.ir.Hd())
                    .HasForeignKey(ib.ir.aY())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    l.HasOne(ib.ir.BP(), ib.ir.aV())
                    .WithMany(ib.ir.Hd())
                    .HasForeignKey(ib.ir.aZ())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                }
            }

            internal void BuildRelations2(EntityTypeBuilder l)
            {
                l.HasOne(ib.ir.Bm(), ib.ir.ar())
                .WithMany(ib.ir.HE())
                .HasForeignKey(ib.ir.BA())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
            }

            internal void BuildRelations3(EntityTypeBuilder l)
            {
                // No delete behavior or requiredness is set here, so EF Core conventions derive
                // them from the nullability of the foreign key property.
                l.HasOne(ib.ir.BN())
                .WithMany(ib.ir.He())
                .HasForeignKey(ib.ir.BB());
            }

            internal void BuildRelations4(EntityTypeBuilder l)
            {

                // SQL Server rejects a cascading foreign key that would reach a table along more
                // than one cascade path, so new cascades must be checked against the whole graph.
                l.HasOne(ib.ir.BM(), ib.ir.aU())
                .WithMany(ib.ir.aW())
                .HasForeignKey(ib.ir.BC())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();

                l.HasOne(ib.ir.BN(), ib.ir.aS())
                .WithMany(ib.ir.HF())
                .HasForeignKey(ib.ir.BB())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
            }

            internal void BuildRelations5(EntityTypeBuilder l)
            {

                // The @ prefix is needed because the method is named with the C# keyword "as".
                l.HasOne(ib.ir.Bo(), ib.ir.@as())
                .WithMany(ib.ir.Hf())
                .HasForeignKey(ib.ir.Bd())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
            }

            internal void BuildRelations6(EntityTypeBuilder l)
            {

                // The same principal and navigation as in BuildRelations4, each owned by a
                // different dependent type.
                l.HasOne(ib.ir.BN(), ib.ir.aS())
                .WithMany(ib.ir.HG())
                .HasForeignKey(ib.ir.BB())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
                // Both links on this type use one inverse collection name, each on its own
                // principal.
                l.HasOne(ib.ir.BQ(), ib.ir.aT())
                .WithMany(ib.ir.HG())
                .HasForeignKey(ib.ir.BF())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
            }

            internal void BuildRelations7(EntityTypeBuilder l)
            {

                // A row here depends on two parents, and deleting either one removes it.
                l.HasOne(ib.ir.BO(), ib.ir.au())
                .WithMany(ib.ir.Hg())
                .HasForeignKey(ib.ir.BG())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();

                l.HasOne(ib.ir.BP(), ib.ir.aV())
                .WithMany(ib.ir.Hg())
                .HasForeignKey(ib.ir.aZ())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
            }

            internal void BuildRelations8(EntityTypeBuilder l)
            {

                l.HasOne(ib.ir.Bq(), ib.ir.at())
                .WithMany(ib.ir.HH())
                .HasForeignKey(ib.ir.Bh())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
                l.HasOne(ib.ir.Br(), ib.ir.j())
                .WithMany(ib.ir.HH())
                .HasForeignKey(ib.ir.Bi())
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
            }
        }
    }
}
