/*
 * Builds objects in the native layout that the neuray render API reads: reference-counted canvases
 * of image tiles, a Render_target whose vector of Canvas_info entries names them, a RenderTarget
 * wrapper holding size, HDR, stereo and toon settings, a buffer that copies pixels out, and a
 * renderer owning a scene and render context. Each object begins with a pointer to a function
 * table built on first use and shared by all instances, followed by fields at fixed byte offsets.
 * Changing size, descaling or stereo rebuilds the single "result" canvas. RenderToTarget hands the
 * inner Render_target to the render context. AllocateBufferForTarget sizes a buffer from the
 * target, and CopyTargetPixelsToBuffer then copies the tiles into it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using mi.Core;
using mi.neuraylib;

internal unsafe partial class Module1
{
    /// <summary>
    /// Tables for Render_target, Canvas and the progress callback; each is filled on the first
    /// construction and reused by every later instance.
    /// </summary>
    private static void** renderTargetTable;
    private static void** canvasTable;
    private static void** progressCallbackTable;

    /// <summary>
    /// The address of a u8 literal, which stays where the module's data is.
    /// </summary>
    internal static sbyte* Literal(ReadOnlySpan<byte> text)
    {
        // No pinning is done. The span ends at the literal's last written byte, so callers write
        // "\0" themselves as the terminator that native code reads up to.
        return (sbyte*)Unsafe.AsPointer(ref MemoryMarshal.GetReference(text));
    }

    /// <summary>
    /// The object answers for its own interface and IInterface, and for nothing else.
    /// </summary>
    internal static IInterface* AnswerInterface(IInterface* self, InterfaceId* interface_id, InterfaceId own)
    {
        // A match calls slot 0 of the object's own table, its retain, so the caller receives a
        // reference it must release; a miss returns null and leaves the count unchanged. Each
        // get_interface entry here goes through this, the const ones by forwarding.
        if (interface_id->Equals(own) || interface_id->Equals(IInterface.IID))
        {
            ((delegate*<IInterface*, uint>)(*(void***)self)[0])(self);
            return self;
        }
        return null;
    }

    #region Canvas
    internal static Canvas* CreateCanvas(sbyte* pixelType, uint width, uint height, uint layers)
    {
        // Canvas: its ICanvas table 0, references 8, width 12, height 16, layers 20, pixel type 24,
        // a tile of the image API for each layer at 32 and 40.
        if (canvasTable == null)
        {
            // Nine 8-byte slots; their order is the order in which native callers index the
            // ICanvas table, so it must not change.
            canvasTable = (void**)@new(72uL);
            canvasTable[0] = (delegate*<Canvas*, uint>)&CanvasRetain;
            canvasTable[1] = (delegate*<Canvas*, uint>)&CanvasRelease;
            canvasTable[2] = (delegate*<IInterface*, InterfaceId*, IInterface*>)&CanvasGetInterfaceConst;
            canvasTable[3] = (delegate*<IInterface*, InterfaceId*, IInterface*>)&CanvasGetInterface;
            canvasTable[4] = (delegate*<Canvas*, uint>)&CanvasResolutionX;
            canvasTable[5] = (delegate*<Canvas*, uint>)&CanvasResolutionY;
            canvasTable[6] = (delegate*<Canvas*, uint>)&CanvasLayers;
            canvasTable[7] = (delegate*<Canvas*, uint, ITile*>)&CanvasTile;
            canvasTable[8] = (delegate*<Canvas*, sbyte*>)&CanvasType;
        }
        byte* canvas = (byte*)@new(88uL);
        // Zeroing first leaves unused tile slots null, and the count of 1 written below belongs to
        // the caller of CreateCanvas. The pixel type pointer is stored, not copied, so it must
        // stay valid as long as the canvas, as Literal strings do.
        new Span<byte>(canvas, 88).Clear();
        *(void***)canvas = canvasTable;
        *(int*)(canvas + 8) = 1;
        *(uint*)(canvas + 12) = width;
        *(uint*)(canvas + 16) = height;
        *(uint*)(canvas + 20) = layers;
        *(sbyte**)(canvas + 24) = pixelType;
        // One tile per layer, each the full width and height in the canvas's pixel type; a stereo
        // 960x540 canvas gets two tiles, stored at offsets 32 and 40.
        for (uint layer = 0; layer < layers; layer++)
        {
            *(ITile**)(canvas + 32 + layer * 8) = IImage_api.create_tile(Module1.ImageApiInstance, pixelType, width, height);
        }
        return (Canvas*)canvas;
    }

    internal static uint CanvasRetain(Canvas* self)
    {
        // Returns the count after the increment.
        return (uint)++*(int*)((byte*)self + 8);
    }

    internal static uint CanvasRelease(Canvas* self)
    {
        // At zero, each tile is released before the 88-byte block is freed; the layer count is
        // read from the block, which is still intact then. The count after the decrement is
        // returned.
        int references = --*(int*)((byte*)self + 8);
        if (references == 0)
        {
            for (uint layer = 0; layer < CanvasLayers(self); layer++)
            {
                IInterface.release(*(IInterface**)((byte*)self + 32 + layer * 8));
            }
            delete(self, 88uL);
        }
        return (uint)references;
    }

    internal static uint CanvasResolutionX(Canvas* self) => *(uint*)((byte*)self + 12);

    internal static uint CanvasResolutionY(Canvas* self) => *(uint*)((byte*)self + 16);

    internal static uint CanvasLayers(Canvas* self) => *(uint*)((byte*)self + 20);

    internal static sbyte* CanvasType(Canvas* self) => *(sbyte**)((byte*)self + 24);

    internal static ITile* CanvasTile(Canvas* self, uint layer)
    {
        // The tile is retained before it is handed out, so the caller owns a reference and must
        // release it. layer must be below the canvas's layer count.
        ITile* tile = *(ITile**)((byte*)self + 32 + layer * 8);
        IInterface.retain((IInterface*)tile);
        return tile;
    }

    internal static IInterface* CanvasGetInterface(IInterface* self, InterfaceId* interface_id)
    {
        return AnswerInterface(self, interface_id, ICanvas.IID);
    }

    internal static IInterface* CanvasGetInterfaceConst(IInterface* self, InterfaceId* interface_id)
    {
        // Const and non-const lookups give the same answer.
        return CanvasGetInterface(self, interface_id);
    }
    #endregion Canvas

    #region Canvas parameters
    // Canvas_parameters: its table 0, references 8, a bit for each parameter that is set 12, the
    // string or uint of CP_GAMMA to CP_POSTFILTER at 16 + 8 * parameter, the float of FRAME_ID to
    // GAMMA at 56 + 4 * (parameter - FRAME_ID). It holds no matrices.

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCanvasParameterSet(Canvas_parameters* self, Canvas_parameter param)
    {
        // The parameter's numeric value picks one bit of the mask at offset 12; a value of 3 tests
        // the mask 8.
        return (*(uint*)((byte*)self + 12) & (1u << (int)param)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryGetCanvasParameterString(Canvas_parameters* self, Canvas_parameter param, sbyte** value)
    {
        // An unset parameter returns false and leaves *value as it was.
        if (!IsCanvasParameterSet(self, param))
        {
            return false;
        }
        *value = *(sbyte**)((byte*)self + 16 + (int)param * 8);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryGetCanvasParameterUint(Canvas_parameters* self, Canvas_parameter param, uint* value)
    {
        // Uints share the 8-byte string slots and are read from a slot's first 4 bytes; a
        // parameter value of 2 is read at 16 + 2 * 8 = 32.
        if (!IsCanvasParameterSet(self, param))
        {
            return false;
        }
        *value = *(uint*)((byte*)self + 16 + (int)param * 8);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryGetCanvasParameterFloat(Canvas_parameters* self, Canvas_parameter param, float* value)
    {
        // Floats are packed 4 bytes apart from offset 56, counted from FRAME_ID, so the parameter
        // just after FRAME_ID is read at 60.
        if (!IsCanvasParameterSet(self, param))
        {
            return false;
        }
        *value = *(float*)((byte*)self + 56 + ((int)param - (int)Canvas_parameter.FRAME_ID) * 4);
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryGetCanvasParameterMatrix(Canvas_parameters* self, Canvas_parameter param, MatrixHandle* value)
    {
        // Neither the object nor param is read; the answer is whatever TryGetMatrixDefault gives
        // for null.
        return TryGetMatrixDefault(null, value);
    }

    internal static IInterface* CanvasParametersGetInterface(IInterface* self, InterfaceId* interface_id)
    {
        return AnswerInterface(self, interface_id, ICanvas_parameters.IID);
    }

    internal static IInterface* CanvasParametersGetInterfaceConst(IInterface* self, InterfaceId* interface_id)
    {
        return CanvasParametersGetInterface(self, interface_id);
    }
    #endregion Canvas parameters

    #region Render target
    internal static Render_target* ConstructRender_target(Render_target* self)
    {
        // Render_target: its IRender_target table 0, references 8, the Canvas_info vector 16, the
        // descaled width 40 and height 44, the descaling factor 48.
        if (renderTargetTable == null)
        {
            renderTargetTable = (void**)@new(56uL);
            renderTargetTable[0] = (delegate*<Render_target*, uint>)&RenderTargetRetain;
            renderTargetTable[1] = (delegate*<Render_target*, uint>)&RenderTargetRelease;
            renderTargetTable[2] = (delegate*<IInterface*, InterfaceId*, IInterface*>)&RenderTargetGetInterfaceConst;
            renderTargetTable[3] = (delegate*<IInterface*, InterfaceId*, IInterface*>)&RenderTargetGetInterface;
            renderTargetTable[4] = (delegate*<Render_target*, uint>)&RenderTargetCanvasCount;
            renderTargetTable[5] = (delegate*<Render_target*, uint, sbyte*>)&RenderTargetCanvasName;
            renderTargetTable[6] = (delegate*<Render_target*, uint, Canvas*>)&RenderTargetCanvas;
        }
        // Zeroing all 64 bytes leaves the Canvas_info vector's begin and end null, so the canvas
        // count is 0 until a rebuild. The descaling factor starts at 1 so the first rebuild
        // divides by 1 rather than 0.
        new Span<byte>(self, 64).Clear();
        *(void***)self = renderTargetTable;
        *(int*)((byte*)self + 8) = 1;
        *(uint*)((byte*)self + 48) = 1;
        return self;
    }

    internal static Native.CanvasInfoVector* CanvasInfos(Render_target* self)
    {
        // The vector sits inline from offset 16: its begin pointer is at 16 and its end pointer at
        // 24, which RenderTargetCanvasCount reads directly.
        return (Native.CanvasInfoVector*)((byte*)self + 16);
    }

    internal static uint RenderTargetRetain(Render_target* self)
    {
        return (uint)++*(int*)((byte*)self + 8);
    }

    internal static uint RenderTargetRelease(Render_target* self)
    {
        // At zero the Canvas_info vector is cleared and then the 64-byte block is freed; the count
        // after the decrement is returned.
        int references = --*(int*)((byte*)self + 8);
        if (references == 0)
        {
            ClearCanvasInfos(CanvasInfos(self));
            delete(self, 64uL);
        }
        return (uint)references;
    }

    internal static uint RenderTargetCanvasCount(Render_target* self)
    {
        // Count is the byte span from the vector's begin to its end divided by the 48-byte
        // Canvas_info size; one entry gives 48 / 48 = 1.
        return (uint)((*(byte**)((byte*)self + 24) - *(byte**)((byte*)self + 16)) / 48);
    }

    internal static sbyte* RenderTargetCanvasName(Render_target* self, uint index)
    {
        // The name pointer is the first field of each 48-byte entry; index must be below the
        // canvas count.
        return *(sbyte**)CanvasInfoAt(CanvasInfos(self), index);
    }

    internal static Canvas* RenderTargetCanvas(Render_target* self, uint index)
    {
        // The canvas pointer sits 8 bytes into the entry and is retained before it is returned, so
        // the native caller owns a reference. CanvasOf reads the same field without retaining it.
        Canvas* canvas = *(Canvas**)((byte*)CanvasInfoAt(CanvasInfos(self), index) + 8);
        CanvasRetain(canvas);
        return canvas;
    }

    internal static uint RenderTargetDescaledWidth(Render_target* self) => *(uint*)((byte*)self + 40);

    internal static uint RenderTargetDescaledHeight(Render_target* self) => *(uint*)((byte*)self + 44);

    internal static uint GetDescalingFactor(Render_target* self) => *(uint*)((byte*)self + 48);

    internal static IInterface* RenderTargetGetInterface(IInterface* self, InterfaceId* interface_id)
    {
        return AnswerInterface(self, interface_id, IRender_target.IID);
    }

    internal static IInterface* RenderTargetGetInterfaceConst(IInterface* self, InterfaceId* interface_id)
    {
        return RenderTargetGetInterface(self, interface_id);
    }

    internal static RenderTarget* RenderTargetLDR_Constructor()
    {
        return RenderTarget_Constructor(false);
    }

    internal static RenderTarget* RenderTargetHDR_Constructor()
    {
        return RenderTarget_Constructor(true);
    }

    internal static RenderTarget* RenderTarget_Constructor([MarshalAs(UnmanagedType.U1)] bool hdr)
    {
        RenderTarget* ptr = (RenderTarget*)@new(32uL);
        RenderTarget* result;
        // A failed allocation yields null. If construction throws, the 32-byte block is freed
        // before the exception goes on, so it is not left allocated.
        try
        {
            result = ((ptr == null) ? null : ConstructRenderTarget(ptr, hdr));
        }
        catch
        {
            delete(ptr, 32uL);
            throw;
        }

        return result;
    }

    internal static RenderTarget* ConstructRenderTarget(RenderTarget* self, [MarshalAs(UnmanagedType.U1)] bool hdr)
    {
        // RenderTarget: its Render_target 0, width 8, height 12, active canvas 16, toon detail
        // level 20, HDR 24, stereo 25, toon 26.
        new Span<byte>(self, 32).Clear();
        *(Render_target**)self = ConstructRender_target((Render_target*)@new(64uL));
        *((byte*)self + 24) = (byte)(hdr ? 1 : 0);
        // Width, height, stereo and toon stay zero, and no canvas exists until ResizeRenderTarget,
        // SetRenderTargetDescaling or SetRenderTargetStereo triggers a rebuild. The inner
        // Render_target starts with its own count of 1, which ReleaseRender_target drops.
        return self;
    }

    internal static Render_target* TargetOf(RenderTarget* self)
    {
        // The inner Render_target is the first field; its pointer is also what RenderToTarget
        // passes as the IRender_target.
        return *(Render_target**)self;
    }

    internal static Canvas* CanvasOf(RenderTarget* self, int canvasIndex)
    {
        // Returns the canvas without retaining it: a borrowed pointer, valid while its Canvas_info
        // entry is in place.
        return *(Canvas**)((byte*)CanvasInfoAt(CanvasInfos(TargetOf(self)), (ulong)canvasIndex) + 8);
    }

    /// <summary>
    /// Makes the target's canvas anew at the descaled size: "result", a layer per eye when stereo.
    /// </summary>
    internal static void RebuildCanvases(RenderTarget* self)
    {
        // The descaled size is an integer quotient, so 1920x1080 with factor 2 gives 960x540 and a
        // width of 1921 also gives 960. A factor of 0 throws DivideByZeroException here.
        Render_target* target = TargetOf(self);
        *(uint*)((byte*)target + 40) = (uint)GetRenderTargetWidth(self) / GetDescalingFactor(target);
        *(uint*)((byte*)target + 44) = (uint)GetRenderTargetHeight(self) / GetDescalingFactor(target);
        ClearCanvasInfos(CanvasInfos(target));
        // The 48-byte Canvas_info is built on the stack, zeroed, with the name at 0 and the canvas
        // at 8. HDR picks the "Color" pixel type and LDR picks "Rgba". Stereo asks for two layers,
        // mono for one.
        byte* info = stackalloc byte[48];
        new Span<byte>(info, 48).Clear();
        *(sbyte**)info = Literal("result\0"u8);
        *(Canvas**)(info + 8) = CreateCanvas(IsRenderTargetHdr(self) ? Literal("Color\0"u8) : Literal("Rgba\0"u8), RenderTargetDescaledWidth(target), RenderTargetDescaledHeight(target), IsRenderTargetStereo(self) ? 2u : 1u);
        // The old entries were cleared above, so this new entry is the only one added by the
        // rebuild.
        AddCanvasInfo(CanvasInfos(target), (Render_target.Canvas_info*)info);
        // Drops the count of 1 that CreateCanvas gave to this stack copy, which goes out of scope
        // here.
        CanvasRelease(*(Canvas**)(info + 8));
    }

    internal static void ResizeRenderTarget(RenderTarget* self, int width, int height)
    {
        *(int*)((byte*)self + 8) = width;
        *(int*)((byte*)self + 12) = height;
        // The full size is stored, and the canvas is rebuilt from it at the current descaling
        // factor.
        RebuildCanvases(self);
    }

    internal static int GetRenderTargetWidth(RenderTarget* self) => *(int*)((byte*)self + 8);

    internal static int GetRenderTargetHeight(RenderTarget* self) => *(int*)((byte*)self + 12);

    internal static int GetRenderTargetDescaledWidth(RenderTarget* self) => (int)RenderTargetDescaledWidth(TargetOf(self));

    internal static int GetRenderTargetDescaledHeight(RenderTarget* self) => (int)RenderTargetDescaledHeight(TargetOf(self));

    internal static void SetRenderTargetDescaling(RenderTarget* self, int divisor)
    {
        *(uint*)((byte*)TargetOf(self) + 48) = (uint)divisor;
        // The divisor must be nonzero because the rebuild divides by it; 3 on 1920x1080 gives
        // 640x360.
        RebuildCanvases(self);
    }

    internal static int GetRenderTargetDescaling(RenderTarget* self) => (int)GetDescalingFactor(TargetOf(self));

    internal static void SetRenderTargetStereo(RenderTarget* self, [MarshalAs(UnmanagedType.U1)] bool stereo)
    {
        *((byte*)self + 25) = (byte)(stereo ? 1 : 0);
        // Stereo changes the layer count, so the canvas is rebuilt with two layers or one.
        RebuildCanvases(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRenderTargetStereo(RenderTarget* self) => *((byte*)self + 25) != 0;

    internal static int GetRenderTargetCanvasCount(RenderTarget* self) => (int)RenderTargetCanvasCount(TargetOf(self));

    /// <summary>
    /// Only stored; nothing in these methods reads it back or rebuilds on it.
    /// </summary>
    internal static void SetRenderTargetActiveCanvas(RenderTarget* self, int canvasIndex)
    {
        *(int*)((byte*)self + 16) = canvasIndex;
    }

    internal static int GetRenderTargetLayerCount(RenderTarget* self, int canvasIndex) => (int)CanvasLayers(CanvasOf(self, canvasIndex));

    /// <summary>
    /// Both pixel types carry four components, so the count is 4 for every canvas.
    /// </summary>
    internal static int GetRenderTargetComponentsPerPixel(RenderTarget* self, int canvasIndex) => 4;

    /// <summary>
    /// HDR "Color" components are 4-byte floats, and LDR "Rgba" components are single bytes.
    /// </summary>
    internal static int GetRenderTargetBytesPerComponent(RenderTarget* self, int canvasIndex) => IsRenderTargetHdr(self) ? 4 : 1;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRenderTargetHdr(RenderTarget* self) => *((byte*)self + 24) != 0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRenderTargetToonEnabled(RenderTarget* self) => *((byte*)self + 26) != 0;

    internal static void SetRenderTargetToonEnabled(RenderTarget* self, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        *((byte*)self + 26) = (byte)(on ? 1 : 0);
    }

    /// <summary>
    /// Toon detail level and toggle are only stored; changing them triggers no rebuild.
    /// </summary>
    internal static float GetRenderTargetToonDetailLevel(RenderTarget* self) => *(float*)((byte*)self + 20);

    internal static void SetRenderTargetToonDetailLevel(RenderTarget* self, float level)
    {
        *(float*)((byte*)self + 20) = level;
    }

    internal static byte* GetRenderTargetLayerData(RenderTarget* self, int canvasIndex, int layerIndex)
    {
        // Reads the tile straight from offset 32 + 8 * layer of the canvas block, without
        // retaining it, and returns the tile's pixel memory; layer 1 is read at offset 40.
        return (byte*)ITile.get_data(*(ITile**)((byte*)CanvasOf(self, canvasIndex) + 32 + layerIndex * 8));
    }

    internal static void DeleteRenderTarget(RenderTarget* self)
    {
        // The HDR flag set at construction picks the dispose routine that runs before the 32-byte
        // block is freed.
        if (IsRenderTargetHdr(self))
        {
            DisposeRenderTargetHdr((RenderTargetHDR*)self);
        }
        else
        {
            DisposeRenderTargetLdr((RenderTargetLDR*)self);
        }
        delete(self, 32uL);
    }

    internal static void ReleaseRender_target(RenderTarget* self)
    {
        // Drops this wrapper's reference and nulls the pointer, so TargetOf returns null
        // afterwards and no call may reach the inner target again.
        RenderTargetRelease(TargetOf(self));
        *(Render_target**)self = null;
    }
    #endregion Render target

    #region Render target buffer
    internal static RenderTargetBuffer* ConstructRenderTargetBuffer(RenderTargetBuffer* self)
    {
        // RenderTargetBuffer: its pixels 0 (null when empty: each canvas's layers in turn), width 8,
        // height 12, canvas count 16, layers per canvas 20, HDR 21.
        new Span<byte>(self, 24).Clear();
        // Zeroing leaves pixels null, the empty state, and every size 0.
        return self;
    }

    internal static void DisposeRenderTargetBuffer(RenderTargetBuffer* self)
    {
        ReleaseBuffer(self);
    }

    internal static int GetBufferWidth(RenderTargetBuffer* self) => *(int*)((byte*)self + 8);

    internal static int GetBufferHeight(RenderTargetBuffer* self) => *(int*)((byte*)self + 12);

    internal static int GetBufferCanvasCount(RenderTargetBuffer* self) => *(int*)((byte*)self + 16);

    /// <summary>
    /// One layer count, a byte at offset 20, serves every canvas, so canvasIndex is not used.
    /// </summary>
    internal static int GetBufferLayerCount(RenderTargetBuffer* self, int canvasIndex) => *((byte*)self + 20);

    internal static int GetBufferComponentsPerPixel(RenderTargetBuffer* self, int canvasIndex) => 4;

    internal static int GetBufferBytesPerComponent(RenderTargetBuffer* self, int canvasIndex) => IsBufferHdr(self) ? 4 : 1;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBufferHdr(RenderTargetBuffer* self) => *((byte*)self + 21) != 0;

    internal static ulong LayerBytes(RenderTargetBuffer* self)
    {
        // Each factor is widened to ulong before multiplying so large sizes do not overflow int;
        // 960x540 HDR gives 960 * 540 * 4 * 4 = 8,294,400 bytes, and LDR gives a quarter of that.
        return (ulong)GetBufferWidth(self) * (ulong)GetBufferHeight(self) * 4 * (ulong)GetBufferBytesPerComponent(self, 0);
    }

    internal static byte* GetBufferLayerData(RenderTargetBuffer* self, int canvasIndex, int layerIndex)
    {
        // Layers lie back to back, canvas by canvas; with two layers per canvas, canvas 1 layer 0
        // starts two layers' bytes in.
        return *(byte**)self + (ulong)(canvasIndex * GetBufferLayerCount(self, 0) + layerIndex) * LayerBytes(self);
    }

    internal static void StoreBufferFromRenderTarget(RenderTargetBuffer* self, RenderTarget* renderTarget)
    {
        PrepareBuffer(self, renderTarget);
    }

    internal static void FreeBufferPixels(RenderTargetBuffer* self)
    {
        // Setting the pointer to null after freeing marks the buffer empty, and
        // IsBufferShapeMismatched never reports an empty buffer as mismatched.
        free(*(void**)self);
        *(void**)self = null;
    }

    /// <summary>
    /// True when the buffer holds pixels of another shape than the target's.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBufferShapeMismatched(RenderTargetBuffer* self, RenderTarget* renderTarget)
    {
        // The expected layer count follows the same rule that AllocateBufferForTarget stores: 1
        // when the target has no canvas, otherwise the first canvas's layer count.
        return *(void**)self != null && (GetBufferWidth(self) != GetRenderTargetDescaledWidth(renderTarget) || GetBufferHeight(self) != GetRenderTargetDescaledHeight(renderTarget) || GetBufferCanvasCount(self) != GetRenderTargetCanvasCount(renderTarget)
            || GetBufferLayerCount(self, 0) != (GetRenderTargetCanvasCount(renderTarget) == 0 ? 1 : GetRenderTargetLayerCount(renderTarget, 0)) || IsBufferHdr(self) != IsRenderTargetHdr(renderTarget));
    }

    internal static void AllocateBufferForTarget(RenderTargetBuffer* self, RenderTarget* renderTarget)
    {
        *(int*)((byte*)self + 8) = GetRenderTargetDescaledWidth(renderTarget);
        *(int*)((byte*)self + 12) = GetRenderTargetDescaledHeight(renderTarget);
        *(int*)((byte*)self + 16) = GetRenderTargetCanvasCount(renderTarget);
        *((byte*)self + 20) = (byte)(GetRenderTargetCanvasCount(renderTarget) == 0 ? 1 : GetRenderTargetLayerCount(renderTarget, 0));
        *((byte*)self + 21) = (byte)(IsRenderTargetHdr(renderTarget) ? 1 : 0);
        // The size is one layer's bytes times every layer of every canvas. A zero width, height or
        // canvas count gives 0 and leaves pixels null. A pixel block already present is not freed
        // here, so FreeBufferPixels must come first.
        ulong size = LayerBytes(self) * (ulong)(GetBufferCanvasCount(self) * GetBufferLayerCount(self, 0));
        *(void**)self = size == 0 ? null : @new(size);
    }

    internal static void CopyTargetPixelsToBuffer(RenderTargetBuffer* self, RenderTarget* renderTarget)
    {
        // The buffer must have the target's current shape, as AllocateBufferForTarget gives it;
        // each layer is copied whole, with LayerBytes as both the length and the limit.
        for (int canvas = 0; canvas < GetBufferCanvasCount(self); canvas++)
        {
            for (int layer = 0; layer < GetBufferLayerCount(self, canvas); layer++)
            {
                Buffer.MemoryCopy(GetRenderTargetLayerData(renderTarget, canvas, layer), GetBufferLayerData(self, canvas, layer), LayerBytes(self), LayerBytes(self));
            }
        }
    }
    #endregion Render target buffer

    #region Renderer
    internal static Daldarix.cpp.WrappedDelegates* ConstructWrappedDelegates(Daldarix.cpp.WrappedDelegates* self, Daldarix.Raytrace.Iray.Renderer renderer)
    {
        // WrappedDelegates: its IProgress_callback table 0, a weak GCHandle to the renderer 8.
        if (progressCallbackTable == null)
        {
            progressCallbackTable = (void**)@new(40uL);
            progressCallbackTable[0] = (delegate*<UncountedCallbackObject*, uint>)&RetainUncounted;
            progressCallbackTable[1] = (delegate*<UncountedCallbackObject*, uint>)&ReleaseUncounted;
            progressCallbackTable[2] = (delegate*<IInterface*, InterfaceId*, IInterface*>)&ProgressCallbackGetInterfaceConst;
            progressCallbackTable[3] = (delegate*<IInterface*, InterfaceId*, IInterface*>)&ProgressCallbackGetInterface;
            progressCallbackTable[4] = (delegate*<Daldarix.cpp.WrappedDelegates*, double, sbyte*, void>)&WrappedProgress;
        }
        *(void***)self = progressCallbackTable;
        *(IntPtr*)((byte*)self + 8) = GCHandle.ToIntPtr(GCHandle.Alloc(renderer, GCHandleType.Weak));
        // The handle is weak, so this native callback does not keep the renderer alive;
        // FreeWrappedDelegatesHandle must free it once.
        return self;
    }

    internal static void WrappedProgress(Daldarix.cpp.WrappedDelegates* self, double value, sbyte* area)
    {
        // After the renderer is collected, the weak handle's Target is null and the progress value
        // is dropped; the area string is never read.
        var renderer = (Daldarix.Raytrace.Iray.Renderer)GCHandle.FromIntPtr(*(IntPtr*)((byte*)self + 8)).Target;
        renderer?.ProgressCallback(Daldarix.Common.Base.Renderer.RenderProgressEventArgs.ProgressEnum.Progress, value);
    }

    internal static void FreeWrappedDelegatesHandle(Daldarix.cpp.WrappedDelegates* self)
    {
        GCHandle.FromIntPtr(*(IntPtr*)((byte*)self + 8)).Free();
    }

    internal static IInterface* ProgressCallbackGetInterface(IInterface* self, InterfaceId* interface_id)
    {
        return AnswerInterface(self, interface_id, IProgress_callback.IID);
    }

    internal static IInterface* ProgressCallbackGetInterfaceConst(IInterface* self, InterfaceId* interface_id)
    {
        return ProgressCallbackGetInterface(self, interface_id);
    }

    internal static RendererExternal* ConstructRendererExternal(RendererExternal* self, sbyte* rootGroup, sbyte* cameraInstance, sbyte* options, sbyte* rendererName, Daldarix.cpp.WrappedDelegates* progress)
    {
        // RendererExternal: the scene 0, its render context 8, the progress callback 16, the
        // creating thread 24.
        ITransaction* transaction = IScope.create_transaction(Api.m_scope);
        IScene* scene = (IScene*)ITransaction.create(transaction, Literal("Scene\0"u8));
        IScene.set_rootgroup(scene, rootGroup);
        IScene.set_camera_instance(scene, cameraInstance);
        IScene.set_options(scene, options);
        InitSceneHandle((SceneHandle*)self, scene);
        InitRenderContextHandle((RenderContextHandle*)((byte*)self + 8), IScene.create_render_context(scene, transaction, rendererName));
        *(Daldarix.cpp.WrappedDelegates**)((byte*)self + 16) = progress;
        *(int*)((byte*)self + 24) = Environment.CurrentManagedThreadId;
        ITransaction.commit(transaction);
        IInterface.release((IInterface*)transaction);
        return self;
    }

    internal static void DestroyRendererExternal(RendererExternal* self)
    {
        // The render context is released before the scene it came from, and then the 32-byte block
        // is freed; the progress callback pointer is not released here.
        IInterface.release((IInterface*)GetRenderContext((RenderContextHandle*)((byte*)self + 8)));
        IInterface.release((IInterface*)GetScene((SceneHandle*)self));
        delete(self, 32uL);
    }

    /// <summary>
    /// Renders the scene into the target in a transaction of its own; -2 on another thread than
    /// the one that created the renderer.
    /// </summary>
    internal static int RenderToTarget(RendererExternal* self, RenderTarget* target, [MarshalAs(UnmanagedType.U1)] bool invalidate)
    {
        // -2 comes only from this thread check; any other result is whatever
        // IRender_context.render returned.
        if (*(int*)((byte*)self + 24) != Environment.CurrentManagedThreadId)
        {
            return -2;
        }
        // Each render runs in a fresh transaction, which is committed whatever the render
        // returned.
        ITransaction* transaction = IScope.create_transaction(Api.m_scope);
        // The inner Render_target's table is laid out as IRender_target's, so it is passed as one.
        int result = IRender_context.render(GetRenderContext((RenderContextHandle*)((byte*)self + 8)), transaction, (IRender_target*)TargetOf(target), *(IProgress_callback**)((byte*)self + 16));
        ITransaction.commit(transaction);
        IInterface.release((IInterface*)transaction);
        return result;
    }

    internal static void CancelRendering(RendererExternal* self, [MarshalAs(UnmanagedType.U1)] bool quickStop)
    {
        // quickStop becomes cancel level 1, otherwise 0.
        IRender_context.cancel_render(GetRenderContext((RenderContextHandle*)((byte*)self + 8)), quickStop ? 1 : 0);
    }
    #endregion Renderer
}
