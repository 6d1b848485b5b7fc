using System.Linq;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Collects what reaches log4net, the log that the maker's library hands on to.
/// </summary>
public static class LogCapture
{
    private static readonly MemoryAppender appender = Configure();

    private static MemoryAppender Configure()
    {
        var memory = new MemoryAppender();
        BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(Api).Assembly), memory);
        return memory;
    }

    public static void Clear() => appender.Clear();

    public static LoggingEvent[] Events() => appender.GetEvents();

    public static Level LevelOf(string message) => Events().Last(e => e.RenderedMessage == message).Level;
}
