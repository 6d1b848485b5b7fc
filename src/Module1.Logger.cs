/*
 * Lazily builds one logger object for the native API and keeps it in Api.Logger. Its table routes
 * each message by severity to Api's error, info or debug log, and its get_interface slots answer
 * only for ILogger and IInterface.
 */
using mi.Core;

internal unsafe partial class Module1
{
    /// <summary>
    /// Five function pointers for the single logger, filled at most once: only while Api.Logger is
    /// still null.
    /// </summary>
    private static void** loggerCallbackTable;

    /// <summary>
    /// The singleton LoggerCallback: 8 bytes holding its ILogger table (retain, release,
    /// get_interface const, get_interface, message).
    /// </summary>
    internal static LoggerCallback* CreateLoggerCallback()
    {
        if (Api.Logger == null)
        {
            loggerCallbackTable = (void**)@new(40uL);
            loggerCallbackTable[0] = (delegate*<UncountedCallbackObject*, uint>)&RetainUncounted;
            loggerCallbackTable[1] = (delegate*<UncountedCallbackObject*, uint>)&ReleaseUncounted;
            loggerCallbackTable[2] = (delegate*<UncountedCallbackObject*, InterfaceId*, IInterface*>)&QueryLoggerInterfaceConst;
            loggerCallbackTable[3] = (delegate*<UncountedCallbackObject*, InterfaceId*, IInterface*>)&QueryLoggerInterface;
            loggerCallbackTable[4] = (delegate*<UncountedCallbackObject*, Message_severity, sbyte*, sbyte*, void>)&LoggerMessage;
            // The 8-byte object holds nothing but the pointer to the table, written just below.
            Api.Logger = (LoggerCallback*)@new(8uL);
            *(void***)Api.Logger = loggerCallbackTable;
        }
        return Api.Logger;
    }

    internal static void LoggerMessage(UncountedCallbackObject* self, Message_severity level, sbyte* module_category, sbyte* message)
    {
        // Severities fold into three logs: fatal and error go to the error log, warning and info
        // to the info log, and any other value to debug. The module category is never read.
        switch (level)
        {
            case Message_severity.MESSAGE_SEVERITY_FATAL:
            case Message_severity.MESSAGE_SEVERITY_ERROR:
                Api.LogError(message);
                break;
            case Message_severity.MESSAGE_SEVERITY_WARNING:
            case Message_severity.MESSAGE_SEVERITY_INFO:
                Api.LogInfo(message);
                break;
            default:
                Api.LogDebug(message);
                break;
        }
    }

    internal static IInterface* LoggerGetInterfaceConst(IInterface* self, InterfaceId* interface_id)
    {
        return AnswerInterface(self, interface_id, ILogger.IID);
    }

    /// <summary>
    /// The non-const lookup gives the same answer as the const one.
    /// </summary>
    internal static IInterface* LoggerGetInterface(IInterface* self, InterfaceId* interface_id)
    {
        return LoggerGetInterfaceConst(self, interface_id);
    }
}
