/*
 * Contract for a save operation that reports its success or failure as a bool.
 */
using DalleVia.Model;

namespace DalleVia.Services
{
    public interface ISaveService
    {
        bool Save();
    }
}
