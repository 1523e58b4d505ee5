/*
 * Sink that accepts memory trace items one at a time and can be emptied.
 */
namespace Remoting.Interfaces
{
    public interface IMemoryLogs
    {
        void Add(MemoryLogsItem item);

        void Clear();
    }
}
