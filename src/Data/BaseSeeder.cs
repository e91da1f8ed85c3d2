using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DaldaRel.Data.Models.Contexts;
using DaldaRel.Data.Models.Entities;

namespace DaldaRel.Data
{
    /// <summary>
    /// Brings one table in line with its seeds: a seed with no equal stored row is added, and a
    /// stored row that ItemIsUpdated flags gets UpdateItem. The first argument of the compare
    /// methods is the stored row, the second the seed.
    /// </summary>
    public abstract partial class BaseSeeder<T> where T : BaseModel
    {
        protected AdminContext Context { get; }
        protected DbSet<T> DbSet => Context.Set<T>();

        protected BaseSeeder(AdminContext context)
        {
            Context = context;
        }

        public virtual IEnumerable<T> GetDbItems()
        {
            return DbSet;
        }

        public abstract List<T> GetSeeds();

        protected abstract bool ItemIsEqual(T item1, T item2);

        protected virtual bool ItemIsUpdated(T dbItem, T seed)
        {
            return false;
        }

        public virtual T UpdateItem(T dbItem, T changedItem)
        {
            return dbItem;
        }

        /// <summary>
        /// The stored, tracked row equal to the probe, or null.
        /// </summary>
        public T GetItem(T probe)
        {
            return GetDbItems().AsEnumerable().FirstOrDefault(d => ItemIsEqual(d, probe));
        }

        public void Seed()
        {
            var dbItems = GetDbItems().ToList();
            var added = new List<T>();
            foreach (var seed in GetSeeds())
            {
                var dbItem = dbItems.FirstOrDefault(d => ItemIsEqual(d, seed));
                if (dbItem == null)
                {
                    DbSet.Add(seed);
                    added.Add(seed);
                }
                else if (ItemIsUpdated(dbItem, seed))
                    UpdateItem(dbItem, seed);
            }
            // Seeds that carry their own Id need IDENTITY_INSERT on SQL Server.
            if (!added.Any(a => a.Id != 0))
            {
                Context.SaveChanges();
                return;
            }
            var entityType = Context.Model.FindEntityType(typeof(T));
            var table = $"[{entityType.GetSchema()}].[{entityType.GetTableName()}]";
            using var transaction = Context.Database.BeginTransaction();
            Context.Database.ExecuteSqlRaw($"SET IDENTITY_INSERT {table} ON");
            Context.SaveChanges();
            Context.Database.ExecuteSqlRaw($"SET IDENTITY_INSERT {table} OFF");
            transaction.Commit();
        }
    }
}
