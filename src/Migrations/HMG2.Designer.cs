using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using DaldaRel.Data.Models.Contexts;
using ib;

namespace DaldaRel.Migrations
{
    [DbContext(typeof(AdminContext))]
    [Migration("20201114082712_HMG2")]
    partial class HMG2
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasDefaultSchema(ir.aq())
                .HasAnnotation(ir.BJ(), ir.Bj())
                .HasAnnotation(ir.BK(), 128)
                .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

            modelBuilder.Entity(ir.BL(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<bool>(ir.gm())
                    .HasColumnType(ir.gN());

                b.Property<bool>(ir.gn())
                    .HasColumnType(ir.gN());

                b.Property<string>(ir.ap())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.Property<bool>(ir.gO())
                    .HasColumnType(ir.gN());

                b.Property<int>(ir.aY())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.aZ())
                    .HasColumnType(ir.GL());

                b.HasKey(ir.bL());

                b.HasIndex(ir.aY());

                b.HasIndex(ir.aZ());

                b.ToTable(ir.aw());
            });

            modelBuilder.Entity(ir.Bl(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.go())
                    .HasColumnType(ir.gP());

                b.Property<string>(ir.gp())
                    .HasColumnType(ir.gP());

                b.Property<float>(ir.gQ())
                    .HasColumnType(ir.gq());

                b.Property<int>(ir.gR())
                    .HasColumnType(ir.GL());

                b.Property<bool>(ir.gr())
                    .HasColumnType(ir.gN());

                b.Property<string>(ir.gS())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.Property<string>(ir.gs())
                    .HasColumnType(ir.gP());

                b.Property<string>(ir.gT())
                    .HasColumnType(ir.gP());

                b.Property<int>(ir.gt())
                    .HasColumnType(ir.GL());

                b.Property<string>(ir.gU())
                    .HasColumnType(ir.gP());

                b.Property<int>(ir.gu())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.gV())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.gv())
                    .HasColumnType(ir.GL());

                b.HasKey(ir.bL());

                b.ToTable(ir.aR());
            });

            modelBuilder.Entity(ir.BM(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<bool>(ir.gn())
                    .HasColumnType(ir.gN());

                b.Property<string>(ir.gS())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.Property<int>(ir.gW())
                    .HasColumnType(ir.GL());

                b.Property<string>(ir.gw())
                    .HasColumnType(ir.gP());

                b.Property<int>(ir.gX())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.BA())
                    .HasColumnType(ir.GL());

                b.Property<bool>(ir.BZ())
                    .HasColumnType(ir.gN());

                b.Property<string>(ir.gx())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.Property<string>(ir.BS())
                    .HasColumnType(ir.gP());

                b.HasKey(ir.bL());

                b.HasIndex(ir.BA());

                b.ToTable(ir.aU());
            });

            modelBuilder.Entity(ir.Bm(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.gS())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.HasKey(ir.bL());

                b.ToTable(ir.ar());
            });

            modelBuilder.Entity(ir.BN(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.gY())
                    .HasColumnType(ir.gP());

                b.Property<bool>(ir.gn())
                    .HasColumnType(ir.gN());

                b.Property<string>(ir.gS())
                    .HasColumnType(ir.gP());

                b.Property<int>(ir.gX())
                    .HasColumnType(ir.GL());

                b.Property<string>(ir.gy())
                    .HasColumnType(ir.gP());

                b.Property<int?>(ir.BB())
                    .HasColumnType(ir.GL());

                b.Property<string>(ir.gx())
                    .HasColumnType(ir.gP());

                b.HasKey(ir.bL());

                b.HasIndex(ir.BB());

                b.ToTable(ir.aS());
            });

            modelBuilder.Entity(ir.Bn(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<bool>(ir.gn())
                    .HasColumnType(ir.gN());

                b.Property<int>(ir.gX())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.BC())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.BB())
                    .HasColumnType(ir.GL());

                b.HasKey(ir.bL());

                b.HasIndex(ir.BC());

                b.HasIndex(ir.BB());

                b.ToTable(ir.aW());
            });

            modelBuilder.Entity(ir.BO(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.gZ())
                    .HasColumnType(ir.gP());

                b.Property<string>(ir.gS())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.Property<int>(ir.gX())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.Bd())
                    .HasColumnType(ir.GL());

                b.Property<string>(ir.gx())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.HasKey(ir.bL());

                b.HasIndex(ir.Bd());

                b.ToTable(ir.au());
            });

            modelBuilder.Entity(ir.Bo(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.gS())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.HasKey(ir.bL());

                b.ToTable(ir.@as());
            });

            modelBuilder.Entity(ir.BP(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.Bs())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.Property<int>(ir.BT())
                    .HasColumnType(ir.GL());

                b.Property<bool>(ir.gn())
                    .HasColumnType(ir.gN());

                b.Property<string>(ir.gS())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.Property<int>(ir.gX())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.BB())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.BF())
                    .HasColumnType(ir.GL());

                b.Property<string>(ir.gx())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.HasKey(ir.bL());

                b.HasIndex(ir.BB());

                b.HasIndex(ir.BF());

                b.ToTable(ir.aV());
            });

            modelBuilder.Entity(ir.Bp(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<bool>(ir.gn())
                    .HasColumnType(ir.gN());

                b.Property<int>(ir.gX())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.BG())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.aZ())
                    .HasColumnType(ir.GL());

                b.HasKey(ir.bL());

                b.HasIndex(ir.BG());

                b.HasIndex(ir.aZ());

                b.ToTable(ir.aX());
            });

            modelBuilder.Entity(ir.BQ(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.gz())
                    .HasColumnType(ir.gP());

                b.Property<bool>(ir.HA())
                    .HasColumnType(ir.gN());

                b.Property<string>(ir.gS())
                    .IsRequired()
                    .HasColumnType(ir.Bt())
                    .HasMaxLength(100);

                b.Property<int>(ir.gX())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.Ha())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.HB())
                    .HasColumnType(ir.GL());

                b.HasKey(ir.bL());

                b.ToTable(ir.aT());
            });

            modelBuilder.Entity(ir.Bq(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.gS())
                    .HasColumnType(ir.gP());

                b.Property<string>(ir.gx())
                    .HasColumnType(ir.gP());

                b.HasKey(ir.bL());

                b.ToTable(ir.at());
            });

            modelBuilder.Entity(ir.BR(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<int>(ir.Bh())
                    .HasColumnType(ir.GL());

                b.Property<int>(ir.Bi())
                    .HasColumnType(ir.GL());

                b.HasKey(ir.bL());

                b.HasIndex(ir.Bh());

                b.HasIndex(ir.Bi());

                b.ToTable(ir.av());
            });

            modelBuilder.Entity(ir.Br(), b =>
            {
                b.Property<int>(ir.bL())
                    .ValueGeneratedOnAdd()
                    .HasColumnType(ir.GL())
                    .HasAnnotation(ir.Bk(), SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>(ir.Hb())
                    .HasColumnType(ir.gP());

                b.Property<string>(ir.HC())
                    .HasColumnType(ir.gP());

                b.Property<string>(ir.Hc())
                    .HasColumnType(ir.gP());

                b.Property<string>(ir.HD())
                    .HasColumnType(ir.gP());

                b.HasKey(ir.bL());

                b.ToTable(ir.j());
            });

            modelBuilder.Entity(ir.BL(), b =>
            {
                b.HasOne(ir.Bl(), ir.aR())
                    .WithMany(ir.Hd())
                    .HasForeignKey(ir.aY())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.HasOne(ir.BP(), ir.aV())
                    .WithMany(ir.Hd())
                    .HasForeignKey(ir.aZ())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ir.BM(), b =>
            {
                b.HasOne(ir.Bm(), ir.ar())
                    .WithMany(ir.HE())
                    .HasForeignKey(ir.BA())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ir.BN(), b =>
            {
                b.HasOne(ir.BN())
                    .WithMany(ir.He())
                    .HasForeignKey(ir.BB());
            });

            modelBuilder.Entity(ir.Bn(), b =>
            {
                b.HasOne(ir.BM(), ir.aU())
                    .WithMany(ir.aW())
                    .HasForeignKey(ir.BC())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.HasOne(ir.BN(), ir.aS())
                    .WithMany(ir.HF())
                    .HasForeignKey(ir.BB())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ir.BO(), b =>
            {
                b.HasOne(ir.Bo(), ir.@as())
                    .WithMany(ir.Hf())
                    .HasForeignKey(ir.Bd())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ir.BP(), b =>
            {
                b.HasOne(ir.BN(), ir.aS())
                    .WithMany(ir.HG())
                    .HasForeignKey(ir.BB())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.HasOne(ir.BQ(), ir.aT())
                    .WithMany(ir.HG())
                    .HasForeignKey(ir.BF())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ir.Bp(), b =>
            {
                b.HasOne(ir.BO(), ir.au())
                    .WithMany(ir.Hg())
                    .HasForeignKey(ir.BG())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.HasOne(ir.BP(), ir.aV())
                    .WithMany(ir.Hg())
                    .HasForeignKey(ir.aZ())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });

            modelBuilder.Entity(ir.BR(), b =>
            {
                b.HasOne(ir.Bq(), ir.at())
                    .WithMany(ir.HH())
                    .HasForeignKey(ir.Bh())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.HasOne(ir.Br(), ir.j())
                    .WithMany(ir.HH())
                    .HasForeignKey(ir.Bi())
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
            });
        }
    }
}
