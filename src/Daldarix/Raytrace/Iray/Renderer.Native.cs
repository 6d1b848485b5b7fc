using System;
using System.Runtime.InteropServices;
using Daldarix.cpp;

namespace Daldarix.Raytrace.Iray
{
    public partial class Renderer
    {
        /// <summary>
        /// Renders the scene of the root group, camera instance and options with the named
        /// renderer. Render must be called on the thread that creates it.
        /// </summary>
        public unsafe Renderer(string rootGroup, string cameraInstance, string options, string rendererName)
        {
            log.DebugFormat("Renderer::Renderer");
            wrappedDelegates = Module1.ConstructWrappedDelegates((WrappedDelegates*)Module1.@new(16uL), this);
            IntPtr[] names = { Marshal.StringToHGlobalAnsi(rootGroup), Marshal.StringToHGlobalAnsi(cameraInstance), Marshal.StringToHGlobalAnsi(options), Marshal.StringToHGlobalAnsi(rendererName) };
            renderer = Module1.ConstructRendererExternal((RendererExternal*)Module1.@new(32uL), (sbyte*)names[0], (sbyte*)names[1], (sbyte*)names[2], (sbyte*)names[3], wrappedDelegates);
            Array.ForEach(names, Marshal.FreeHGlobal);
        }

        ~Renderer()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the native renderer and the progress callback; a second call does nothing.
        /// </summary>
        private unsafe void ReleaseNativeRenderer()
        {
            if (renderer != null)
            {
                Module1.DestroyRendererExternal(renderer);
                renderer = null;
            }
            if (wrappedDelegates != null)
            {
                Module1.DestroyWrappedDelegates(wrappedDelegates, 1u);
                wrappedDelegates = null;
            }
        }
    }
}
