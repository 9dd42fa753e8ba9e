/*
 * Generic contract for reading all entities of a type and writing back a whole list of them at
 * once.
 */
using System.Collections.Generic;

namespace DalleVia.Repositories
{
    public interface IRepository<T>
    {
        IEnumerable<T> GetAll();
        void Update(IEnumerable<T> entityList);
    }
}
