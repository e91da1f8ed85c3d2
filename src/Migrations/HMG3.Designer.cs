using System;
using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace DaldaRel.Migrations
{
    [DbContext(typeof(AdminContext))]
    [Migration("20201202075201_HMG3")]
    public class HMG3 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "NingaBasePath",
                schema: "Cyrevel",
                table: "tblBranch",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "NingaBasePath",
                schema: "Cyrevel",
                table: "tblBranch");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasDefaultSchema("Cyrevel")
                .HasAnnotation("ProductVersion", "3.1.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.Document.TblDocuments", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool>("Delete")
                        .HasColumnType("Bit");

                    b.Property<bool>("Deleted")
                        .HasColumnType("Bit");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.Property<bool>("Edit")
                        .HasColumnType("Bit");

                    b.Property<int>("FileFieldId")
                        .HasColumnType("Int");

                    b.Property<int>("TblUserId")
                        .HasColumnType("Int");

                    b.HasKey("Id");

                    b.HasIndex("FileFieldId");

                    b.HasIndex("TblUserId");

                    b.ToTable("tblDocuments");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.File.TblFile", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ContentType")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<string>("FileInfo")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<float>("FileSize")
                        .HasColumnType("Double(53)");

                    b.Property<int>("IsVideo")
                        .HasColumnType("Int");

                    b.Property<bool>("SpecialFields3IsActive")
                        .HasColumnType("Bit");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.Property<string>("SpecialFields4")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<string>("SpecialFields4Description")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<int>("SpecialFields4MimeType")
                        .HasColumnType("Int");

                    b.Property<string>("SpecialFields4MimeTypeName")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<int>("SpecialFields5")
                        .HasColumnType("Int");

                    b.Property<int>("SpecialFields5Length")
                        .HasColumnType("Int");

                    b.Property<int>("SpecialFields5Title")
                        .HasColumnType("Int");

                    b.HasKey("Id");

                    b.ToTable("FileField");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.kqfield.TblKQFields", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool>("Deleted")
                        .HasColumnType("Bit");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.Property<int>("IdCardImageId")
                        .HasColumnType("Int");

                    b.Property<string>("ShenasnameNo")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<int>("SortOrder")
                        .HasColumnType("Int");

                    b.Property<int>("TitleFieldsId")
                        .HasColumnType("Int");

                    b.Property<bool>("ShowTDescription")
                        .HasColumnType("Bit");

                    b.Property<string>("UserName")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.Property<string>("TDescription")
                        .HasColumnType("NVarChar(2000)");

                    b.HasKey("Id");

                    b.HasIndex("TitleFieldsId");

                    b.ToTable("KQFields");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.title.TblTitleFields", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.ToTable("TitleFields");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.Group.TblGroup", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Note")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<bool>("Deleted")
                        .HasColumnType("Bit");

                    b.Property<string>("Title")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<int>("SortOrder")
                        .HasColumnType("Int");

                    b.Property<string>("ParsFx")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<int?>("GroupId")
                        .HasColumnType("Int");

                    b.Property<string>("UserName")
                        .HasColumnType("NVarChar(2000)");

                    b.HasKey("Id");

                    b.HasIndex("GroupId");

                    b.ToTable("Group");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.document.TblBranch", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("NingaBasePath")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<bool>("Deleted")
                        .HasColumnType("Bit");

                    b.Property<int>("SortOrder")
                        .HasColumnType("Int");

                    b.Property<int>("KQFieldsId")
                        .HasColumnType("Int");

                    b.Property<int>("GroupId")
                        .HasColumnType("Int");

                    b.HasKey("Id");

                    b.HasIndex("KQFieldsId");

                    b.HasIndex("GroupId");

                    b.ToTable("tblBranch");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.revision.TblRevision", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("UserSystemIp")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.Property<int>("SortOrder")
                        .HasColumnType("Int");

                    b.Property<int>("FolderId")
                        .HasColumnType("Int");

                    b.Property<string>("UserName")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.HasIndex("FolderId");

                    b.ToTable("TblRevision");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.folder.TblFolder", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.ToTable("Folder");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.User.TblUser", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("FirstName")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.Property<int>("BranchId")
                        .HasColumnType("Int");

                    b.Property<bool>("Deleted")
                        .HasColumnType("Bit");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.Property<int>("SortOrder")
                        .HasColumnType("Int");

                    b.Property<int>("GroupId")
                        .HasColumnType("Int");

                    b.Property<int>("ImageId")
                        .HasColumnType("Int");

                    b.Property<string>("UserName")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.HasKey("Id");

                    b.HasIndex("GroupId");

                    b.HasIndex("ImageId");

                    b.ToTable("TblUser");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.belongTo.TblBelongTo", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<bool>("Deleted")
                        .HasColumnType("Bit");

                    b.Property<int>("SortOrder")
                        .HasColumnType("Int");

                    b.Property<int>("RevisionId")
                        .HasColumnType("Int");

                    b.Property<int>("TblUserId")
                        .HasColumnType("Int");

                    b.HasKey("Id");

                    b.HasIndex("RevisionId");

                    b.HasIndex("TblUserId");

                    b.ToTable("tblBelongTo");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.Image.TblImage", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Address")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<bool>("IsActive")
                        .HasColumnType("Bit");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("NVarChar(100)")
                        .HasMaxLength(100);

                    b.Property<int>("SortOrder")
                        .HasColumnType("Int");

                    b.Property<int>("Height")
                        .HasColumnType("Int");

                    b.Property<int>("Width")
                        .HasColumnType("Int");

                    b.HasKey("Id");

                    b.ToTable("Image");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.logEvent.TblEvent", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Title")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<string>("UserName")
                        .HasColumnType("NVarChar(2000)");

                    b.HasKey("Id");

                    b.ToTable("TblEvent");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.logDetail.TblLogDetail", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("TblEventId")
                        .HasColumnType("Int");

                    b.Property<int>("TblLogHeaderId")
                        .HasColumnType("Int");

                    b.HasKey("Id");

                    b.HasIndex("TblEventId");

                    b.HasIndex("TblLogHeaderId");

                    b.ToTable("tblLogDetail");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.logHeader.TblLogHeader", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("Int")
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("Detail")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<string>("IpAddress")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<string>("Method")
                        .HasColumnType("NVarChar(2000)");

                    b.Property<string>("Url")
                        .HasColumnType("NVarChar(2000)");

                    b.HasKey("Id");

                    b.ToTable("TblLogHeader");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.Document.TblDocuments", b =>
                {
                    b.HasOne("DaldaRel.Data.Models.Cms.File.TblFile", "FileField")
                        .WithMany("TblDocumentsCollection")
                        .HasForeignKey("FileFieldId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DaldaRel.Data.Models.Cms.User.TblUser", "TblUser")
                        .WithMany("TblDocumentsCollection")
                        .HasForeignKey("TblUserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.kqfield.TblKQFields", b =>
                {
                    b.HasOne("DaldaRel.Data.Models.Cms.title.TblTitleFields", "TitleFields")
                        .WithMany("TblKQFieldsCollection")
                        .HasForeignKey("TitleFieldsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.Group.TblGroup", b =>
                {
                    b.HasOne("DaldaRel.Data.Models.Cms.Group.TblGroup", null)
                        .WithMany("TblGroupCollection")
                        .HasForeignKey("GroupId");
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.document.TblBranch", b =>
                {
                    b.HasOne("DaldaRel.Data.Models.Cms.kqfield.TblKQFields", "KQFields")
                        .WithMany("tblBranch")
                        .HasForeignKey("KQFieldsId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DaldaRel.Data.Models.Cms.Group.TblGroup", "Group")
                        .WithMany("TblBranchCollection")
                        .HasForeignKey("GroupId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.revision.TblRevision", b =>
                {
                    b.HasOne("DaldaRel.Data.Models.Cms.folder.TblFolder", "Folder")
                        .WithMany("TblRevisionCollection")
                        .HasForeignKey("FolderId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.User.TblUser", b =>
                {
                    b.HasOne("DaldaRel.Data.Models.Cms.Group.TblGroup", "Group")
                        .WithMany("TblUserCollection")
                        .HasForeignKey("GroupId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DaldaRel.Data.Models.Cms.Image.TblImage", "Image")
                        .WithMany("TblUserCollection")
                        .HasForeignKey("ImageId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.belongTo.TblBelongTo", b =>
                {
                    b.HasOne("DaldaRel.Data.Models.Cms.revision.TblRevision", "TblRevision")
                        .WithMany("TblBelongToCollection")
                        .HasForeignKey("RevisionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DaldaRel.Data.Models.Cms.User.TblUser", "TblUser")
                        .WithMany("TblBelongToCollection")
                        .HasForeignKey("TblUserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DaldaRel.Data.Models.Cms.logDetail.TblLogDetail", b =>
                {
                    b.HasOne("DaldaRel.Data.Models.Cms.logEvent.TblEvent", "TblEvent")
                        .WithMany("TblLogDetailCollection")
                        .HasForeignKey("TblEventId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("DaldaRel.Data.Models.Cms.logHeader.TblLogHeader", "TblLogHeader")
                        .WithMany("TblLogDetailCollection")
                        .HasForeignKey("TblLogHeaderId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
