/*
 * Adds a nullable string column named by Lit.BranchCode to the Lit.Users table in the Lit.New
 * schema, and removes it again on rollback. Up and Down act on that one column only, so applying
 * and then reverting this migration leaves every other table as it was. BuildTargetModel runs no
 * SQL; it describes the whole AdminContext model as it stands once the column exists. It does this
 * in two passes: first it declares each entity with its columns, key, indexes and table, then it
 * reopens entities to wire up the foreign keys between them.
 */
using DaldaRel.Data.Models.Contexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DaldaRel.Migrations
{
    /// <summary>
    /// DbContext ties this migration to AdminContext, so it is listed and applied only when that
    /// context is migrated. The id given to Migration is what EF records in its history table and
    /// uses to order migrations.
    /// </summary>
    [DbContext(typeof(AdminContext))]
    [Migration("20210330093039_HMG13")]
    public class HMG13 : Migration
    {
        /// <summary>
        /// Runs when migrating forward. The column is nullable, so rows already in Lit.Users need
        /// no default value: each existing row simply holds NULL in the new column, and the
        /// statement also succeeds on a table that already has data.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No column type is passed here, so the SQL Server provider's default mapping for a
            // string property decides the column's type. Schema and table must name the same table
            // that Down drops the column from.
            migrationBuilder.AddColumn<string>(
                name: Lit.BranchCode,
                schema: Lit.New,
                table: Lit.Users,
                nullable: true);
        }

        /// <summary>
        /// Reverts Up by dropping the column. Any values written into it since Up ran are lost with
        /// the column, and nothing in this method keeps a copy of them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: Lit.BranchCode,
                schema: Lit.New,
                table: Lit.Users);
        }

        /// <summary>
        /// The model is built from string names rather than CLR types, so the compiler cannot check
        /// them. A name that matches no entity declared in the first pass introduces a separate
        /// entity type instead of raising an error.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The default schema applies to every ToTable call below, none of which names a
            // schema, and it matches the schema passed in Up and Down. An identifier length of 128
            // caps the names EF generates for keys, indexes and constraints.
            modelBuilder.HasDefaultSchema(Lit.New)
                .HasAnnotation(Lit.ProductVersion, Lit.X5YY081)
                .HasAnnotation(Lit.MaxIdentifierLength, 128)
                .HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
            modelBuilder.Entity(Lit.AdminRoles, q =>
            {
                // Each entity repeats this pattern: an int Id, generated on add and marked as a
                // SQL Server identity column, then made the key by HasKey. Inserts therefore leave
                // Id to the database and read the new value back.
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<int>(Lit.AdminId).HasColumnType(Lit.Int);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                // IsRequired makes a string column NOT NULL, and the nvarchar type carries a limit
                // of 100 characters. Strings without IsRequired stay nullable. Int and bool
                // properties are non-nullable CLR types, so they map to NOT NULL columns without
                // needing IsRequired.
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<int>(Lit.SiteId).HasColumnType(Lit.Int);
                q.Property<string>(Lit.NameEn).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.HasKey(Lit.Id);
                // The indexed columns are the foreign keys that the second pass gives this entity,
                // Lit.AdminId and Lit.SiteId. Each relationship further down has a matching index
                // here.
                q.HasIndex(Lit.AdminId);
                q.HasIndex(Lit.SiteId);
                // The entity name and the table name differ. Relationships below refer to the
                // entity name, while SQL uses the ToTable name in the default schema.
                q.ToTable(Lit.TblAdminRoles);
            });
            modelBuilder.Entity(Lit.AdminUsers, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.HasKey(Lit.Id);
                q.ToTable(Lit.TblAdminUsers);
            });
            modelBuilder.Entity(Lit.AdminStakeholders, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Prefix).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.Description).HasColumnType(Lit.Varchar);
                // No relationship in the second pass mentions this entity. Lit.ProviderId,
                // Lit.Reverenced and Lit.ReverencedBy are therefore plain int columns, with no
                // index and no foreign key.
                q.Property<int>(Lit.ProviderId).HasColumnType(Lit.Int);
                q.Property<int>(Lit.Reverenced).HasColumnType(Lit.Int);
                q.Property<int>(Lit.ReverencedBy).HasColumnType(Lit.Int);
                q.HasKey(Lit.Id);
                q.ToTable(Lit.TblAdminStakeholders);
            });
            modelBuilder.Entity(Lit.Sites, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Logo).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.ShortName).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<int>(Lit.StakeholderTypeId).HasColumnType(Lit.Int);
                q.Property<string>(Lit.SubtitleFa).HasColumnType(Lit.Varchar);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<int>(Lit.StatesId).HasColumnType(Lit.Int);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<int>(Lit.StakeholderId).HasColumnType(Lit.Int);
                // Lit.InPageTypeId is int?, so a site may leave it empty. It is the foreign key of
                // the optional relationship configured for Sites in the second pass.
                q.Property<int?>(Lit.InPageTypeId).HasColumnType(Lit.Int);
                q.Property<string>(Lit.NameEn).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.HasKey(Lit.Id);
                q.HasIndex(Lit.StakeholderId);
                q.HasIndex(Lit.InPageTypeId);
                q.ToTable(Lit.Site);
            });
            modelBuilder.Entity(Lit.AdminStakeholdersMenus, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<bool>(Lit.Edit).HasColumnType(Lit.Bit);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                // Lit.SetDate is stored as a required string of up to 100 characters, not as a
                // date type. Sorting or comparing its values depends on the text format written
                // into it.
                q.Property<string>(Lit.SetDate).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<bool>(Lit.View).HasColumnType(Lit.Bit);
                q.Property<int>(Lit.MenuItemsId).HasColumnType(Lit.Int);
                q.Property<int>(Lit.StakeholderId).HasColumnType(Lit.Int);
                q.HasKey(Lit.Id);
                q.HasIndex(Lit.MenuItemsId);
                q.HasIndex(Lit.StakeholderId);
                q.ToTable(Lit.TblAdminStakeholdersMenus);
            });
            modelBuilder.Entity(Lit.Menus, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Icon).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.Key).HasColumnType(Lit.Varchar);
                // Lit.Order is a float, so values such as 1.5 can sit between 1 and 2.
                // Lit.ParentMenuId, declared next, is a plain int: no relationship is configured
                // for it, so the database does not check it against any Id.
                q.Property<float>(Lit.Order).HasColumnType(Lit.Float);
                q.Property<int>(Lit.ParentMenuId).HasColumnType(Lit.Int);
                q.Property<bool>(Lit.IsVisible).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<string>(Lit.Path).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.Title).HasColumnType(Lit.Varchar);
                q.Property<int>(Lit.MenuType).HasColumnType(Lit.Int);
                q.Property<string>(Lit.Url).HasColumnType(Lit.Varchar);
                q.Property<int>(Lit.MenuVersion).HasColumnType(Lit.Int);
                q.Property<int>(Lit.Level).HasColumnType(Lit.Int);
                q.Property<int>(Lit.Tag).HasColumnType(Lit.Int);
                q.HasKey(Lit.Id);
                q.ToTable(Lit.MenuItems);
            });
            modelBuilder.Entity(Lit.AdminUserCategory, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Comments).HasColumnType(Lit.Varchar);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<int>(Lit.UserOrganizes).HasColumnType(Lit.Int);
                q.Property<string>(Lit.Comment).HasColumnType(Lit.Varchar);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<int>(Lit.OrganizeId).HasColumnType(Lit.Int);
                q.Property<bool>(Lit.HasReport).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.NameEn).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<string>(Lit.QueryParameters).HasColumnType(Lit.Varchar);
                q.HasKey(Lit.Id);
                // Only Lit.OrganizeId is indexed here, because it is the one column of this entity
                // that the second pass turns into a foreign key.
                q.HasIndex(Lit.OrganizeId);
                q.ToTable(Lit.UserCategory);
            });
            modelBuilder.Entity(Lit.Organizes, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.HasKey(Lit.Id);
                q.ToTable(Lit.Organize);
            });
            modelBuilder.Entity(Lit.Geolocations, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<bool>(Lit.IsBuildin).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.Polygon).HasColumnType(Lit.Varchar);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.Name).HasColumnType(Lit.Varchar);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<string>(Lit.Center).HasColumnType(Lit.Varchar);
                // Lit.GeolocationId is int? and refers back to this same entity through the
                // self-referencing relationship in the second pass. A row holding null there has
                // no parent geolocation.
                q.Property<int?>(Lit.GeolocationId).HasColumnType(Lit.Int);
                q.Property<string>(Lit.NameEn).HasColumnType(Lit.Varchar);
                q.HasKey(Lit.Id);
                q.HasIndex(Lit.GeolocationId);
                q.ToTable(Lit.Geolocation);
            });
            modelBuilder.Entity(Lit.AdminUserCategoryMenus, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.CreateDate).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.UpdateDate).HasColumnType(Lit.Varchar);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<int>(Lit.UserCategoryId).HasColumnType(Lit.Int);
                // Unlike the nullable column on Geolocations, Lit.GeolocationId here is a
                // non-nullable int. Every row must therefore reference an existing geolocation,
                // which the required relationship below enforces.
                q.Property<int>(Lit.GeolocationId).HasColumnType(Lit.Int);
                q.Property<bool>(Lit.HasReport).HasColumnType(Lit.Bit);
                q.HasKey(Lit.Id);
                q.HasIndex(Lit.UserCategoryId);
                q.HasIndex(Lit.GeolocationId);
                q.ToTable(Lit.TblAdminUserCategoryMenus);
            });
            modelBuilder.Entity(Lit.Roles, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Code).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.Description).HasColumnType(Lit.Varchar);
                q.Property<bool>(Lit.IsBuildin).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<int>(Lit.RoleTypeId).HasColumnType(Lit.Int);
                q.Property<string>(Lit.NameEn).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.HasKey(Lit.Id);
                // Lit.RoleTypeId is indexed because it becomes a required foreign key to
                // Lit.RoleTypes in the second pass.
                q.HasIndex(Lit.RoleTypeId);
                q.ToTable(Lit.Role);
            });
            modelBuilder.Entity(Lit.RoleTypes, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.HasKey(Lit.Id);
                q.ToTable(Lit.RoleType);
            });
            modelBuilder.Entity(Lit.Stakeholders, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.ShortName).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<int>(Lit.StakeholderTypeId).HasColumnType(Lit.Int);
                q.Property<bool>(Lit.CanLogin).HasColumnType(Lit.Bit);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<string>(Lit.Photo).HasColumnType(Lit.Varchar);
                q.Property<int>(Lit.GeolocationId).HasColumnType(Lit.Int);
                q.Property<int>(Lit.SpecialtyId).HasColumnType(Lit.Int);
                q.Property<string>(Lit.NameEn).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.HasKey(Lit.Id);
                // Both indexed columns become required foreign keys, to Lit.Geolocations and to
                // Lit.Specialties. A stakeholder row therefore cannot exist without one of each.
                q.HasIndex(Lit.GeolocationId);
                q.HasIndex(Lit.SpecialtyId);
                q.ToTable(Lit.Stakeholder);
            });
            modelBuilder.Entity(Lit.StakeholderRoles, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<int>(Lit.RoleId).HasColumnType(Lit.Int);
                q.Property<int>(Lit.StakeholderId).HasColumnType(Lit.Int);
                q.HasKey(Lit.Id);
                q.HasIndex(Lit.RoleId);
                q.HasIndex(Lit.StakeholderId);
                q.ToTable(Lit.TblStakeholderRoles);
            });
            modelBuilder.Entity(Lit.Specialties, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Suffix).HasColumnType(Lit.Varchar);
                q.Property<bool>(Lit.ResManagement).HasColumnType(Lit.Bit);
                q.Property<string>(Lit.Name).IsRequired().HasColumnType(Lit.Nvarchar100).HasMaxLength(100);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<int>(Lit.Scope).HasColumnType(Lit.Int);
                q.Property<int>(Lit.Status).HasColumnType(Lit.Int);
                q.HasKey(Lit.Id);
                q.ToTable(Lit.Specialty);
            });
            modelBuilder.Entity(Lit.UserStakeholderCatTypes, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<bool>(Lit.IsActive).HasColumnType(Lit.Bit);
                q.Property<int>(Lit.Priority).HasColumnType(Lit.Int);
                q.Property<int>(Lit.RoleId).HasColumnType(Lit.Int);
                q.Property<int>(Lit.StakeholderId).HasColumnType(Lit.Int);
                // Lit.CatTypeId gets no index and no relationship. Only Lit.RoleId and
                // Lit.StakeholderId are indexed and constrained.
                q.Property<int>(Lit.CatTypeId).HasColumnType(Lit.Int);
                q.HasKey(Lit.Id);
                q.HasIndex(Lit.RoleId);
                q.HasIndex(Lit.StakeholderId);
                q.ToTable(Lit.TblUserStakeholderCatTypes);
            });
            modelBuilder.Entity(Lit.UserTypes, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.Name).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.NameEn).HasColumnType(Lit.Varchar);
                q.HasKey(Lit.Id);
                q.ToTable(Lit.UserType);
            });
            modelBuilder.Entity(Lit.GeolocationUserTypes, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                // This entity and Lit.UserUserTypes are link rows, holding nothing but an Id and
                // two int foreign keys. Each pair of keys joins one row of each principal.
                q.Property<int>(Lit.GeolocationId).HasColumnType(Lit.Int);
                q.Property<int>(Lit.UserTypeId).HasColumnType(Lit.Int);
                q.HasKey(Lit.Id);
                q.HasIndex(Lit.GeolocationId);
                q.HasIndex(Lit.UserTypeId);
                q.ToTable(Lit.TblGeolocationUserTypes);
            });
            modelBuilder.Entity(Lit.UserUserTypes, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<int>(Lit.UserTypeId).HasColumnType(Lit.Int);
                q.Property<int>(Lit.UserId).HasColumnType(Lit.Int);
                q.HasKey(Lit.Id);
                q.HasIndex(Lit.UserTypeId);
                q.HasIndex(Lit.UserId);
                q.ToTable(Lit.TblUserUserTypes);
            });
            modelBuilder.Entity(Lit.User, q =>
            {
                q.Property<int>(Lit.Id).ValueGeneratedOnAdd().HasColumnType(Lit.Int).HasAnnotation(Lit.IdentityColumn, SqlServerValueGenerationStrategy.IdentityColumn);
                q.Property<string>(Lit.PersonalId).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.UserCode).HasColumnType(Lit.Varchar);
                // This is the property whose column Up adds to the Lit.Users table. Its nullable
                // string type agrees with nullable: true in Up.
                q.Property<string>(Lit.BranchCode).HasColumnType(Lit.Varchar);
                q.Property<string>(Lit.IdentityCard).HasColumnType(Lit.Varchar);
                q.Property<int>(Lit.LoginAttempts).HasColumnType(Lit.Int);
                q.Property<string>(Lit.UserNameOrPhone).HasColumnType(Lit.Varchar);
                q.HasKey(Lit.Id);
                q.ToTable(Lit.Users);
            });

            // The second pass starts here. HasOne names the principal entity and the navigation on
            // this dependent, while WithMany names the collection on the principal. WithMany(null)
            // means the principal has no collection leading back to these rows.
            modelBuilder.Entity(Lit.AdminRoles, q =>
            {
                // Cascade together with IsRequired means that deleting a Lit.AdminUsers row also
                // deletes every Lit.AdminRoles row whose Lit.AdminId holds that Id.
                q.HasOne(Lit.AdminUsers, Lit.AdminUser).WithMany(null).HasForeignKey(Lit.AdminId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                q.HasOne(Lit.Sites, Lit.Site).WithMany(Lit.AdminRoles1).HasForeignKey(Lit.SiteId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.Sites, q =>
            {
                // Cascades chain through this model. Deleting a Lit.Stakeholders row with Id 7
                // deletes the Lit.Sites rows whose Lit.StakeholderId is 7, and each of those
                // deletes the Lit.AdminRoles rows whose Lit.SiteId matches, following the rule at
                // the top of this pass.
                q.HasOne(Lit.Stakeholders, Lit.Stakeholder).WithMany(Lit.Sites1).HasForeignKey(Lit.StakeholderId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                // This relationship has no OnDelete and no IsRequired, matching its int? key. It
                // is optional, so EF's default delete behaviour for optional relationships applies
                // instead of cascade.
                q.HasOne(Lit.Geolocations, Lit.InPage).WithMany(null).HasForeignKey(Lit.InPageTypeId);
            });
            modelBuilder.Entity(Lit.AdminStakeholdersMenus, q =>
            {
                // Lit.AdminStakeholdersMenus1 is used as the collection name on both Lit.Menus and
                // Lit.Stakeholders. The two principals are different entity types, so the names do
                // not clash.
                q.HasOne(Lit.Menus, Lit.MenuItems).WithMany(Lit.AdminStakeholdersMenus1).HasForeignKey(Lit.MenuItemsId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                q.HasOne(Lit.Stakeholders, Lit.Stakeholder).WithMany(Lit.AdminStakeholdersMenus1).HasForeignKey(Lit.StakeholderId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.AdminUserCategory, q =>
            {
                q.HasOne(Lit.Organizes, Lit.Organize).WithMany(Lit.AdminUserCategories).HasForeignKey(Lit.OrganizeId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.Geolocations, q =>
            {
                // The self-reference passes null as the navigation, so a child has no property
                // leading to its parent, while the parent reaches its children through
                // Lit.Geolocations1. Being optional, deleting a parent does not cascade to its
                // children in this model.
                q.HasOne(Lit.Geolocations, null).WithMany(Lit.Geolocations1).HasForeignKey(Lit.GeolocationId);
            });
            modelBuilder.Entity(Lit.AdminUserCategoryMenus, q =>
            {
                // WithMany names Lit.TblAdminUserCategoryMenus as the collection on
                // Lit.AdminUserCategory. This member is passed as a navigation name exactly as it
                // stands.
                q.HasOne(Lit.AdminUserCategory, Lit.UserCategory).WithMany(Lit.TblAdminUserCategoryMenus).HasForeignKey(Lit.UserCategoryId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                q.HasOne(Lit.Geolocations, Lit.Geolocation).WithMany(Lit.AdminUserCategoryMenus1).HasForeignKey(Lit.GeolocationId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.Roles, q =>
            {
                q.HasOne(Lit.RoleTypes, Lit.RoleType).WithMany(Lit.Roles1).HasForeignKey(Lit.RoleTypeId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.Stakeholders, q =>
            {
                // Both principals cascade into Stakeholders. Removing one Lit.Geolocations or
                // Lit.Specialties row removes its stakeholders, and through them their sites,
                // stakeholder roles, menu links and Lit.UserStakeholderCatTypes rows.
                q.HasOne(Lit.Geolocations, Lit.Geolocation).WithMany(Lit.Stakeholders1).HasForeignKey(Lit.GeolocationId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                q.HasOne(Lit.Specialties, Lit.Specialty).WithMany(Lit.Stakeholders1).HasForeignKey(Lit.SpecialtyId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.StakeholderRoles, q =>
            {
                // A Lit.StakeholderRoles row depends on both a role and a stakeholder, so deleting
                // either principal removes the row.
                q.HasOne(Lit.Roles, Lit.Role).WithMany(Lit.StakeholderRoles1).HasForeignKey(Lit.RoleId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                q.HasOne(Lit.Stakeholders, Lit.Stakeholder).WithMany(Lit.StakeholderRoles1).HasForeignKey(Lit.StakeholderId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.UserStakeholderCatTypes, q =>
            {
                // Roles has no collection of these rows, yet deleting a role still cascades to its
                // Lit.UserStakeholderCatTypes rows. Leaving out a navigation does not change
                // delete behaviour.
                q.HasOne(Lit.Roles, Lit.Role).WithMany(null).HasForeignKey(Lit.RoleId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                q.HasOne(Lit.Stakeholders, Lit.Stakeholder).WithMany(Lit.UserStakeholderCatTypes1).HasForeignKey(Lit.StakeholderId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.GeolocationUserTypes, q =>
            {
                // Deleting either the geolocation or the user type removes the link row between
                // them.
                q.HasOne(Lit.Geolocations, Lit.Geolocation).WithMany(Lit.GeolocationUserTypes1).HasForeignKey(Lit.GeolocationId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                q.HasOne(Lit.UserTypes, Lit.UserType).WithMany(Lit.GeolocationUserTypes1).HasForeignKey(Lit.UserTypeId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
            modelBuilder.Entity(Lit.UserUserTypes, q =>
            {
                q.HasOne(Lit.UserTypes, Lit.UserType).WithMany(Lit.UserUserTypes1).HasForeignKey(Lit.UserTypeId).OnDelete(DeleteBehavior.Cascade).IsRequired();
                // The dependent navigation is named Lit.Users and the principal entity is
                // Lit.User, the same entity whose table gains the column in Up. Deleting a user
                // removes all of its Lit.UserUserTypes links.
                q.HasOne(Lit.User, Lit.Users).WithMany(Lit.UserUserTypes1).HasForeignKey(Lit.UserId).OnDelete(DeleteBehavior.Cascade).IsRequired();
            });
        }
    }
}
