using System;
using Rendering2.Core;
using Rendering2.neuraylib;

internal unsafe partial class Module1
{
    internal static void hxs(RenderTarget* self, int width, int height)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hxt(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hxu(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hxv(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hxw(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hxx(RenderTarget* self, int divisor)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hxy(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hxz(RenderTarget* self, bool stereo)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool hya(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hyb(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hye(RenderTarget* self, int canvasIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hyj(RenderTarget* self, int canvasIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hyk(RenderTarget* self, int canvasIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int hyl(RenderTarget* self, int canvasIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool hyn(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool hyo(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hyp(RenderTarget* self, bool on)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static float hyu(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hyv(RenderTarget* self, float level)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static byte* hyy(RenderTarget* self, int canvasIndex, int layerIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hyz(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hxr(RenderTarget* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static uint idf(Render_target* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static uint idg(Render_target* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static uint idq(Render_target* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static RenderTargetBuffer* ibt(RenderTargetBuffer* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void ibu(RenderTargetBuffer* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int ibv(RenderTargetBuffer* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int ibw(RenderTargetBuffer* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int ibx(RenderTargetBuffer* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int iby(RenderTargetBuffer* self, int canvasIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static byte* ibz(RenderTargetBuffer* self, int canvasIndex, int layerIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int ica(RenderTargetBuffer* self, int canvasIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int icb(RenderTargetBuffer* self, int canvasIndex)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool icd(RenderTargetBuffer* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void ice(RenderTargetBuffer* self, RenderTarget* renderTarget)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void icf(RenderTargetBuffer* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool icl(RenderTargetBuffer* self, RenderTarget* renderTarget)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void ici(RenderTargetBuffer* self, RenderTarget* renderTarget)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void ick(RenderTargetBuffer* self, RenderTarget* renderTarget)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool hkn(Canvas_parameters* self, Canvas_parameter param, sbyte** value)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool hko(Canvas_parameters* self, Canvas_parameter param, uint* value)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool iaz(Canvas_parameters* self, Canvas_parameter param, float* value)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static bool iba(Canvas_parameters* self, Canvas_parameter param, MatrixHandle* value)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static IInterface* hkb(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static IInterface* kwr(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static IInterface* hsu(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static IInterface* kxf(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static IInterface* hva(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static IInterface* kxi(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static IInterface* ifo(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static IInterface* kxr(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static int htn(RendererExternal* self, RenderTarget* target, bool invalidate)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hto(RendererExternal* self, bool quickStop)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }

    internal static void hww(Daldarix.cpp.WrappedDelegates* self)
    {
        throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
    }
}
