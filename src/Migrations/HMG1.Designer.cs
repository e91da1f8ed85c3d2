using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    [DbContext(typeof(AdminContext))]
    [Migration("20201007132009_HMG1")]
    public partial class HMG1 : Migration
    {
        protected override void Up(MigrationBuilder mb)
        {
            mb.CreateTable(nameof(ReportHeaderDefinition),
                q => new
                {
                    Id = q.Column<int>(name: nameof(ReportHeaderDefinition.Id)),
                    IsEnable = q.Column<bool>(name: nameof(ReportHeaderDefinition.IsEnable)),
                    IsDelete = q.Column<bool>(name: nameof(ReportHeaderDefinition.IsDelete)),
                    Title = q.Column<string>(name: nameof(ReportHeaderDefinition.Title)),
                    Order = q.Column<int>(name: nameof(ReportHeaderDefinition.Order)),
                    PageOrder = q.Column<int>(name: nameof(ReportHeaderDefinition.PageOrder)),
                },
                constraints: q => q.PrimaryKey("PK_ReportHeaderDefinition", _ => _.Id));
            mb.CreateTable(nameof(ReportHeaderItem),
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
                    q.PrimaryKey($"PK_{nameof(ReportHeaderItem)}", _ => _.Id);
                    q.ForeignKey(
                        $"FK_{nameof(ReportHeaderItem)}_{nameof(ReportHeaderDefinition)}_{nameof(ReportHeaderItem.ReportHeaderId)}",
                        _ => _.ReportHeaderId,
                        nameof(ReportHeaderDefinition),
                        nameof(ReportHeaderDefinition.Id),
                        "dbo",
                        ReferentialAction.NoAction,
                        ReferentialAction.Cascade);
                    q.ForeignKey(
                        $"FK_{nameof(ReportHeaderItem)}_{nameof(ReportItemDefinition)}_{nameof(ReportHeaderItem.ReportItemId)}",
                        _ => _.ReportItemId,
                        nameof(ReportItemDefinition),
                        nameof(ReportItemDefinition.Id),
                        "dbo",
                        ReferentialAction.NoAction,
                        ReferentialAction.Cascade);
                });
        }

        protected override void Down(MigrationBuilder mb)
        {
        }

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
    }
}
