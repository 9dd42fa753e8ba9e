/*
 * A repository over the shared data context's sensor list. GetAll returns that collection
 * directly, without copying it.
 */
using System.Collections.Generic;
using System.Linq;
using DalleVia.Data;
using DalleVia.Model;

namespace DalleVia.Repositories
{
    public class SensorRepository : IRepository<Sensor>
    {
        AppDataContext _context;

        public SensorRepository(AppDataContext context)
        {
            _context = context;
        }

        public IEnumerable<Sensor> GetAll()
        {
            return _context.Sensors;
        }

        public void Update(IEnumerable<Sensor> entityList)
        {
            // The whole list is replaced with a new list built from the given sequence.
            _context.Sensors = entityList.ToList();
        }
    }
}
