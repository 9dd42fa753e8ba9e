/*
 * Holds the application's in-memory sensor list, created empty in the constructor so it can be
 * added to at once without a null check.
 */
using System.Collections.Generic;
using DalleVia.Model;

namespace DalleVia.Data
{
    public class AppDataContext
    {
        public List<Sensor> Sensors { get; set; }

        public AppDataContext()
        {
            Sensors = new List<Sensor>();   
        }
    }
}
