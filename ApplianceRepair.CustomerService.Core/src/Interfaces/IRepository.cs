/*
 * Generic data-access contract for any BaseEntity of a given key type, covering lookup by key,
 * listing, adding, updating and deleting.
 */
using ApplianceRepair.SharedKernel;
using System.Collections.Generic;

namespace ApplianceRepair.CustomerService.Core.Interfaces
{
    public interface IRepository<TEntity, TKey> where TEntity : BaseEntity<TKey>
    {
        TEntity GetById(TKey id);
        List<TEntity> List();
        TEntity Add(TEntity entity);
        void Update(TEntity entity);
        void Delete(TEntity entity);
        TEntity Find(TKey key);
    }
}
