using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    public partial class HMG1 : Migration
    {
        protected override void BuildTargetModel(ModelBuilder mb)
        {
#pragma warning disable 612
            mb.Entity(typeof(ReportDefinition).FullName, q =>
            {
                q.Property<int>(nameof(ReportDefinition.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<bool>(nameof(ReportDefinition.IsDelete)).HasColumnType("bit");
                q.Property<bool>(nameof(ReportDefinition.IsEnable)).HasColumnType("bit");
                q.Property<string>(nameof(ReportDefinition.Title)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.Property<bool>(nameof(ReportDefinition.IsDefault)).HasColumnType("bit");
                q.Property<int>(nameof(ReportDefinition.Order)).HasColumnType("int");
                q.Property<int>(nameof(ReportDefinition.PageOrder)).HasColumnType("int");
                q.HasKey(nameof(ReportDefinition.Id));
                q.HasIndex(nameof(ReportDefinition.Order));
                q.HasIndex(nameof(ReportDefinition.PageOrder));
                q.ToTable(nameof(ReportDefinition));
            });
            mb.Entity(typeof(CardDefinition).FullName, q =>
            {
                q.Property<int>(nameof(CardDefinition.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(nameof(CardDefinition.Description)).HasColumnType("nvarchar(500)");
                q.Property<string>(nameof(CardDefinition.SubTitle)).HasColumnType("nvarchar(500)");
                q.Property<float>(nameof(CardDefinition.Width)).HasColumnType("float");
                q.Property<int>(nameof(CardDefinition.Max)).HasColumnType("int");
                q.Property<bool>(nameof(CardDefinition.IsActive)).HasColumnType("bit");
                q.Property<string>(nameof(CardDefinition.Title)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.Property<string>(nameof(CardDefinition.Url)).HasColumnType("nvarchar(500)");
                q.Property<string>(nameof(CardDefinition.Icon)).HasColumnType("nvarchar(500)");
                q.Property<int>(nameof(CardDefinition.Min)).HasColumnType("int");
                q.Property<string>(nameof(CardDefinition.Color)).HasColumnType("nvarchar(500)");
                q.Property<int>(nameof(CardDefinition.PackageTypeId)).HasColumnType("int");
                q.Property<int>(nameof(CardDefinition.Row)).HasColumnType("int");
                q.Property<int>(nameof(CardDefinition.Column)).HasColumnType("int");
                q.HasKey(nameof(CardDefinition.Id));
                q.ToTable(nameof(CardDefinition));
            });
            mb.Entity(typeof(ReportColumnDefinition).FullName, q =>
            {
                q.Property<int>(nameof(ReportColumnDefinition.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<bool>(nameof(ReportColumnDefinition.IsEnable)).HasColumnType("bit");
                q.Property<string>(nameof(ReportColumnDefinition.Title)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.Property<int>(nameof(ReportColumnDefinition.Align)).HasColumnType("int");
                q.Property<string>(nameof(ReportColumnDefinition.Width)).HasColumnType("nvarchar(500)");
                q.Property<int>(nameof(ReportColumnDefinition.Order)).HasColumnType("int");
                q.Property<int>(nameof(ReportColumnDefinition.MathId)).HasColumnType("int");
                q.Property<bool>(nameof(ReportColumnDefinition.IsSumable)).HasColumnType("bit");
                q.Property<string>(nameof(ReportColumnDefinition.Name)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.Property<string>(nameof(ReportColumnDefinition.DataType)).HasColumnType("nvarchar(500)");
                q.HasKey(nameof(ReportColumnDefinition.Id));
                q.HasIndex(nameof(ReportColumnDefinition.MathId));
                q.ToTable(nameof(ReportColumnDefinition));
            });
            mb.Entity(typeof(PackageDefinition).FullName, q =>
            {
                q.Property<int>(nameof(PackageDefinition.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(nameof(PackageDefinition.Title)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.HasKey(nameof(PackageDefinition.Id));
                q.ToTable(nameof(PackageDefinition));
            });
            mb.Entity(typeof(PackageTypeDefinition).FullName, q =>
            {
                q.Property<int>(nameof(PackageTypeDefinition.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(nameof(PackageTypeDefinition.Icon)).HasColumnType("nvarchar(500)");
                q.Property<bool>(nameof(PackageTypeDefinition.IsEnable)).HasColumnType("bit");
                q.Property<string>(nameof(PackageTypeDefinition.Title)).HasColumnType("nvarchar(500)");
                q.Property<int>(nameof(PackageTypeDefinition.Order)).HasColumnType("int");
                q.Property<string>(nameof(PackageTypeDefinition.Description)).HasColumnType("nvarchar(500)");
                q.Property<int?>(nameof(PackageTypeDefinition.ReportHeaderId)).HasColumnType("int");
                q.Property<string>(nameof(PackageTypeDefinition.Name)).HasColumnType("nvarchar(500)");
                q.HasKey(nameof(PackageTypeDefinition.Id));
                q.HasIndex(nameof(PackageTypeDefinition.ReportHeaderId));
                q.ToTable(nameof(PackageTypeDefinition));
            });
            mb.Entity(typeof(ReportHeaderItem).FullName, q =>
            {
                q.Property<int>(nameof(ReportHeaderItem.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<bool>(nameof(ReportHeaderItem.IsEnable)).HasColumnType("bit");
                q.Property<int>(nameof(ReportHeaderItem.Order)).HasColumnType("int");
                q.Property<int>(nameof(ReportHeaderItem.ReportItemId)).HasColumnType("int");
                q.Property<int>(nameof(ReportHeaderItem.ReportHeaderId)).HasColumnType("int");
                q.HasKey(nameof(ReportHeaderItem.Id));
                q.HasIndex(nameof(ReportHeaderItem.ReportItemId));
                q.HasIndex(nameof(ReportHeaderItem.ReportHeaderId));
                q.ToTable(nameof(ReportHeaderItem));
            });
            mb.Entity(typeof(ReportHeaderDefinition).FullName, q =>
            {
                q.Property<int>(nameof(ReportHeaderDefinition.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(nameof(ReportHeaderDefinition.Summary)).HasColumnType("nvarchar(500)");
                q.Property<string>(nameof(ReportHeaderDefinition.Title)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.Property<int>(nameof(ReportHeaderDefinition.Order)).HasColumnType("int");
                q.Property<int>(nameof(ReportHeaderDefinition.PageOrder)).HasColumnType("int");
                q.Property<string>(nameof(ReportHeaderDefinition.Name)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.HasKey(nameof(ReportHeaderDefinition.Id));
                q.HasIndex(nameof(ReportHeaderDefinition.PageOrder));
                q.ToTable(nameof(ReportHeaderDefinition));
            });
            mb.Entity(typeof(CategoryDefinition).FullName, q =>
            {
                q.Property<int>(nameof(CategoryDefinition.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(nameof(CategoryDefinition.Title)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.HasKey(nameof(CategoryDefinition.Id));
                q.ToTable(nameof(CategoryDefinition));
            });
            mb.Entity(typeof(ReportItemDefinition).FullName, q =>
            {
                q.Property<int>(nameof(ReportItemDefinition.Id)).ValueGeneratedOnAdd()
                 .HasColumnType("int").HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<bool>(nameof(ReportItemDefinition.IsEnable)).HasColumnType("bit");
                q.Property<string>(nameof(ReportItemDefinition.Title)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.Property<int>(nameof(ReportItemDefinition.Order)).HasColumnType("int");
                q.Property<int>(nameof(ReportItemDefinition.ReportHeaderId)).HasColumnType("int");
                q.Property<int>(nameof(ReportItemDefinition.ReportColumnId)).HasColumnType("int");
                q.Property<string>(nameof(ReportItemDefinition.Name)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.Property<string>(nameof(ReportItemDefinition.DataType)).IsRequired().HasColumnType("nvarchar(100)").HasMaxLength(100);
                q.HasKey(nameof(ReportItemDefinition.Id));
                q.HasIndex(nameof(ReportItemDefinition.ReportHeaderId));
                q.HasIndex(nameof(ReportItemDefinition.ReportColumnId));
                q.ToTable(nameof(ReportItemDefinition));
            });
#pragma warning restore 612
        }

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
