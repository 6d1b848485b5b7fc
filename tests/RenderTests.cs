/*
 * Creates LDR and HDR render targets, sets the backplate color through a committed transaction on
 * the camera, and renders with Renderer. The tests check canvas layout, descaling, stereo layers,
 * buffer snapshots, progress events, the thread check and cancellation. Each test gets a new
 * Scene, which Dispose releases, and each target is freed with RenderTarget_DisposeTarget.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Daldarix.Common.Base.Renderer;
using Daldarix.Raytrace.Iray;
using Xunit;
using static Scene;

public unsafe class RenderTests : IDisposable
{
    private readonly Scene scene = new Scene();

    public void Dispose() => scene.Dispose();

    private static void SetBackplate(float r, float g, float b)
    {
        // Opens, commits and destroys its own transaction on each call, so tests can change the
        // color between renders.
        TransactionApi* transaction = Module1.Api_CreateTransaction();
        Module1.TransactionApi_SetBackplateColor(transaction, S("cam"), r, g, b, 1f);
        Module1.TransactionApi_Commit(transaction);
        Module1.TransactionApi_Destructor(transaction);
    }

    private static RenderTarget* Target(bool hdr, int width, int height)
    {
        RenderTarget* target = hdr ? Module1.RenderTargetHDR_Constructor() : Module1.RenderTargetLDR_Constructor();
        Module1.RenderTarget_SetSize(target, width, height);
        return target;
    }

    [Fact]
    public void TargetsReportTheirCanvases()
    {
        RenderTarget* ldr = Target(false, 8, 4);
        RenderTarget* hdr = Target(true, 8, 4);
        // An 8x4 LDR target has one canvas with one layer of 4 components at 1 byte each; the HDR
        // target uses 4 bytes per component.
        Assert.Equal(new[] { 8, 4, 1, 1, 4, 1 }, new[] { Module1.RenderTarget_GetWidth(ldr), Module1.RenderTarget_GetHeight(ldr), Module1.RenderTarget_GetCanvasCount(ldr), Module1.RenderTarget_GetLayerCount(ldr, 0), Module1.RenderTarget_GetComponentsPerPixel(ldr, 0), Module1.RenderTarget_GetBytesPerComponent(ldr, 0) });
        Assert.Equal(4, Module1.RenderTarget_GetBytesPerComponent(hdr, 0));
        Assert.True(Module1.RenderTarget_IsHdr(hdr) && !Module1.RenderTarget_IsHdr(ldr));

        using var renderer = new Renderer("world", "caminst", "opt", "iray");
        SetBackplate(0.5f, 0.25f, 1f);
        Assert.Equal(0, renderer.Render((IntPtr)hdr, true));
        float* pixels = (float*)Module1.RenderTarget_GetData(hdr, 0, 0);
        // The last pixel of the 8x4 HDR canvas starts at float 8*4*4-4 = 124. Its RGBA must equal
        // the backplate color with alpha 1.
        Assert.Equal(new[] { 0.5f, 0.25f, 1f, 1f }, new[] { pixels[8 * 4 * 4 - 4], pixels[8 * 4 * 4 - 3], pixels[8 * 4 * 4 - 2], pixels[8 * 4 * 4 - 1] });
        Module1.RenderTarget_DisposeTarget(ldr);
        Module1.RenderTarget_DisposeTarget(hdr);
    }

    [Fact]
    public void DescalingDividesTheCanvasesAndStereoGivesALayerPerEye()
    {
        // An odd width shows the rounding. 641 / 2 gives a descaled width of 320, and 480 / 2
        // gives 240. The canvas extents are 640x480, the descaled size times 2, while GetWidth
        // still reports 641.
        RenderTarget* target = Target(false, 641, 480);
        Module1.RenderTarget_SetDescaling(target, 2);
        // The RenderTarget's first field is read as a pointer to its Render_target, so the canvas
        // extents can be checked directly.
        Render_target* canvases = *(Render_target**)target;
        Assert.Equal(new[] { 641, 320, 240, 2 }, new[] { Module1.RenderTarget_GetWidth(target), Module1.RenderTarget_GetDescaledWidth(target), Module1.RenderTarget_GetDescaledHeight(target), Module1.RenderTarget_GetDescaling(target) });
        Assert.Equal(new[] { 640u, 480u }, new[] { Module1.GetFirstExtent(canvases), Module1.GetSecondExtent(canvases) });

        // Stereo gives the canvas two layers, one per eye, each with its own data.
        Module1.RenderTarget_SetStereo(target, true);
        Assert.Equal(2, Module1.RenderTarget_GetLayerCount(target, 0));
        Assert.True(Module1.RenderTarget_GetData(target, 0, 0) != Module1.RenderTarget_GetData(target, 0, 1));
        Module1.RenderTarget_DisposeTarget(target);
    }

    [Fact]
    public void BufferKeepsItsSnapshotWhenTheTargetRendersAgain()
    {
        RenderTarget* target = Target(false, 4, 4);
        using var renderer = new Renderer("world", "caminst", "opt", "iray");
        SetBackplate(1f, 0f, 0f);
        renderer.Render((IntPtr)target, true);
        RenderTargetBuffer* buffer = Module1.RenderTargetBuffer_Constructor();
        // The buffer snapshots the red render. After the blue render, its bytes 60..63 (the last
        // pixel of the 4x4 canvas) must still read 255,0,0,255, while byte 62 of the target is
        // 255.
        Module1.RenderTargetBuffer_StoreFromRenderTarget(buffer, target);
        SetBackplate(0f, 0f, 1f);
        renderer.Render((IntPtr)target, true);

        Assert.Equal(new[] { 4, 4, 1, 1 }, new[] { Module1.RenderTargetBuffer_GetWidth(buffer), Module1.RenderTargetBuffer_GetHeight(buffer), Module1.RenderTargetBuffer_GetCanvasCount(buffer), Module1.RenderTargetBuffer_GetLayerCount(buffer, 0) });
        byte* kept = Module1.RenderTargetBuffer_GetData(buffer, 0, 0);
        Assert.Equal(new byte[] { 255, 0, 0, 255 }, new[] { kept[60], kept[61], kept[62], kept[63] });
        Assert.Equal(255, Module1.RenderTarget_GetData(target, 0, 0)[62]);

        // Storing again after resizing to 2x2 replaces the snapshot with the new size.
        Module1.RenderTarget_SetSize(target, 2, 2);
        Module1.RenderTargetBuffer_StoreFromRenderTarget(buffer, target);
        Assert.Equal(2, Module1.RenderTargetBuffer_GetWidth(buffer));
        Module1.RenderTargetBuffer_Destructor(buffer);
        Module1.RenderTarget_DisposeTarget(target);
    }

    [Fact]
    public void RenderFillsTheTargetWithTheBackplateAndReportsProgress()
    {
        SetBackplate(0f, 1f, 0f);
        RenderTarget* target = Target(false, 3, 5);
        using var renderer = new Renderer("world", "caminst", "opt", "iray");
        var progress = new List<double>();
        // Each progress event carries a RenderProgressEventArgs value. Five are expected for this
        // render, the last being 1.0.
        renderer.Event += (sender, e) => progress.Add(((RenderProgressEventArgs)e).Value);

        Assert.Equal(0, renderer.Render((IntPtr)target, true));
        byte* pixels = Module1.RenderTarget_GetData(target, 0, 0);
        for (int i = 0; i < 3 * 5 * 4; i += 4)
        {
            Assert.Equal(new byte[] { 0, 255, 0, 255 }, new[] { pixels[i], pixels[i + 1], pixels[i + 2], pixels[i + 3] });
        }
        Assert.Equal(5, progress.Count);
        Assert.Equal(1.0, progress[^1]);
        int onOtherThread = 0;
        // Calling Render on the same renderer and target from another thread must return -2.
        var thread = new Thread(() => onOtherThread = renderer.Render((IntPtr)target, true));
        thread.Start();
        thread.Join();
        Assert.Equal(-2, onOtherThread);
        Module1.RenderTarget_DisposeTarget(target);
    }

    [Fact]
    public void CancelFromAProgressHandlerStopsTheRender()
    {
        RenderTarget* target = Target(false, 3, 5);
        using var renderer = new Renderer("world", "caminst", "opt", "iray");
        int events = 0;
        // Calling Cancel(true) inside the first progress handler ends the render with -6, and no
        // further event is raised.
        renderer.Event += (sender, e) => { events++; renderer.Cancel(true); };

        Assert.Equal(-6, renderer.Render((IntPtr)target, true));
        Assert.Equal(1, events);
        Module1.RenderTarget_DisposeTarget(target);
    }
}
