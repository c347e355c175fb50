// Stand-in for the maker's Garretor.Logging library: nothing here writes a log line.
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Garretor.Logging
{
    public static class LoggerFactory
    {
        public static ILoggerFactory Instance { get; } = NullLoggerFactory.Instance;
    }
}
