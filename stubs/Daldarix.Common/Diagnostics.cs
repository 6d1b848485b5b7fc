// Replacement for the maker's shared library (logging part): only the members this project calls,
// handed on to the log4net package.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Daldarix.Common.Base.Diagnostics
{
    public interface ILog
    {
        void Debug(object message);
        void Info(object message);
        void Error(object message);
        void DebugFormat(string format, params object[] args);
        void ErrorFormat(string format, params object[] args);
    }

    public static class LogManager
    {
        /// <summary>Names the logger after the class whose code calls this.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILog GetLogger()
        {
            return GetLogger(new StackFrame(1, false).GetMethod().DeclaringType);
        }

        public static ILog GetLogger(Type type)
        {
            return new Log4NetLog(log4net.LogManager.GetLogger(type));
        }

        private sealed class Log4NetLog : ILog
        {
            private readonly log4net.ILog log;

            public Log4NetLog(log4net.ILog log)
            {
                this.log = log;
            }

            public void Debug(object message) => log.Debug(message);
            public void Info(object message) => log.Info(message);
            public void Error(object message) => log.Error(message);
            public void DebugFormat(string format, params object[] args) => log.DebugFormat(format, args);
            public void ErrorFormat(string format, params object[] args) => log.ErrorFormat(format, args);
        }
    }
}
