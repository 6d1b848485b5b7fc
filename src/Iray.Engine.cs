/*
 * Helpers that work on native engine objects at the level of raw pointers. Most methods treat a
 * handle as one 8-byte slot, and read, overwrite, test, clear or swap the interface pointer kept
 * there; none of them changes a reference count. A second group manages contiguous arrays of
 * 48-byte canvas records: AllocateCanvases and CanvasByteSize size blocks under one shared count
 * ceiling, the copy helpers build records in raw memory, and the destroy helpers tear records down
 * before or apart from freeing memory. Iterators over those arrays and over the node-based Set40
 * tree are plain addresses: canvas iterators step 48 bytes, and tree iterators find their value 32
 * bytes into the node. AddCameraToTransaction is the only step that talks to a transaction; it
 * edits or creates a camera and releases its own reference at the end.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Writes ptr into the handle's 8-byte slot and returns the same handle so calls can chain. The
    /// pointer is taken as is: ptr is not retained, and whatever the slot held before is not
    /// released.
    /// </summary>
    internal static unsafe mi.Core.TileHandleAlt* SetTileHandle(mi.Core.TileHandleAlt* self, mi.neuraylib.ITile* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// The iterator holds only the element address, which is what IsEqualIterator compares and
    /// AdvanceIterator48 moves. The container argument does not become part of the iterator's
    /// state.
    /// </summary>
    internal static unsafe Native.CanvasInfoIterator* InitCanvasIterator(Native.CanvasInfoIterator* self, Render_target.Canvas_info* canvas, Native._Container_base0* container) {
        *(long*)self = (long)canvas;
        return self;
    }

    /// <summary>
    /// Returns true when the slot holds a non-zero pointer, that is when the handle is set. An
    /// empty handle gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullCanvasParametersHandle(mi.Core.CanvasParametersHandle* self) {
        return *(long*)self != 0L;
    }

    /// <summary>
    /// Two canvas iterators are equal only when they hold the same element address. A loop from
    /// begin to end stops only when the end address is hit exactly, so end must lie a whole number
    /// of 48-byte steps past begin.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualIterator(Native.CanvasInfoConstIterator* self, Native.CanvasInfoConstIterator* _Right) {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Steps one 48-byte canvas record forward. Example: an iterator at address 1000 moves to 1048
    /// after one call and to 1096 after two.
    /// </summary>
    internal static unsafe Native.CanvasInfoConstIterator* AdvanceIterator48(Native.CanvasInfoConstIterator* self) {
        *(long*)self += 48L;
        return self;
    }

    /// <summary>
    /// Reads the element address back out of the iterator. No range check is made, so the caller
    /// must not dereference the result at the end position.
    /// </summary>
    internal static unsafe Render_target.Canvas_info* GetIteratorCanvas(Native.CanvasInfoConstIterator* self) {
        return *(Render_target.Canvas_info**)self;
    }

    /// <summary>
    /// Same write as InitCanvasIterator: only _Parg is kept, and _Pvector does not enter the
    /// iterator.
    /// </summary>
    internal static unsafe Native.CanvasInfoConstIterator* SetIteratorCanvas(Native.CanvasInfoConstIterator* self, Render_target.Canvas_info* _Parg, Native._Container_base0* _Pvector) {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Reinterprets the vector as its allocator. This holds only because the allocator view starts
    /// at the vector's own address, and the copy helpers below cast self in the same way.
    /// </summary>
    internal static unsafe Native.CanvasInfoAllocator* ToCanvasInfoAllocator(Native.CanvasInfoVector* self) {
        return (Native.CanvasInfoAllocator*)self;
    }

    internal static unsafe void NoOpRangeFill(Native.CanvasInfoVector* self, Render_target.Canvas_info* _First, Render_target.Canvas_info* _Last) {}

    /// <summary>
    /// Exchanges the two Canvas pointers through a temporary. Neither object is retained, released
    /// or moved, so after the call each handle owns what the other owned before.
    /// </summary>
    internal static unsafe void SwapCanvasImplHandles(mi.Core.CanvasImplHandle* self, mi.Core.CanvasImplHandle* other) {
        Canvas* temp = *(Canvas**)self;
        *(Canvas**)self = *(Canvas**)other;
        *(Canvas**)other = temp;
    }

    internal static unsafe void SwapCanvasParametersHandles(mi.Core.CanvasParametersHandleAlt* self, mi.Core.CanvasParametersHandleAlt* other) {
        // Pointer-only exchange, as in SwapCanvasImplHandles.
        mi.neuraylib.ICanvas_parameters* temp = *(mi.neuraylib.ICanvas_parameters**)self;
        *(mi.neuraylib.ICanvas_parameters**)self = *(mi.neuraylib.ICanvas_parameters**)other;
        *(mi.neuraylib.ICanvas_parameters**)other = temp;
    }

    internal static unsafe void NoOpIteratorAssign(Native.CanvasInfoConstIterator* self, Native.CanvasInfoConstIterator* _Right) {}

    /// <summary>
    /// Same reinterpretation as ToCanvasInfoAllocator, here from the allocator-and-data pair, which
    /// must also begin with the allocator view.
    /// </summary>
    internal static unsafe Native.CanvasInfoAllocator* ToCanvasInfoAllocatorFromPair(Native.CanvasInfoAllocatorPair* self) {
        return (Native.CanvasInfoAllocator*)self;
    }

    internal static unsafe Native.VbHandle* ReturnVbPointer(Native.VbHandle* _Val) {
        return _Val;
    }

    internal static unsafe Render_target.Canvas_info* ReturnCanvasPointer(Render_target.Canvas_info* _Ptr) {
        return _Ptr;
    }

    /// <summary>
    /// Runs the record's cleanup through DestroyCanvasInfo without releasing its memory. The block itself is
    /// freed separately.
    /// </summary>
    internal static unsafe void DestroyCanvasAt(Native.CanvasInfoAllocator* allocator, Render_target.Canvas_info* _Ptr) {
        DestroyCanvasInfo(_Ptr);
    }

    internal static unsafe Render_target.Canvas_info* ReturnCanvasArg(Render_target.Canvas_info* _Arg) {
        return _Arg;
    }

    internal static unsafe Render_target.Canvas_info* ReturnCanvasArgAlt(Render_target.Canvas_info* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Handles the records from _Ptr up to last through DestroyCanvasInfoRange. The allocator argument is not used.
    /// </summary>
    internal static unsafe void DestroyCanvasRange(Native.CanvasInfoAllocator* allocator, Render_target.Canvas_info* _Ptr, Render_target.Canvas_info* last) {
        DestroyCanvasInfoRange(_Ptr, last);
    }

    /// <summary>
    /// Runs DestroyCanvasInfo on the record, then frees its memory only when bit 0 of flags is set.
    /// Example: flags 1 or 3 destroy and free, while flags 0 or 2 only destroy and leave the memory
    /// with its owner.
    /// </summary>
    internal static unsafe void* FreeCanvasBlock(Render_target.Canvas_info* canvas, uint flags) {
        DestroyCanvasInfo(canvas);
        if ((flags & 1U) != 0U) {
            // Frees exactly one 48-byte record, the same size a one-record AllocateCanvases
            // request hands to new, so this path matches a single-record allocation.
            delete(canvas, 48UL);
        }
        // The same address is returned whether or not its memory was freed, so a caller passing
        // bit 0 must not use the result as a live record.
        return canvas;
    }

    /// <summary>
    /// Fills uninitialized memory at _Dest with records moved from _First up to _Last through
    /// MoveConstructCanvasInfos, using the vector as the allocator. Unlike
    /// UninitCopyCanvasRangeResult, it does not return where the written range ends.
    /// </summary>
    internal static unsafe void UninitCopyCanvasRange(Native.CanvasInfoVector* self, Render_target.Canvas_info* _First, Render_target.Canvas_info* _Last, Render_target.Canvas_info* _Dest) {
        MoveConstructCanvasInfos(_First, _Last, _Dest, (Native.CanvasInfoAllocator*)self);
    }

    /// <summary>
    /// Same copy as UninitCopyCanvasRange but through CopyConstructCanvasInfos, returning the end of the written
    /// destination range.
    /// </summary>
    internal static unsafe Render_target.Canvas_info* UninitCopyCanvasRangeResult(Native.CanvasInfoVector* self, Render_target.Canvas_info* _First, Render_target.Canvas_info* _Last, Render_target.Canvas_info* _Dest) {
        return CopyConstructCanvasInfos(_First, _Last, _Dest, (Native.CanvasInfoAllocator*)self);
    }

    /// <summary>
    /// Returns the count ceiling that AllocateCanvases and CanvasByteSize check against, the
    /// largest count whose 48-byte total still fits in 64 bits. The vector itself is not read.
    /// </summary>
    internal static unsafe ulong MaxCanvasCount(Native.CanvasInfoVector* self) {
        return 384307168202282325UL;
    }

    /// <summary>
    /// Returns a block sized for _Count records, or null for a count of zero, and throws through
    /// _Throw_bad_array_new_length above the ceiling. Example: 10 records need 480 bytes and go
    /// through new; 100 records need 4800 bytes and go through AllocateLargeBlock.
    /// </summary>
    internal static unsafe Render_target.Canvas_info* AllocateCanvases(Native.CanvasInfoAllocator* self, ulong _Count) {
        // This guard runs before the multiply, so byteCount below cannot wrap: 384307168202282325 * 48 =
        // 18446744073709551600, which still fits in an unsigned 64-bit value.
        if (_Count > 384307168202282325UL) {
            _Throw_bad_array_new_length();
        }
        ulong byteCount = _Count * 48UL;
        void* result;
        // Blocks of 4096 bytes or more go through AllocateLargeBlock and smaller ones through new. Memory from
        // each path has to be released through the matching routine.
        if (byteCount >= 4096UL) {
            result = AllocateLargeBlock(byteCount);
        } else if (byteCount != 0UL) {
            result = @new(byteCount);
        } else {
            // Zero records allocate nothing, so a caller that later releases this result must
            // allow for null.
            result = null;
        }
        return (Render_target.Canvas_info*)result;
    }

    internal static unsafe Native.CanvasInfoAllocator* ReturnCanvasInfoAllocator(Native.CanvasInfoAllocator* self) {
        return self;
    }

    /// <summary>
    /// Returns the Canvas pointer held by the impl handle; the handle keeps ownership and nothing
    /// is retained.
    /// </summary>
    internal static unsafe Canvas* GetCanvasFromImplHandle(mi.Core.CanvasImplHandle* self) {
        return *(Canvas**)self;
    }

    internal static unsafe Native.CanvasInfoAllocator* ToCanvasInfoAllocatorAlt(Native.CanvasInfoVector* self) {
        return (Native.CanvasInfoAllocator*)self;
    }

    /// <summary>
    /// Same move-construction as UninitCopyCanvasRange; the tag argument does not affect which
    /// helper runs.
    /// </summary>
    internal static unsafe void UninitCopyCanvasRangeAlloc(Native.CanvasInfoVector* self, Render_target.Canvas_info* _First, Render_target.Canvas_info* _Last, Render_target.Canvas_info* _Dest, Native.CxAllocTag tag) {
        MoveConstructCanvasInfos(_First, _Last, _Dest, (Native.CanvasInfoAllocator*)self);
    }

    /// <summary>
    /// Same ceiling as MaxCanvasCount, reached from the allocator view instead of the vector.
    /// </summary>
    internal static unsafe ulong MaxCanvasCountFromAllocator(Native.CanvasInfoAllocator* range) {
        return 384307168202282325UL;
    }

    /// <summary>
    /// Returns true when the impl handle holds a non-zero Canvas pointer, and false when it is
    /// empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullCanvasImplHandle(mi.Core.CanvasImplHandle* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe Native.CanvasInfoAllocator* ToCanvasInfoAllocatorFromPairAlt(Native.CanvasInfoAllocatorPair* self) {
        return (Native.CanvasInfoAllocator*)self;
    }

    /// <summary>
    /// _It points at a slot that holds a canvas address, one level of indirection above the
    /// iterator value itself; the address stored there is returned.
    /// </summary>
    internal static unsafe Render_target.Canvas_info* GetCanvasAtIterator(Render_target.Canvas_info** _It) {
        return *_It;
    }

    /// <summary>
    /// Computes the byte size for _Count records under the same ceiling as AllocateCanvases.
    /// Example: 3 records give 144 bytes. A count above the ceiling throws before the multiply, so
    /// the product cannot wrap.
    /// </summary>
    internal static ulong CanvasByteSize(ulong _Count) {
        if (_Count > 384307168202282325UL) {
            _Throw_bad_array_new_length();
        }
        return _Count * 48UL;
    }

    internal static unsafe Render_target.Canvas_info* ReturnCanvasArgPtr(Render_target.Canvas_info* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Same range shape as DestroyCanvasRange but goes through DestroyCanvasInfoRangeAlt.
    /// </summary>
    internal static unsafe void DestroyCanvasRangeAlt(Native.CanvasInfoAllocator* allocator, Render_target.Canvas_info* _Ptr, Render_target.Canvas_info* last) {
        DestroyCanvasInfoRangeAlt(_Ptr, last);
    }

    /// <summary>
    /// Placement form of new: returns _Where unchanged, so the object is built in memory the caller
    /// already owns. size and the placement tag do not change the result.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong size, void* _Where, ae.__clr_placement_new_t placement) {
        return _Where;
    }

    /// <summary>
    /// Destroys the exception_ptr in place through the runtime helper, which drops its hold on the
    /// stored exception. The storage of self stays with the caller.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(Native.exception_ptr* self) {
        __ExceptionPtrDestroy(self);
    }

    /// <summary>
    /// Assigns _Rhs into self through the runtime copy helper and returns self, giving the usual
    /// assignment result for chaining.
    /// </summary>
    [SpecialName]
    internal static unsafe Native.exception_ptr* AssignExceptionPtr(Native.exception_ptr* self, Native.exception_ptr* _Rhs) {
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Copies the parent container's first pointer field into the iterator. With no parent it
    /// writes zero, so an iterator made without a container starts with a zero field.
    /// </summary>
    internal static unsafe void SetIteratorParent(Native._Iterator_base12* self, Native._Container_base12* _Parent) {
        if (_Parent != null) {
            *(long*)self = *(long*)_Parent;
            return;
        }
        *(long*)self = 0L;
    }

    /// <summary>
    /// Releases memory through DeleteArray without consulting the allocator object. The block must
    /// therefore come from the matching array allocation.
    /// </summary>
    internal static unsafe void DeallocateBlock(mi.Core.Default_allocator* self, void* memory) {
        DeleteArray(memory);
    }

    /// <summary>
    /// Sets the tag's leading 32-bit value to zero and returns the same tag for chaining.
    /// </summary>
    internal static unsafe mi.neuraylib.Tag* ResetTag(mi.neuraylib.Tag* self) {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Forwards to LoggerGetInterfaceConst with the block treated as an engine interface. The block must begin with an
    /// interface layout for this cast to hold.
    /// </summary>
    internal static unsafe mi.Core.IInterface* QueryLoggerInterfaceConst(mi.Core.UncountedCallbackObject* self, mi.Core.InterfaceId* interface_id) {
        return LoggerGetInterfaceConst((mi.Core.IInterface*)self, interface_id);
    }

    /// <summary>
    /// Same query as QueryLoggerInterfaceConst but through LoggerGetInterface. The two are not interchangeable unless LoggerGetInterface
    /// and LoggerGetInterfaceConst behave alike.
    /// </summary>
    internal static unsafe mi.Core.IInterface* QueryLoggerInterface(mi.Core.UncountedCallbackObject* self, mi.Core.InterfaceId* interface_id) {
        return LoggerGetInterface((mi.Core.IInterface*)self, interface_id);
    }

    /// <summary>
    /// Reports a count of 1 and changes no state. Because ReleaseUncounted also returns a fixed 1,
    /// reference counting never frees objects of this kind, and their lifetime has to be handled
    /// outside these calls.
    /// </summary>
    internal static unsafe uint RetainUncounted(mi.Core.UncountedCallbackObject* self) {
        return 1U;
    }

    /// <summary>
    /// Returns 1 and destroys nothing, so releasing such an object any number of times leaves it in
    /// place.
    /// </summary>
    internal static unsafe uint ReleaseUncounted(mi.Core.UncountedCallbackObject* self) {
        return 1U;
    }

    /// <summary>
    /// Converts seconds to whole milliseconds for Sleep and drops any fraction. Example: 1.5 gives
    /// 1500 ms, and 0.0004 gives 0 ms.
    /// </summary>
    internal static void sleep_seconds(float seconds) {
        Sleep((uint)(seconds * 1000.0));
    }

    /// <summary>
    /// Maps a zero status to 1 and every other value to 0. Example: 0 gives 1, while 5 or -1 give
    /// 0.
    /// </summary>
    internal static int CheckFn(int result) {
        return result == 0 ? 1 : 0;
    }

    internal static unsafe void RegisterExitHandler() {
        // Registers ReleaseHardwareInstances to run when the managed module exits, so whatever ReleaseHardwareInstances cleans up survives
        // until shutdown. Calling this more than once registers it again.
        _atexit_m(&ReleaseHardwareInstances);
    }

    /// <summary>
    /// Tears down the tree by handing the same address to EraseSet40Tree as both the tree value and
    /// the node allocator, so both views must start at the set's address.
    /// </summary>
    internal static unsafe void DestroySet40(Native.Set40* self) {
        EraseSet40Tree((Native.Set40TreeVal*)self, (Native.Set40NodeAllocator*)self);
    }

    internal static unsafe void AddMaterialToTransaction(TransactionApi* self, sbyte* materialName, Material* material, AttributeSet* attributeSet) {}

    internal static unsafe void UpdateMaterialInTransaction(TransactionApi* self, sbyte* materialName, Material* material, AttributeSet* attributeSet) {}

    /// <summary>
    /// Sets the camera's resolution to width by height and its aspect, creating the camera when
    /// it is missing.
    /// </summary>
    internal static unsafe void AddCameraToTransaction(TransactionApi* self, sbyte* cameraName, int width, int height) {
        // Gets the transaction behind self. The camera is first opened for editing, which yields
        // null when no element is stored under cameraName.
        mi.neuraylib.ITransaction* transaction = TransactionOf(self);
        mi.neuraylib.ICamera* camera = (mi.neuraylib.ICamera*)mi.neuraylib.ITransaction.edit(transaction, cameraName);
        // Whether the camera had to be created decides the store step below: only a newly created
        // camera is handed to store under cameraName.
        bool created = camera == null;
        if (created) {
            // The type name is passed as a zero-terminated byte string because the native create
            // call reads it as a C string.
            fixed (byte* type = "Camera\0"u8) {
                camera = (mi.neuraylib.ICamera*)mi.neuraylib.ITransaction.create(transaction, (sbyte*)type);
            }
        }
        // Width and height are cast to unsigned, so a negative int becomes a huge resolution.
        // Example: -1 becomes 4294967295, so callers must pass non-negative sizes.
        mi.neuraylib.ICamera.set_resolution_x(camera, (uint)width);
        mi.neuraylib.ICamera.set_resolution_y(camera, (uint)height);
        // The aspect is width divided by height in double precision. Example: 1920 by 1080 gives
        // about 1.778. A height of zero gives infinity, or NaN when width is also zero, and no
        // exception is raised.
        mi.neuraylib.ICamera.set_aspect(camera, (double)width / height);
        if (created) {
            mi.neuraylib.ITransaction.store(transaction, (mi.Core.IInterface*)camera, cameraName);
        }
        // Drops this method's reference in both the edit path and the create path, after the store
        // when there is one, so no camera reference leaves this method.
        mi.Core.IInterface.release((mi.Core.IInterface*)camera);
    }

    /// <summary>
    /// Each handle getter below reads the handle's 8-byte slot as the interface pointer, and each
    /// Alt variant does the same read. None of them retains the result, so the caller borrows what
    /// the handle still holds.
    /// </summary>
    internal static unsafe mi.neuraylib.IScene* GetSceneHandle(mi.Core.SceneHandle* self) {
        return (mi.neuraylib.IScene*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IGroup* GetGroupHandle(mi.Core.GroupHandle* self) {
        return (mi.neuraylib.IGroup*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IGroup* GetGroupHandleAlt(mi.Core.GroupHandle* self) {
        return (mi.neuraylib.IGroup*)*(long*)self;
    }

    /// <summary>
    /// Each handle setter overwrites the slot and returns the handle. The old pointer is not
    /// released and the new one is not retained, so keeping reference counts right stays with the
    /// caller.
    /// </summary>
    internal static unsafe mi.Core.GroupHandle* SetGroupHandle(mi.Core.GroupHandle* self, mi.neuraylib.IGroup* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.ILight* GetLightHandle(mi.Core.LightHandle* self) {
        return (mi.neuraylib.ILight*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.ILight* GetLightHandleAlt(mi.Core.LightHandle* self) {
        return (mi.neuraylib.ILight*)*(long*)self;
    }

    internal static unsafe mi.Core.LightHandle* SetLightHandle(mi.Core.LightHandle* self, mi.neuraylib.ILight* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Returns the attribute vector pointer stored in the handle, or null when the slot is empty.
    /// </summary>
    internal static unsafe mi.neuraylib.IAttribute_vector* GetAttributeVectorHandle(mi.Core.AttributeVectorHandle* self) {
        return (mi.neuraylib.IAttribute_vector*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IAttribute_vector* GetAttributeVectorHandleAlt(mi.Core.AttributeVectorHandle* self) {
        return (mi.neuraylib.IAttribute_vector*)*(long*)self;
    }

    internal static unsafe mi.Core.AttributeVectorHandle* SetAttributeVectorHandle(mi.Core.AttributeVectorHandle* self, mi.neuraylib.IAttribute_vector* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Returns the stored triangle connectivity pointer; the handle keeps its reference.
    /// </summary>
    internal static unsafe mi.neuraylib.ITriangle_connectivity* GetTriangleConnectivityHandle(mi.Core.TriangleConnectivityHandle* self) {
        return (mi.neuraylib.ITriangle_connectivity*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.ITriangle_connectivity* GetTriangleConnectivityHandleAlt(mi.Core.TriangleConnectivityHandle* self) {
        return (mi.neuraylib.ITriangle_connectivity*)*(long*)self;
    }

    internal static unsafe mi.Core.TriangleConnectivityHandle* SetTriangleConnectivityHandle(mi.Core.TriangleConnectivityHandle* self, mi.neuraylib.ITriangle_connectivity* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.ISint8* GetSint8Handle(mi.Core.Sint8Handle* self) {
        return (mi.ISint8*)*(long*)self;
    }

    internal static unsafe mi.Core.Sint8Handle* SetSint8Handle(mi.Core.Sint8Handle* self, mi.ISint8* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Returns the stored triangle mesh pointer without adding a reference.
    /// </summary>
    internal static unsafe mi.neuraylib.ITriangle_mesh* GetTriangleMeshHandle(mi.Core.TriangleMeshHandle* self) {
        return (mi.neuraylib.ITriangle_mesh*)*(long*)self;
    }

    internal static unsafe mi.Core.TriangleMeshHandle* SetTriangleMeshHandle(mi.Core.TriangleMeshHandle* self, mi.neuraylib.ITriangle_mesh* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IProjector* GetProjectorHandle(mi.Core.ProjectorHandle* self) {
        return (mi.neuraylib.IProjector*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IProjector* GetProjectorHandleAlt(mi.Core.ProjectorHandle* self) {
        return (mi.neuraylib.IProjector*)*(long*)self;
    }

    /// <summary>
    /// Each Has method tests the slot for a non-zero pointer. A true result shows only that a
    /// pointer is stored, not that the object behind it is still alive.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasProjector(mi.Core.ProjectorHandle* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.Core.ProjectorHandle* SetProjectorHandle(mi.Core.ProjectorHandle* self, mi.neuraylib.IProjector* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IImage_api* GetImageApiHandle(mi.Core.ImageApiHandle* self) {
        return (mi.neuraylib.IImage_api*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IImage_api* GetImageApiHandleAlt(mi.Core.ImageApiHandle* self) {
        return (mi.neuraylib.IImage_api*)*(long*)self;
    }

    internal static unsafe mi.Core.ImageApiHandle* SetImageApiHandle(mi.Core.ImageApiHandle* self, mi.neuraylib.IImage_api* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IMdl_distiller_api* GetDistillerApiHandle(mi.Core.DistillerApiHandle* self) {
        return (mi.neuraylib.IMdl_distiller_api*)*(long*)self;
    }

    internal static unsafe mi.Core.DistillerApiHandle* SetDistillerApiHandle(mi.Core.DistillerApiHandle* self, mi.neuraylib.IMdl_distiller_api* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Computes the address of element _Pos from the vector's data pointer, at 8 bytes per string
    /// pointer. Example: _Pos 3 lands 24 bytes past the start. The size is not consulted, so _Pos
    /// must be below the element count.
    /// </summary>
    internal static unsafe sbyte** GetStringSlot(Native.CStringVector* self, ulong _Pos) {
        return (sbyte**)(*(long*)self + (long)(_Pos * 8UL));
    }

    /// <summary>
    /// Appends the pointer held at _Val to the end of the vector through PushBackStringPointer.
    /// </summary>
    internal static unsafe void AppendStringSlot(Native.CStringVector* self, sbyte** _Val) {
        PushBackStringPointer(self, _Val);
    }

    /// <summary>
    /// Releases the vector's storage through FreeStringPointerVector.
    /// </summary>
    internal static unsafe void ClearStringSlots(Native.CStringVector* self) {
        FreeStringPointerVector(self);
    }

    internal static unsafe mi.neuraylib.IValue_factory* GetValueFactoryHandle(mi.Core.ValueFactoryHandle* self) {
        return (mi.neuraylib.IValue_factory*)*(long*)self;
    }

    internal static unsafe mi.Core.ValueFactoryHandle* SetValueFactoryHandle(mi.Core.ValueFactoryHandle* self, mi.neuraylib.IValue_factory* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IExpression_factory* GetExpressionFactoryHandle(mi.Core.ExpressionFactoryHandle* self) {
        return (mi.neuraylib.IExpression_factory*)*(long*)self;
    }

    internal static unsafe mi.Core.ExpressionFactoryHandle* SetExpressionFactoryHandle(mi.Core.ExpressionFactoryHandle* self, mi.neuraylib.IExpression_factory* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Stores p without retaining it and returns the handle, in the same way as the other setters.
    /// </summary>
    internal static unsafe RefHandle* SetRefHandle(RefHandle* self, mi.IRef* p) {
        *(long*)self = (long)p;
        return self;
    }

    internal static unsafe mi.ICompound* GetCompoundHandle(mi.Core.CompoundHandle* self) {
        return (mi.ICompound*)*(long*)self;
    }

    internal static unsafe mi.Core.CompoundHandle* SetCompoundHandle(mi.Core.CompoundHandle* self, mi.ICompound* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Keeps the matrix interface pointer in the slot as is; no reference is added.
    /// </summary>
    internal static unsafe mi.Core.Float32_4_4Handle* SetFloat32Matrix4Handle(mi.Core.Float32_4_4Handle* self, mi.IFloat32_4_4* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Returns the stored two-component float interface, or null when the handle is empty.
    /// </summary>
    internal static unsafe mi.IFloat32_2* GetFloat32_2Handle(mi.Core.Float32_2Handle* self) {
        return (mi.IFloat32_2*)*(long*)self;
    }

    internal static unsafe mi.Core.Float32_2Handle* SetFloat32_2Handle(mi.Core.Float32_2Handle* self, mi.IFloat32_2* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IAttribute_set* GetAttributeSetHandle(mi.Core.AttributeSetHandle* self) {
        return (mi.neuraylib.IAttribute_set*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IAttribute_set* GetAttributeSetHandleAlt(mi.Core.AttributeSetHandle* self) {
        return (mi.neuraylib.IAttribute_set*)*(long*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasAttributeSet(mi.Core.AttributeSetHandle* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.Core.AttributeSetHandle* SetAttributeSetHandle(mi.Core.AttributeSetHandle* self, mi.neuraylib.IAttribute_set* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IDecal* GetDecalHandle(mi.Core.DecalHandle* self) {
        return (mi.neuraylib.IDecal*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IDecal* GetDecalHandleAlt(mi.Core.DecalHandle* self) {
        return (mi.neuraylib.IDecal*)*(long*)self;
    }

    internal static unsafe mi.Core.DecalHandle* SetDecalHandle(mi.Core.DecalHandle* self, mi.neuraylib.IDecal* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.IStructure* GetStructureHandle(mi.Core.StructureHandle* self) {
        return (mi.IStructure*)*(long*)self;
    }

    internal static unsafe mi.IStructure* GetStructureHandleAlt(mi.Core.StructureHandle* self) {
        return (mi.IStructure*)*(long*)self;
    }

    internal static unsafe mi.Core.StructureHandle* SetStructureHandle(mi.Core.StructureHandle* self, mi.IStructure* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Empties the slot by writing zero, without releasing what it held; a later read of this
    /// handle gives null.
    /// </summary>
    internal static unsafe mi.Core.StructureHandle* ClearStructureHandle(mi.Core.StructureHandle* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe mi.IDynamic_array* GetDynamicArrayHandle(mi.Core.DynamicArrayHandle* self) {
        return (mi.IDynamic_array*)*(long*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasDynamicArray(mi.Core.DynamicArrayHandle* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.Core.DynamicArrayHandle* SetDynamicArrayHandle(mi.Core.DynamicArrayHandle* self, mi.IDynamic_array* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IOptions* GetOptionsHandle(mi.Core.OptionsHandle* self) {
        return (mi.neuraylib.IOptions*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IOptions* GetOptionsHandleAlt(mi.Core.OptionsHandle* self) {
        return (mi.neuraylib.IOptions*)*(long*)self;
    }

    internal static unsafe mi.Core.OptionsHandle* SetOptionsHandle(mi.Core.OptionsHandle* self, mi.neuraylib.IOptions* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Returns true when the lightprofile handle holds a non-zero pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasLightprofile(LightprofileHandle* self) {
        return *(long*)self != 0L;
    }

    /// <summary>
    /// Stores p in the lightprofile handle with no retain or release, like the other setters.
    /// </summary>
    internal static unsafe LightprofileHandle* SetLightprofileHandle(LightprofileHandle* self, mi.neuraylib.ILightprofile* p) {
        *(long*)self = (long)p;
        return self;
    }

    internal static unsafe mi.neuraylib.ILightprofile* GetLightprofileHandle(mi.Core.LightprofileHandleAlt* self) {
        return (mi.neuraylib.ILightprofile*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.ILightprofile* GetLightprofileHandleAlt(mi.Core.LightprofileHandleAlt* self) {
        return (mi.neuraylib.ILightprofile*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IInstance* GetInstanceHandle(mi.Core.InstanceHandle* self) {
        return (mi.neuraylib.IInstance*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IInstance* GetInstanceHandleAlt(mi.Core.InstanceHandle* self) {
        return (mi.neuraylib.IInstance*)*(long*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasInstance(mi.Core.InstanceHandle* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.Core.InstanceHandle* SetInstanceHandle(mi.Core.InstanceHandle* self, mi.neuraylib.IInstance* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.ICamera* GetCameraHandle(mi.Core.CameraHandle* self) {
        return (mi.neuraylib.ICamera*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.ICamera* GetCameraHandleAlt(mi.Core.CameraHandle* self) {
        return (mi.neuraylib.ICamera*)*(long*)self;
    }

    internal static unsafe mi.Core.CameraHandle* SetCameraHandle(mi.Core.CameraHandle* self, mi.neuraylib.ICamera* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.ITexture* GetTextureHandle(mi.Core.TextureHandleAlt* self) {
        return (mi.neuraylib.ITexture*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.ITexture* GetTextureHandleAlt(mi.Core.TextureHandleAlt* self) {
        return (mi.neuraylib.ITexture*)*(long*)self;
    }

    internal static unsafe mi.Core.TextureHandleAlt* SetTextureHandle(mi.Core.TextureHandleAlt* self, mi.neuraylib.ITexture* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IImage* GetImageHandle(mi.Core.ImageHandleAlt* self) {
        return (mi.neuraylib.IImage*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IImage* GetImageHandleAlt(mi.Core.ImageHandleAlt* self) {
        return (mi.neuraylib.IImage*)*(long*)self;
    }

    internal static unsafe mi.Core.ImageHandleAlt* SetImageHandle(mi.Core.ImageHandleAlt* self, mi.neuraylib.IImage* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IExport_api* GetExportApiHandle(mi.Core.ExportApiHandle* self) {
        return (mi.neuraylib.IExport_api*)*(long*)self;
    }

    internal static unsafe mi.Core.ExportApiHandle* SetExportApiHandle(mi.Core.ExportApiHandle* self, mi.neuraylib.IExport_api* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IBaker* GetBakerHandle(mi.Core.BakerHandle* self) {
        return (mi.neuraylib.IBaker*)*(long*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBaker(mi.Core.BakerHandle* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.Core.BakerHandle* SetBakerHandle(mi.Core.BakerHandle* self, mi.neuraylib.IBaker* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe Native.Set40Iterator* AdvanceSet40Iterator(Native.Set40Iterator* self) {
        // Advances through the node-level helper, so this iterator type must share its leading
        // layout with the node type.
        IncrementSet40Iterator((Native.Set40UncheckedIterator*)self);
        return self;
    }

    /// <summary>
    /// The value lives 32 bytes past the node's start. Example: a node at address 1000 gives its
    /// value at 1032.
    /// </summary>
    internal static unsafe Native.Set40Value* GetSet40IteratorValue(Native.Set40Iterator* self) {
        return (Native.Set40Value*)(*(long*)self + 32L);
    }

    /// <summary>
    /// Unequal when the two iterators hold different node addresses; a loop over the tree ends when
    /// this becomes false at the end node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualSet40ConstIterator(Native.Set40ConstIterator* self, Native.Set40ConstIterator* _Right) {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe Native.Set40ConstIterator* AdvanceSet40ConstIterator(Native.Set40ConstIterator* self) {
        // Same step as AdvanceSet40Iterator, relying on the same layout.
        IncrementSet40Iterator((Native.Set40UncheckedIterator*)self);
        return self;
    }

    /// <summary>
    /// Same 32-byte offset into the current node as GetSet40IteratorValue, so both iterator kinds must
    /// share one node layout.
    /// </summary>
    internal static unsafe Native.Set40Value* GetSet40ConstIteratorValue(Native.Set40ConstIterator* self) {
        return (Native.Set40Value*)(*(long*)self + 32L);
    }

    /// <summary>
    /// Copies the tree's first 8-byte field into the iterator as the node address, so the tree must
    /// keep that node pointer at offset zero.
    /// </summary>
    internal static unsafe Native.Set40ConstIterator* InitSet40ConstIteratorFromTree(Native.Set40Tree* source, Native.Set40ConstIterator* target) {
        *(long*)target = *(long*)source;
        return target;
    }

    /// <summary>
    /// Copies only the node pointer, as in InitSet40ConstIteratorFromTree.
    /// </summary>
    internal static unsafe Native.Set40Iterator* InitSet40IteratorFromTree(Native.Set40Tree* source, Native.Set40Iterator* target) {
        *(long*)target = *(long*)source;
        return target;
    }

    /// <summary>
    /// Releases all nodes of the tree; after this call no iterator taken from the tree may be
    /// followed.
    /// </summary>
    internal static unsafe void DestroySet40Tree(Native.Set40Tree* self) {
        // Same teardown as DestroySet40, which relies on the same list-header-first layout.
        EraseSet40Tree((Native.Set40TreeVal*)self, (Native.Set40NodeAllocator*)self);
    }

    internal static unsafe mi.IFloat32* GetFloat32Handle(mi.Core.Float32HandleAlt* self) {
        return (mi.IFloat32*)*(long*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasTileHandle(mi.Core.TileHandleAlt* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.neuraylib.ICompiled_material* GetCompiledMaterialHandle(mi.Core.CompiledMaterialHandle* self) {
        return (mi.neuraylib.ICompiled_material*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.ICompiled_material* GetCompiledMaterialHandleAlt(mi.Core.CompiledMaterialHandle* self) {
        return (mi.neuraylib.ICompiled_material*)*(long*)self;
    }

    internal static unsafe mi.Core.CompiledMaterialHandle* SetCompiledMaterialHandle(mi.Core.CompiledMaterialHandle* self, mi.neuraylib.ICompiled_material* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.ICanvas* GetCanvasHandle(mi.Core.CanvasHandleAlt* self) {
        return (mi.neuraylib.ICanvas*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.ICanvas* GetCanvasHandleAlt(mi.Core.CanvasHandleAlt* self) {
        return (mi.neuraylib.ICanvas*)*(long*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCanvas(mi.Core.CanvasHandleAlt* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.Core.CanvasHandleAlt* SetCanvasHandle(mi.Core.CanvasHandleAlt* self, mi.neuraylib.ICanvas* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Empties the canvas slot without releasing it; HasCanvas then returns false.
    /// </summary>
    internal static unsafe mi.Core.CanvasHandleAlt* ClearCanvasHandle(mi.Core.CanvasHandleAlt* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe mi.neuraylib.IExpression_direct_call* GetDirectCallHandle(mi.Core.DirectCallExpressionHandle* self) {
        return (mi.neuraylib.IExpression_direct_call*)*(long*)self;
    }

    internal static unsafe mi.neuraylib.IExpression_direct_call* GetDirectCallHandleAlt(mi.Core.DirectCallExpressionHandle* self) {
        return (mi.neuraylib.IExpression_direct_call*)*(long*)self;
    }

    internal static unsafe mi.Core.DirectCallExpressionHandle* SetDirectCallHandle(mi.Core.DirectCallExpressionHandle* self, mi.neuraylib.IExpression_direct_call* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Writes zero into the direct-call slot without a release, so the caller must already have
    /// handled the old reference.
    /// </summary>
    internal static unsafe mi.Core.DirectCallExpressionHandle* ClearDirectCallHandle(mi.Core.DirectCallExpressionHandle* self) {
        *(long*)self = 0L;
        return self;
    }

    internal static unsafe mi.neuraylib.IExpression_temporary* GetTemporaryHandle(mi.Core.TemporaryExpressionHandle* self) {
        return (mi.neuraylib.IExpression_temporary*)*(long*)self;
    }

    internal static unsafe mi.Core.TemporaryExpressionHandle* SetTemporaryHandle(mi.Core.TemporaryExpressionHandle* self, mi.neuraylib.IExpression_temporary* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.neuraylib.IVersion* GetVersionHandle(mi.Core.VersionHandle* self) {
        return (mi.neuraylib.IVersion*)*(long*)self;
    }

    internal static unsafe mi.Core.VersionHandle* SetVersionHandle(mi.Core.VersionHandle* self, mi.neuraylib.IVersion* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.Core.FactoryHandle* SetFactoryHandle(mi.Core.FactoryHandle* self, mi.neuraylib.IFactory* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    internal static unsafe mi.IRef* GetRefHandle(mi.Core.IRefHandle* self) {
        return (mi.IRef*)*(long*)self;
    }

    /// <summary>
    /// Returns true when the first 8 bytes of the block are non-zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasXfHandle(mi.Core.NativeBlock8_26* self) {
        return *(long*)self != 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasMaterialDefinitionHandle(mi.Core.MaterialDefinitionHandle* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.neuraylib.IFunction_call* GetFunctionCallHandle(mi.Core.FunctionCallHandle* self) {
        return (mi.neuraylib.IFunction_call*)*(long*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasFunctionCall(mi.Core.FunctionCallHandle* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.neuraylib.IMaterial_instance* GetMaterialInstanceHandle(mi.Core.MaterialInstanceHandle* self) {
        return (mi.neuraylib.IMaterial_instance*)*(long*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasMaterialInstance(mi.Core.MaterialInstanceHandle* self) {
        return *(long*)self != 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasXuHandle(mi.Core.NativeBlock8_24* self) {
        return *(long*)self != 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasXvHandle(mi.Core.NativeBlock8_42* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.neuraylib.IExpression_list* GetExpressionListHandle(mi.Core.ExpressionListHandle* self) {
        return (mi.neuraylib.IExpression_list*)*(long*)self;
    }

    /// <summary>
    /// Only the node address becomes the iterator's state; list does not enter it.
    /// </summary>
    internal static unsafe Native.Set40ConstIterator* InitSet40ConstIteratorFromNode(Native.Set40ConstIterator* self, Native.Set40Node* node, Native.Set40TreeVal* list) {
        *(long*)self = (long)node;
        return self;
    }

    internal static unsafe Native.Set40Iterator* InitSet40IteratorFromNode(Native.Set40Iterator* self, Native.Set40Node* node, Native.Set40TreeVal* list) {
        *(long*)self = (long)node;
        return self;
    }

    internal static unsafe Native.Set40Value* ReturnSet40Value(Native.Set40Value* _Val) {
        return _Val;
    }

    internal static unsafe Native.Set40Value* ReturnSet40ValueAlt(Native.Set40Value* _Val) {
        return _Val;
    }

    /// <summary>
    /// Exchanges the projector pointers only; no reference count changes and neither object moves.
    /// </summary>
    internal static unsafe void SwapProjectorHandles(mi.Core.ProjectorHandle* self, mi.Core.ProjectorHandle* other) {
        mi.neuraylib.IProjector* temp = *(mi.neuraylib.IProjector**)self;
        *(mi.neuraylib.IProjector**)self = *(mi.neuraylib.IProjector**)other;
        *(mi.neuraylib.IProjector**)other = temp;
    }

    internal static unsafe Native.CStringVectorAllocator* ToCStringVectorAllocator(Native.CStringVector* self) {
        return (Native.CStringVectorAllocator*)self;
    }

    internal static unsafe void NoOpStringRange(Native.CStringVector* self, sbyte** _First, sbyte** _Last) {}

    /// <summary>
    /// Returns the struct's own address as a float pointer, so the floats must start at offset zero
    /// and be contiguous for indexed access.
    /// </summary>
    internal static unsafe float* GetFloatData(mi.Maths.FloatData* self) {
        return (float*)self;
    }

    internal static unsafe float* GetFloatDataAlt(mi.Maths.FloatDataAlt* self) {
        return (float*)self;
    }

    internal static unsafe void SwapStructureHandles(mi.Core.StructureHandle* self, mi.Core.StructureHandle* other) {
        mi.IStructure* temp = *(mi.IStructure**)self;
        *(mi.IStructure**)self = *(mi.IStructure**)other;
        *(mi.IStructure**)other = temp;
    }

    internal static unsafe void SwapDynamicArrayHandles(mi.Core.DynamicArrayHandle* self, mi.Core.DynamicArrayHandle* other) {
        mi.IDynamic_array* temp = *(mi.IDynamic_array**)self;
        *(mi.IDynamic_array**)self = *(mi.IDynamic_array**)other;
        *(mi.IDynamic_array**)other = temp;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasLightprofileHandle(mi.Core.LightprofileHandleAlt* self) {
        return *(long*)self != 0L;
    }

    internal static unsafe mi.Core.LightprofileHandleAlt* SetLightprofileHandleAlt(mi.Core.LightprofileHandleAlt* self, mi.neuraylib.ILightprofile* ptr) {
        *(long*)self = (long)ptr;
        return self;
    }

    /// <summary>
    /// Same reinterpretation as GetFloatData, for doubles: element 0 sits at the struct's start.
    /// </summary>
    internal static unsafe double* GetDoubleData(mi.Maths.DoubleData* self) {
        return (double*)self;
    }

    internal static unsafe void SwapInstanceHandles(mi.Core.InstanceHandle* self, mi.Core.InstanceHandle* other) {
        mi.neuraylib.IInstance* temp = *(mi.neuraylib.IInstance**)self;
        *(mi.neuraylib.IInstance**)self = *(mi.neuraylib.IInstance**)other;
        *(mi.neuraylib.IInstance**)other = temp;
    }

    /// <summary>
    /// Same 32-byte payload offset as GetSet40IteratorValue.
    /// </summary>
    internal static unsafe Native.Set40Value* GetSet40IteratorValueAlt(Native.Set40Iterator* self) {
        return (Native.Set40Value*)(*(long*)self + 32L);
    }

    /// <summary>
    /// Equal only when both iterators hold the same node address; this is the counterpart of
    /// IsNotEqualSet40ConstIterator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsEqualSet40ConstIterator(Native.Set40ConstIterator* self, Native.Set40ConstIterator* _Right) {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Same 32-byte payload offset as GetSet40ConstIteratorValue.
    /// </summary>
    internal static unsafe Native.Set40Value* GetSet40ConstIteratorValueAlt(Native.Set40ConstIterator* self) {
        return (Native.Set40Value*)(*(long*)self + 32L);
    }

    /// <summary>
    /// Stores only _Pnode; this is the iterator form that AdvanceSet40Iterator hands to
    /// IncrementSet40Iterator.
    /// </summary>
    internal static unsafe Native.Set40UncheckedIterator* InitSet40UncheckedIteratorFromNode(Native.Set40UncheckedIterator* self, Native.Set40Node* _Pnode, Native.Set40TreeVal* _Plist) {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// The tree-value and node-allocator casts here work only because those views share the tree's
    /// start address, which the EraseSet40Tree calls above also rely on.
    /// </summary>
    internal static unsafe Native.Set40TreeVal* ToSet40TreeVal(Native.Set40Tree* self) {
        return (Native.Set40TreeVal*)self;
    }

    internal static unsafe Native.Set40TreeVal* ToSet40TreeValAlt(Native.Set40Tree* self) {
        return (Native.Set40TreeVal*)self;
    }

    internal static unsafe Native.Set40NodeAllocator* ToSet40NodeAllocator(Native.Set40Tree* self) {
        return (Native.Set40NodeAllocator*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasFloat32Handle(mi.Core.Float32HandleAlt* self) {
        return *(long*)self != 0L;
    }

    /// <summary>
    /// Exchanges the canvas pointers through a temporary and leaves the reference counts of both
    /// objects unchanged.
    /// </summary>
    internal static unsafe void SwapCanvasHandles(mi.Core.CanvasHandleAlt* self, mi.Core.CanvasHandleAlt* other) {
        mi.neuraylib.ICanvas* temp = *(mi.neuraylib.ICanvas**)self;
        *(mi.neuraylib.ICanvas**)self = *(mi.neuraylib.ICanvas**)other;
        *(mi.neuraylib.ICanvas**)other = temp;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasDirectCallHandle(mi.Core.DirectCallExpressionHandle* self) {
        return *(long*)self != 0L;
    }

    /// <summary>
    /// Pointer-only exchange, like the other swaps; each handle ends up with the other's
    /// direct-call expression.
    /// </summary>
    internal static unsafe void SwapDirectCallHandles(mi.Core.DirectCallExpressionHandle* self, mi.Core.DirectCallExpressionHandle* other) {
        mi.neuraylib.IExpression_direct_call* temp = *(mi.neuraylib.IExpression_direct_call**)self;
        *(mi.neuraylib.IExpression_direct_call**)self = *(mi.neuraylib.IExpression_direct_call**)other;
        *(mi.neuraylib.IExpression_direct_call**)other = temp;
    }

    /// <summary>
    /// Returns true when the version handle holds a non-zero pointer, and false when it is empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasVersionHandle(mi.Core.VersionHandle* self) {
        return *(long*)self != 0L;
    }
}
