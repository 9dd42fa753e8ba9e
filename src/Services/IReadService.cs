/*
 * Contract for a service that produces one value of type T on each call to Read.
 */
namespace DalleVia.Services
{
    public interface IReadService<T>
    {
        T Read();
    }
}
