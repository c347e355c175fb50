// Stand-in for the maker's Garretor.Distributed.ID library: no file asks it for an ID.
namespace Garretor.Distributed.ID
{
    public interface IIDGenerator<T>
    {
    }

    public class SnowFlakeIDGenerator : IIDGenerator<long>
    {
        public SnowFlakeIDGenerator(long workerId, long dataCenterId, int workerIdBits, int dataCenterIdBits, int timestampBits, long epoch)
        {
        }
    }
}
