/*
 * Wraps a native renderer reached through an unmanaged pointer and gives managed callers
 * rendering, cancellation, progress events and release. Render and the explicit release path each
 * run under an @lock taken on this instance, while Cancel calls native code without it. Native
 * progress reports come in through ProgressCallback and are raised to subscribers of Event. An
 * explicit Dispose releases under the lock and suppresses finalization; the disposing == false
 * path releases without the lock.
 */
using Daldarix.cpp;
using Daldarix.Common.Base.Diagnostics;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using msclr;

namespace Daldarix.Raytrace.Iray
{
    public partial class Renderer : IDisposable
    {
        private static ILog log = LogManager.GetLogger();

        /// <summary>
        /// Backing delegate for Event. Add and remove replace it with a new combined delegate
        /// instead of changing it in place.
        /// </summary>
        private EventHandler<EventArgs> eventHandlers;

        public event EventHandler<EventArgs> Event
        {
            // Synchronized makes concurrent add and remove calls run one at a time, so two
            // subscriptions racing on the read-combine-write of eventHandlers cannot lose either
            // one.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                eventHandlers = (EventHandler<EventArgs>)Delegate.Combine(eventHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                eventHandlers = (EventHandler<EventArgs>)Delegate.Remove(eventHandlers, value);
            }
        }

        private unsafe RendererExternal* renderer;

        private unsafe WrappedDelegates* wrappedDelegates;

        private void Release()
        {
            // Starts as null so the finally block disposes only a lock that was actually created.
            @lock toll = null;
            try
            {
                log.DebugFormat("Renderer::~Renderer");
                toll = new @lock(this);
                // The native release runs inside the lock; the finally block always drops the
                // lock, even if ReleaseNativeRenderer throws.
                this.ReleaseNativeRenderer();
            }
            finally
            {
                if (toll != null)
                {
                    ((IDisposable)toll).Dispose();
                }
            }
        }

        public void ProgressCallback(Daldarix.Common.Base.Renderer.RenderProgressEventArgs.ProgressEnum kind, double value)
        {
            // The field is read once into a local, so an unsubscribe on another thread between the
            // null check and the invoke cannot leave a null delegate to call.
            EventHandler<EventArgs> @event = eventHandlers;
            EventArgs eventArgs = new Daldarix.Common.Base.Renderer.RenderProgressEventArgs(kind, value);
            if (@event != null)
            {
                @event.Invoke(this, eventArgs);
            }
        }

        /// Remarks:
        /// 
        ///     This method should only be called from the main thread.
        public unsafe int Render(IntPtr target, [MarshalAs(UnmanagedType.U1)] bool invalidate)
        {
            @lock toll = null;
            try
            {
                toll = new @lock(this);
                log.DebugFormat("::Render begin");
                int result = Module1.RenderToTarget(renderer, (RenderTarget*)target.ToPointer(), invalidate);
                // A result of -2 is only logged. It is still returned to the caller like any other
                // value.
                if (result == -2)
                {
                    log.ErrorFormat("Render on separate thread detected");
                }
                log.DebugFormat("::Render end");
                return result;
            }
            finally
            {
                if (toll != null)
                {
                    ((IDisposable)toll).Dispose();
                }
            }
        }

        /// <summary>
        /// This call takes no lock, so a call from another thread is not held up by a Render in
        /// progress under the lock.
        /// </summary>
        public unsafe void Cancel([MarshalAs(UnmanagedType.U1)] bool quickStop)
        {
            Module1.CancelRendering(renderer, quickStop);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit dispose path takes the lock. The finalizer path calls ReleaseNativeRenderer
            // directly, because no other thread can hold a reference to this object at that point.
            if (disposing)
            {
                Release();
            }
            else
            {
                ReleaseNativeRenderer();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization after the explicit release keeps the native renderer from
            // being released a second time on the disposing == false path.
            GC.SuppressFinalize(this);
        }
    }
}
