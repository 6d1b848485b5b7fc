/*
 * Supplies support types for module load and unload: an assembly attribute repeated in seven
 * namespaces, exception types for load failures, and a registry of handlers run when the
 * application domain unloads or the process exits. ModuleUninitializer is one static instance that
 * subscribes to both events in its constructor. AddHandler pushes handlers onto it under a static
 * lock, and the unload handler enumerates and calls them under the same lock.
 * ModuleLoadExceptionHandlerException carries a nested exception beside the inner one and keeps it
 * through serialization and ToString.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using System.Runtime;

namespace vc.cppcli.attributes.am
{
    /// <summary>
    /// Allowed only on the assembly, any number of times. The constructor discards name, so the
    /// attribute holds nothing beyond its presence and the argument recorded in metadata.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

namespace vc.cppcli.attributes.h
{
    /// <summary>
    /// Same declaration as in the other namespaces. Each namespace makes it a separate type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

namespace vc.cppcli.attributes.ab
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

namespace vc.cppcli.attributes.aa
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

namespace vc.cppcli.attributes.k
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

namespace vc.cppcli.attributes.ap
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

namespace vc.cppcli.attributes.aj
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

namespace CrtImplementationDetails
{
    /// <summary>
    /// Inside this namespace the name Exception means this class, not System.Exception, so the base
    /// and parameter types are written out in full.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception
    {
        protected Exception(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public Exception(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        public Exception(string message)
            : base(message)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ModuleLoadException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        public ModuleLoadException(string message)
            : base(message)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders are {0} the runtime type, {1} the message, {2} the inner (primary)
        /// exception text and {3} the nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private System.Exception nested;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads back the value that GetObjectData stores under the same key. Renaming one key
            // without the other breaks the round trip.
            NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public System.Exception NestedException
        {
            get
            {
                return nested;
            }
            set
            {
                nested = value;
            }
        }

        public override string ToString()
        {
            // A missing inner or nested exception becomes an empty string, so that section prints
            // as empty lines between its start and end markers instead of being dropped.
            string innerText = ((InnerException != null) ? InnerException.ToString() : string.Empty);
            string nestedText = ((NestedException != null) ? NestedException.ToString() : string.Empty);
            return string.Format(formatString, new object[4]
            {
                GetType(),
                (Message != null) ? Message : string.Empty,
                innerText ?? string.Empty,
                nestedText ?? string.Empty
            });
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Added after the base data so the nested exception travels with the rest of the
            // exception state.
            info.AddValue("NestedException", NestedException, typeof(System.Exception));
        }
    }

    /// <summary>
    /// Derives from Stack, so enumeration yields the most recently pushed handler first. After
    /// adding A and then B, B runs before A.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// Static and shared by AddHandler and the unload handler, so a push cannot interleave with
        /// the enumeration.
        /// </summary>
        private static object @lock = new object();
        /// <summary>
        /// Created with the type. Its private constructor subscribes to both events before any
        /// handler can be added.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            // PrepareConstrainedRegions and PrepareDelegate prepare the code ahead of time so the
            // pushed handler can be called inside a constrained execution region.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = SingletonDomainUnload;
            // One method serves both DomainUnload and ProcessExit. Handlers are enumerated, not
            // popped, so they stay on the stack after a run.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                IEnumerator enumerator = GetEnumerator();
                try
                {
                    // An exception from a handler stops the loop, so handlers pushed earlier do
                    // not run. The finally blocks still dispose the enumerator and release the
                    // lock.
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }

    /// <summary>
    /// Has only a parameterless constructor and a deserialization constructor, so it carries no
    /// custom message.
    /// </summary>
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }
}
