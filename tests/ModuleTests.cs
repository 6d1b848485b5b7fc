/*
 * Checks that Api's log calls reach log4net at their own level under a logger named after Api.
 * Also checks that the module is initialized on load and runs each registered exit callback only
 * once.
 */
using System.Runtime.InteropServices;
using log4net.Core;
using Xunit;

public unsafe class ModuleTests
{
    [Fact]
    public void ApiLogMessagesReachTheLogAtTheirLevel()
    {
        LogCapture.Clear();
        fixed (byte* debug = "debug message\0"u8, info = "info message\0"u8, error = "error message\0"u8)
        {
            Api.LogDebug((sbyte*)debug);
            Api.LogInfo((sbyte*)info);
            Api.LogError((sbyte*)error);
        }
        Assert.Equal(Level.Debug, LogCapture.LevelOf("debug message"));
        Assert.Equal(Level.Info, LogCapture.LevelOf("info message"));
        Assert.Equal(Level.Error, LogCapture.LevelOf("error message"));
        // Clear ran first, so every captured event must come from the Api logger, not just these
        // three.
        Assert.All(LogCapture.Events(), e => Assert.Equal(typeof(Api).FullName, e.LoggerName));
    }

    private static int exitCalls;

    private static void CountExit() => exitCalls++;

    [Fact]
    public void ModuleStartsOnLoadAndRunsExitCallbacks()
    {
        Assert.Equal(1, Module1.CurrentDomainInitialized);
        Assert.True(Module1.DefaultDomainInitializedNative && Module1.DefaultDomainInitializedPerProcess);
        Assert.True(Module1.__onexitbegin_app_domain != null);

        exitCalls = 0;
        // _atexit_m returns 0 on success. Calling _exit_callback twice while counting only one
        // call shows a registered callback runs once.
        Assert.Equal(0, Module1._atexit_m(&CountExit));
        Module1._exit_callback();
        Module1._exit_callback();
        Assert.Equal(1, exitCalls);
    }
}
