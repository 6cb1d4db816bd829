/*
 * Gives each entity type a repository over the shared context, keyed by TKey.
 */
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Infrastructure.Persistence;
using ApplianceRepair.SharedKernel;
using System.Collections.Generic;
using System.Linq;

namespace ApplianceRepair.CustomerService.Infrastructure.Repositories
{
    /// <summary>
    /// Generic repository over the context. Add, Update and Delete save their change at once.
    /// </summary>
    public class EfRepository<TEntity, TKey> : IRepository<TEntity, TKey> where TEntity : BaseEntity<TKey>
    {
        /// <summary>
        /// Protected so derived repositories can run their own queries on the same context.
        /// </summary>
        protected readonly CustomerServiceDbContext _dbContext;

        public EfRepository(CustomerServiceDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public TEntity GetById(TKey id)
        {
            // Find returns an entity the context already tracks before querying the database. It
            // returns null when the key has no row.
            return _dbContext.Set<TEntity>().Find(id);
        }

        public List<TEntity> List()
        {
            // Loads the whole table into memory.
            return _dbContext.Set<TEntity>().ToList();
        }

        /// <summary>
        /// Returns the saved entity, whose Id is set.
        /// </summary>
        public TEntity Add(TEntity entity)
        {
            _dbContext.Set<TEntity>().Add(entity);
            _dbContext.SaveChanges();
            return entity;
        }

        public void Update(TEntity entity)
        {
            // Update attaches the entity and marks it modified, so an entity loaded elsewhere can
            // still be saved through this context.
            _dbContext.Set<TEntity>().Update(entity);
            _dbContext.SaveChanges();
        }

        public void Delete(TEntity entity)
        {
            _dbContext.Set<TEntity>().Remove(entity);
            _dbContext.SaveChanges();
        }

        /// <summary>
        /// Same lookup as GetById.
        /// </summary>
        public TEntity Find(TKey key)
        {
            return GetById(key);
        }
    }
}
