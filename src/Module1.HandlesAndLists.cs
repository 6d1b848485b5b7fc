using System;
using System.Runtime.InteropServices;
using Native;
using mi;
using mi.Core;
using mi.Maths;
using mi.neuraylib;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRefHandleValid(HandleRl* a)
	{
		// A handle counts as set when its first word is non-zero. The other IsXxxHandleValid
		// methods use the same test.
		return *(long*)a != 0L;
	}

	internal static unsafe IRef* GetRef(HandleRl* a)
	{
		return (IRef*)(*(long*)a);
	}

	internal static unsafe rn* SetEnumHandle(rn* a, IEnum* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEnumHandleValid(rn* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe IEnum* GetEnum(rn* a)
	{
		return (IEnum*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDataHandleValid(DataRef* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe IData* GetData(DataRef* a)
	{
		return (IData*)(*(long*)a);
	}

	internal static unsafe void ReleaseTreeNodes(ry* a)
	{
		EraseKeyTree((sg*)a, (sj*)a);
	}

	internal static unsafe sb* GetNodeValue(rv* a)
	{
		// In a tree node the stored value begins 32 bytes in, after the node's link fields.
		return (sb*)(*(long*)a + 32L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEquals(sc* a, sc* _Right)
	{
		// Iterators are equal exactly when they point to the same node. Two equal values in
		// different nodes do not count.
		return *(long*)a != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(sc* a, sc* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal static unsafe sb* GetIteratorValue(sc* a)
	{
		return (sb*)(*(long*)a + 32L);
	}

	internal static unsafe NativeBlock8_01* SetCanvasParametersHandle(NativeBlock8_01* a, ICanvas_parameters* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe rv* FindKey(sd* a, rv* b, KeyPointer* _Keyval)
	{
		*(long*)b = (long)FindKeyTreeNode(a, _Keyval);
		return b;
	}

	internal static unsafe sc* FindKey(sd* a, sc* b, KeyPointer* _Keyval)
	{
		*(long*)b = (long)FindKeyTreeNode(a, _Keyval);
		return b;
	}

	internal static unsafe rv* GetBegin(sd* a, rv* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe sc* GetBegin(sd* a, sc* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe void ClearMap(sd* a)
	{
		EraseKeyTree((sg*)a, (sj*)a);
	}

	internal static unsafe sa* ElementAt(NativeMarker* a, ulong _Pos)
	{
		// Elements are 144 bytes apart, counted from the data pointer held in the first word.
		// Position 3 lies at base + 432. _Pos is not checked against the size.
		return (sa*)((long)(_Pos * 144UL) + *(long*)a);
	}

	internal static unsafe sa* ElementAtConst(NativeMarker* a, ulong _Pos)
	{
		return (sa*)((long)(_Pos * 144UL) + *(long*)a);
	}

	internal static unsafe void DestroyVector(NativeMarker* a)
	{
		FreeElementVector(a);
	}

	internal static unsafe IFactory* GetFactory(NativeBlock8_23* a)
	{
		return (IFactory*)(*(long*)a);
	}

	internal static unsafe sc* InitIterator(sc* a, sf* A_0, sg* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe rv* InitConstIterator(rv* a, sf* A_0, sg* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe sb* AddressOfValue(sb* _Val)
	{
		return _Val;
	}

	internal static unsafe sb* AddressOfConstValue(sb* _Val)
	{
		return _Val;
	}

	internal static unsafe sb* GetConstIteratorValue(rv* a)
	{
		return (sb*)(*(long*)a + 32L);
	}

	internal static unsafe sb* DereferenceIterator(sc* a)
	{
		return (sb*)(*(long*)a + 32L);
	}

	internal static unsafe rw* InitUncheckedIterator(rw* a, sf* _Pnode, sg* _Plist)
	{
		*(long*)a = (long)_Pnode;
		return a;
	}

	internal static unsafe sg* GetTree(sd* a)
	{
		return (sg*)a;
	}

	internal static unsafe sg* GetTreeConst(sd* a)
	{
		return (sg*)a;
	}

	internal static unsafe sj* GetNodeAllocator(sd* a)
	{
		return (sj*)a;
	}

	internal static unsafe sk* GetVectorAllocator(NativeMarker* a)
	{
		return (sk*)a;
	}

	internal static unsafe void DestroyRange(NativeMarker* a, sa* _First, sa* _Last)
	{
	}

	internal static unsafe sj* GetNodeAllocatorFromPair(sl* a)
	{
		return (sj*)a;
	}

	/// <summary>
	/// The first word is set to the node that AllocateKeyTreeHead allocates from the map's own allocator. This must
	/// happen before GetBegin or FindKey read that word.
	/// </summary>
	internal static unsafe void InitHead(sd* a)
	{
		*(long*)a = (long)AllocateKeyTreeHead((sj*)a);
	}

	internal static unsafe sk* GetVectorAllocatorFromPair(sm* a)
	{
		return (sk*)a;
	}

	internal static unsafe sa* Unfancy(sa* _Arg)
	{
		return _Arg;
	}

	internal static unsafe sa* UnfancyConst(sa* _Arg)
	{
		return _Arg;
	}

	internal static unsafe sa* ToRawPointer(sa* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe sb* AddressOfEntry(sb* _Val)
	{
		return _Val;
	}

	internal static unsafe sb* AddressOfConstEntry(sb* _Val)
	{
		return _Val;
	}

	internal static unsafe sg* AddressOfTree(sg* _Val)
	{
		return _Val;
	}

	internal static unsafe sg* AddressOfConstTree(sg* _Val)
	{
		return _Val;
	}

	internal static unsafe sq* CopyIterator(rv* a, sq* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// The limit is the largest count whose byte size, at 72 bytes per node, still fits in a ulong:
	/// 256204778801521550 * 72 is just under 2^64, so the multiplication below cannot wrap. Larger
	/// counts go to _Throw_bad_array_new_length before anything is allocated.
	/// </summary>
	internal static unsafe sf* AllocateNodes(sj* a, ulong _Count)
	{
		// Exceeding the limit calls _Throw_bad_array_new_length. If _Throw_bad_array_new_length returns, the size below is computed anyway.
		if (_Count > 256204778801521550UL)
		{
			_Throw_bad_array_new_length();
		}
		ulong num = _Count * 72UL;
		void* result;
		// Requests of 4096 bytes or more are served by AllocateLargeBlock and smaller non-zero ones by new. A
		// zero count allocates nothing and returns null, so callers must accept a null result for
		// an empty request.
		if (num >= 4096UL)
		{
			result = AllocateLargeBlock(num);
		}
		else if (num != 0UL)
		{
			result = @new(num);
		}
		else
		{
			result = (void*)0;
		}
		return (sf*)result;
	}

	internal static unsafe void MoveElements(NativeMarker* a, sa* _First, sa* _Last, sa* _Dest)
	{
		MoveConstructElementRange(_First, _Last, _Dest, (sk*)a);
	}

	internal static unsafe sa* CopyElements(NativeMarker* a, sa* _First, sa* _Last, sa* _Dest)
	{
		return CopyConstructElementRange(_First, _Last, _Dest, (sk*)a);
	}

	internal static unsafe ulong VectorMaxSize(NativeMarker* a)
	{
		return 128102389400760775UL;
	}

	/// <summary>
	/// Same scheme as AllocateNodes, with 144-byte elements. 128102389400760775 * 144 stays below
	/// 2^64, which is why this limit matches VectorMaxSize and AllocatorMaxSize.
	/// </summary>
	internal static unsafe sa* AllocateElements(sk* a, ulong _Count)
	{
		if (_Count > 128102389400760775UL)
		{
			_Throw_bad_array_new_length();
		}
		ulong num = _Count * 144UL;
		void* result;
		if (num >= 4096UL)
		{
			result = AllocateLargeBlock(num);
		}
		else if (num != 0UL)
		{
			result = @new(num);
		}
		else
		{
			result = (void*)0;
		}
		return (sa*)result;
	}

	internal static unsafe sk* SelectAllocator(sk* a)
	{
		return a;
	}

	internal static unsafe sq* InitTreeIterator(sq* a, sf* A_0, sg* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe void OrphanNodePointer(sg* a, sf* _Ptr)
	{
	}

	internal static unsafe sk* GetVectorAllocatorConst(NativeMarker* a)
	{
		return (sk*)a;
	}

	internal static unsafe void MoveElementsTagged(NativeMarker* a, sa* _First, sa* _Last, sa* _Dest, CxAllocTag __unnamed003)
	{
		MoveConstructElementRange(_First, _Last, _Dest, (sk*)a);
	}

	internal static unsafe ulong AllocatorMaxSize(sk* A_0)
	{
		return 128102389400760775UL;
	}

	internal static unsafe sk* GetVectorAllocatorFromPairConst(sm* a)
	{
		return (sk*)a;
	}

	internal static unsafe int* ForwardInt(int* _Arg)
	{
		return _Arg;
	}

	internal static unsafe rz* ForwardKey(rz* _Arg)
	{
		return _Arg;
	}

	internal static unsafe RenderBuffer* ForwardRenderBuffer(RenderBuffer* _Arg)
	{
		return _Arg;
	}

	internal static unsafe int* ForwardIntConst(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The 72-byte size passed to delete must match the node size used in AllocateNodes.
	/// </summary>
	internal static unsafe void DeallocateNode(sj* _Al, sf* _Ptr)
	{
		void* p0 = (void*)_Ptr;
		ulong p = 72UL;
		delete(p0, p);
	}

	internal static unsafe void ConstructNodePointer(sf** _Obj, sf** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	/// <summary>
	/// Returns the byte size for a count of 72-byte nodes and checks the same limit as
	/// AllocateNodes. For example, 3 nodes give 216 bytes.
	/// </summary>
	internal static ulong NodeByteCount(ulong _Count)
	{
		if (_Count > 256204778801521550UL)
		{
			_Throw_bad_array_new_length();
		}
		return _Count * 72UL;
	}

	internal static unsafe sa* GetIteratorPointer(sa** _It)
	{
		return (sa*)(*(long*)_It);
	}

	/// <summary>
	/// Returns the byte size for a count of 144-byte elements and checks the same limit as
	/// AllocateElements. For example, 2 elements give 288 bytes.
	/// </summary>
	internal static ulong ElementByteCount(ulong _Count)
	{
		if (_Count > 128102389400760775UL)
		{
			_Throw_bad_array_new_length();
		}
		return _Count * 144UL;
	}

	internal static unsafe KeyRef* GetKeyCompare(sd* a)
	{
		return (KeyRef*)a;
	}

	internal static unsafe sj* SelectNodeAllocator(sj* a)
	{
		return a;
	}

	internal static unsafe KeyRef* GetKeyCompareFromPair(sp* a)
	{
		return (KeyRef*)a;
	}

	internal static unsafe KeyPointer* GetKeyFromEntry(sb* _Val)
	{
		return (KeyPointer*)_Val;
	}

	internal static unsafe sf* ExchangeNode(sf** _Val, sf** _New_val)
	{
		long result = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (sf*)result;
	}

	internal static unsafe void DestroyNodePointer(sf** _Obj)
	{
	}

	internal static unsafe sf** MoveNodePointer(sf** _Val)
	{
		return _Val;
	}

	internal static unsafe sf** ForwardNodePointer(sf** _Arg)
	{
		return _Arg;
	}

	internal static unsafe KeyPointer* GetKeyFromValue(rz* _Val)
	{
		return (KeyPointer*)_Val;
	}

	internal static unsafe void DestroyTreeTemp(tb* a)
	{
		DestroyHeldKeyTreeNode((sy*)a);
	}

	internal static unsafe ulong TreeMaxSize(sd* a)
	{
		return 256204778801521550UL;
	}

	internal static unsafe sj* GetNodeAllocatorConst(sd* a)
	{
		return (sj*)a;
	}

	internal static unsafe ulong NodeAllocatorMaxSize(sj* A_0)
	{
		return 256204778801521550UL;
	}

	internal static unsafe sj* GetNodeAllocatorFromPairConst(sl* a)
	{
		return (sj*)a;
	}

	internal static unsafe rv* ForwardConstIterator(rv* _Arg)
	{
		return _Arg;
	}

	internal static unsafe sa* ForwardElement(sa* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructElement(sk* __unnamed000, sa* _Ptr, sa* a)
	{
		CopyElementBytes(_Ptr, a);
	}

	internal static unsafe sf* ExchangeNodeFromVoid(sf** _Val, void** _New_val)
	{
		long result = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (sf*)result;
	}

	internal static unsafe sf** MoveNodePointerArg(sf** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructNodePointerCopy(sf** _Obj, sf** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe sf** ForwardNodePointerArg(sf** _Arg)
	{
		return _Arg;
	}

	internal static unsafe _Container_base0* GetContainer(_Iterator_base0* a)
	{
		return null;
	}

	internal static unsafe IData* GetDataPointer(DataRef* a)
	{
		return (IData*)(*(long*)a);
	}

	internal static unsafe IInterface* GetInterface(NativeBlock16_07* a, InterfaceId* interface_id)
	{
		return ProgressCallbackGetInterface((IInterface*)a, interface_id);
	}

	internal static unsafe IInterface* GetInterfaceConst(NativeBlock16_07* a, InterfaceId* interface_id)
	{
		return ProgressCallbackGetInterfaceConst((IInterface*)a, interface_id);
	}

	internal static unsafe DataRef* WriteDataHandle(DataRef* a)
	{
		*(long*)a = 0L;
		return a;
	}

	/// <summary>
	/// Bit 0 of the flag decides whether the 16-byte block itself is freed after FreeWrappedDelegatesHandle has run on it.
	/// With the bit clear, only FreeWrappedDelegatesHandle runs and the memory stays with the caller. The pointer is
	/// returned in both cases.
	/// </summary>
	internal static unsafe void* DestroyWrappedDelegates(Daldarix.cpp.WrappedDelegates* a, uint A_0)
	{
		FreeWrappedDelegatesHandle(a);
		if ((A_0 & 1U) != 0U)
		{
			void* p0 = (void*)a;
			ulong p = 16UL;
			delete(p0, p);
		}
		return (void*)a;
	}

	internal static unsafe IString* GetString(bz* a)
	{
		return (IString*)(*(long*)a);
	}

	internal static unsafe IFloat32* GetFloat32(bu* a)
	{
		return (IFloat32*)(*(long*)a);
	}

	internal static unsafe IUint32* GetUint32(bw* a)
	{
		return (IUint32*)(*(long*)a);
	}

	internal static unsafe IScene* GetScene(NativeBlock8_55* a)
	{
		return (IScene*)(*(long*)a);
	}

	internal static unsafe IRender_target* GetRenderTarget(NativeBlock8_53* a)
	{
		return (IRender_target*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRenderTargetHandleValid(NativeBlock8_53* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe NativeBlock8_53* ResetRenderTargetHandle(NativeBlock8_53* a)
	{
		*(long*)a = 0L;
		return a;
	}

	internal static unsafe IRender_context* GetRenderContext(NativeBlock8_52* a)
	{
		return (IRender_context*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRenderContextHandleValid(NativeBlock8_52* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe NativeBlock8_52* InitRenderContextHandle(NativeBlock8_52* a)
	{
		*(long*)a = 0L;
		return a;
	}

	internal static unsafe IInterface* GetInterfaceFromBlock(NativeBlock16_09* a, InterfaceId* interface_id)
	{
		return RenderTargetGetInterface((IInterface*)a, interface_id);
	}

	internal static unsafe IInterface* GetInterfaceFromBlockConst(NativeBlock16_09* a, InterfaceId* interface_id)
	{
		return RenderTargetGetInterfaceConst((IInterface*)a, interface_id);
	}

	internal static unsafe IFloat32* GetFloat32FromHandle(HandleDv* a)
	{
		return (IFloat32*)(*(long*)a);
	}

	internal static unsafe IUint32* GetUint32FromHandle(dx* a)
	{
		return (IUint32*)(*(long*)a);
	}

	internal static unsafe void SwapRenderTargetHandles(NativeBlock8_53* a, NativeBlock8_53* other)
	{
		// Swaps only the raw handles. No reference count is touched, so each handle keeps exactly
		// the ownership it had.
		IRender_target* content = (IRender_target*)(*(long*)a);
		*(long*)a = *(long*)other;
		*(long*)other = (long)content;
	}

	internal static unsafe void SwapRenderContextHandles(NativeBlock8_52* a, NativeBlock8_52* other)
	{
		IRender_context* content = (IRender_context*)(*(long*)a);
		*(long*)a = *(long*)other;
		*(long*)other = (long)content;
	}

	internal static unsafe IString* GetStringFromSlot(StringSlot* a)
	{
		return (IString*)(*(long*)a);
	}

	/// <summary>
	/// Same scheme again, with 24-byte list nodes. 768614336404564650 * 24 stays below 2^64, and
	/// the limit matches ListMaxSize and ListAllocatorMaxSize.
	/// </summary>
	internal static unsafe tq* AllocateListNodes(tp* a, ulong _Count)
	{
		if (_Count > 768614336404564650UL)
		{
			_Throw_bad_array_new_length();
		}
		ulong num = _Count * 24UL;
		void* result;
		if (num >= 4096UL)
		{
			result = AllocateLargeBlock(num);
		}
		else if (num != 0UL)
		{
			result = @new(num);
		}
		else
		{
			result = (void*)0;
		}
		return (tq*)result;
	}

	internal static unsafe RenderTarget* ToRenderTarget(IntPtr ptr)
	{
		return (RenderTarget*)ptr.ToPointer();
	}

	internal static unsafe void ConstructListNodePointer(tq** _Obj, tq** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	/// <summary>
	/// Returns the byte size for a count of 24-byte list nodes and checks the same limit as
	/// AllocateListNodes. For example, 4 nodes give 96 bytes.
	/// </summary>
	internal static ulong ListNodeByteCount(ulong _Count)
	{
		if (_Count > 768614336404564650UL)
		{
			_Throw_bad_array_new_length();
		}
		return _Count * 24UL;
	}

	internal static unsafe tg* InitContextHolder(tg* a, IRender_context* p)
	{
		*(long*)a = (long)p;
		return a;
	}

	internal static unsafe tf* InitSceneHolder(tf* a, IScene* p)
	{
		*(long*)a = (long)p;
		return a;
	}

	internal static unsafe void PushBack(tl* a, void** _Val)
	{
		// The new element is inserted before the list head, which places it at the end of the
		// list.
		InsertListNodeBefore(a, *(long*)a, _Val);
	}

	internal static unsafe tp* SelectListAllocator(tp* a)
	{
		return a;
	}

	internal static unsafe NativeBlock8_55* InitSceneHandle(NativeBlock8_55* a, IScene* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe NativeBlock8_52* InitRenderContextHandle(NativeBlock8_52* a, IRender_context* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe tq** MoveListNodePointer(tq** _Val)
	{
		return _Val;
	}

	internal static unsafe tq** ForwardListNodePointer(tq** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void** ForwardPointer(void** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroyListTemp(tu* a)
	{
		DestroyHeldListNode((tv*)a);
	}

	internal static unsafe ulong ListMaxSize(tl* a)
	{
		return 768614336404564650UL;
	}

	internal static unsafe tp* GetListAllocator(tl* a)
	{
		return (tp*)a;
	}

	internal static unsafe ulong ListAllocatorMaxSize(tp* A_0)
	{
		return 768614336404564650UL;
	}

	internal static unsafe tp* GetListAllocatorFromPair(tr* a)
	{
		return (tp*)a;
	}

	internal static unsafe void** ForwardPointerArg(void** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void CopyListNodePointer(tq** _Obj, tq** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe void ConstructPointerElement(tp* __unnamed000, void** _Ptr, void** a)
	{
		*(long*)_Ptr = *(long*)a;
	}

	internal static unsafe tq** ForwardListNodePointerArg(tq** _Arg)
	{
		return _Arg;
	}

	internal static unsafe tx* GetListHead(tl* a, tx* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe ty* InitListUncheckedIterator(ty* a, tq* _Pnode, tt* _Plist)
	{
		*(long*)a = (long)_Pnode;
		return a;
	}

	internal static unsafe tz* InitListIterator(tz* a, tq* A_0, tt* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe tx* InitListConstIterator(tx* a, tq* A_0, tt* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe tt* AddressOfList(tt* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorEquals(tz* a, tz* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorNotEquals(tz* a, tz* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	internal static unsafe void** GetListIteratorValue(tz* a)
	{
		// In a list node the stored pointer begins 16 bytes in, after the two links.
		return (void**)(*(long*)a + 16L);
	}

	internal static unsafe tp* GetListAllocatorFromPairConst(tr* a)
	{
		return (tp*)a;
	}

	internal static unsafe tp* GetListAllocatorConst(tl* a)
	{
		return (tp*)a;
	}

	internal static unsafe void DestroyPointerElement(tp* __unnamed000, void** _Ptr)
	{
	}

	internal static unsafe void** AddressOfPointer(void** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The 24-byte size passed to delete must match the list node size used in AllocateListNodes.
	/// </summary>
	internal static unsafe void DeallocateListNode(tp* _Al, tq* _Ptr)
	{
		void* p0 = (void*)_Ptr;
		ulong p = 24UL;
		delete(p0, p);
	}

	internal static unsafe void DestroyListNodePointer(tq** _Obj)
	{
	}

	internal static unsafe void FreeListNode(tp* _Al, tq* _Ptr)
	{
		void* p0 = (void*)_Ptr;
		ulong p = 24UL;
		delete(p0, p);
	}

	/// <summary>
	/// FreeListNodes runs with the head pointer before the 24-byte head node is deleted. Reversing these two
	/// steps would hand FreeListNodes freed memory.
	/// </summary>
	internal static unsafe void FreeListHead(tl* a)
	{
		FreeListNodes((tp*)a, *(long*)a);
		ulong p = 24UL;
		delete((void*)(*(long*)a), p);
	}

	/// <summary>
	/// Destroying the list only frees its nodes and head, through FreeListHead.
	/// </summary>
	internal static unsafe void DestroyList(tl* a)
	{
		FreeListHead(a);
	}

	internal static unsafe KeyPointer* GetBufferKey(RenderBuffer* a)
	{
		return (KeyPointer*)a;
	}

	internal static unsafe sb* GetUncheckedIteratorValue(rw* a)
	{
		return (sb*)(*(long*)a + 32L);
	}

	internal static unsafe ITile* GetTile(NativeBlock8_62* a)
	{
		return (ITile*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTileHandleValid(NativeBlock8_62* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe NativeBlock8_62* InitTileHandle(NativeBlock8_62* a, ITile* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe ICanvas* GetCanvas(ud* a)
	{
		return (ICanvas*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCanvasHandleValid(ud* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe ud* InitCanvasHandle(ud* a, ICanvas* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe ub* InitMatrixRef(ub* a, MatrixHandle* v)
	{
		*(long*)a = (long)v;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeyIteratorNotEquals(ue* a, ue* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	internal static unsafe ue* AdvanceKeyIterator(ue* a)
	{
		*(long*)a = *(long*)a + 32L;
		return a;
	}

	internal static unsafe KeyPointer* GetKeyIteratorValue(ue* a)
	{
		return (KeyPointer*)(*(long*)a);
	}

	internal static unsafe ue* GetKeyBegin(NativeLease* a, ue* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe ICanvas_parameters* GetCanvasParameters(NativeBlock8_01* a)
	{
		return (ICanvas_parameters*)(*(long*)a);
	}

	internal static unsafe Render_target* GetRenderTargetImpl(ug* a)
	{
		return (Render_target*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRenderTargetImplHandleValid(ug* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe ug* InitRenderTargetImplHandle(ug* a)
	{
		*(long*)a = 0L;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeyIteratorEquals(ue* a, ue* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal static unsafe ue* InitKeyIterator(ue* a, KeyPointer* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCanvasParametersHandleValid(NativeBlock8_01* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe void SwapRenderTargetImplHandles(ug* a, ug* other)
	{
		Render_target* content = (Render_target*)(*(long*)a);
		*(long*)a = *(long*)other;
		*(long*)other = (long)content;
	}

	internal static unsafe ug* InitRenderTargetImplHandle(ug* a, Render_target* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe void VerifyKeyRange(ue* a, ue* _Right)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CStringEquals(KeyPointer* _Left, KeyPointer* _Right)
	{
		return EqualKey(_Left, _Right);
	}

	/// <summary>
	/// Only the five listed parameters are passed on to TryGetCanvasParameterFloat, each with its own enum value. Any
	/// other value returns false and leaves value untouched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetFloatParameter(Canvas_parameters* a, Canvas_parameter param, float* value)
	{
		switch (param)
		{
		case Canvas_parameter.FRAME_ID:
			return TryGetCanvasParameterFloat(a, Canvas_parameter.FRAME_ID, value);
		case Canvas_parameter.SUBFRAME_ID:
			return TryGetCanvasParameterFloat(a, Canvas_parameter.SUBFRAME_ID, value);
		case Canvas_parameter.FPS:
			return TryGetCanvasParameterFloat(a, Canvas_parameter.FPS, value);
		case Canvas_parameter.SHUTTER:
			return TryGetCanvasParameterFloat(a, Canvas_parameter.SHUTTER, value);
		case Canvas_parameter.GAMMA:
			return TryGetCanvasParameterFloat(a, Canvas_parameter.GAMMA, value);
		default:
			return false;
		}
	}

	/// <summary>
	/// Same five-way dispatch, but to TryGetCanvasParameterMatrix with a matrix output. Any other parameter returns false
	/// and leaves value untouched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetMatrixParameter(Canvas_parameters* a, Canvas_parameter param, MatrixHandle* value)
	{
		switch (param)
		{
		case Canvas_parameter.FRAME_ID:
			return TryGetCanvasParameterMatrix(a, Canvas_parameter.FRAME_ID, value);
		case Canvas_parameter.SUBFRAME_ID:
			return TryGetCanvasParameterMatrix(a, Canvas_parameter.SUBFRAME_ID, value);
		case Canvas_parameter.FPS:
			return TryGetCanvasParameterMatrix(a, Canvas_parameter.FPS, value);
		case Canvas_parameter.SHUTTER:
			return TryGetCanvasParameterMatrix(a, Canvas_parameter.SHUTTER, value);
		case Canvas_parameter.GAMMA:
			return TryGetCanvasParameterMatrix(a, Canvas_parameter.GAMMA, value);
		default:
			return false;
		}
	}

	internal static unsafe fq* ForwardRecord(fq* _Val)
	{
		return _Val;
	}

	internal static unsafe KeyPointer* ForwardKeyPointer(KeyPointer* _Val)
	{
		return _Val;
	}

	internal static unsafe void VerifyRange(fa* _Left, fa* _Right)
	{
	}

	internal static unsafe Render_target* GetRenderTargetImplPointer(ug* a)
	{
		return (Render_target*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetMatrixDefault(ul* a, MatrixHandle* A_0)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetFloatDefault(un* a, float* A_0)
	{
		return false;
	}

	internal static unsafe IFloat32_3* GetFloat32_3(uo* a)
	{
		return (IFloat32_3*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloat32_3HandleValid(uo* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe uo* InitFloat32_3Handle(uo* a, IFloat32_3* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe float* VectorData(VectorHandle* vec)
	{
		// The handle's storage is read directly as floats, starting with the first component.
		return (float*)vec;
	}

	internal static unsafe float* MatrixData(MatrixHandle* a)
	{
		return (float*)a;
	}

	internal static unsafe void ReleaseBuffer(RenderTargetBuffer* a)
	{
		FreeBufferPixels(a);
	}

	/// <summary>
	/// The order matters here. If IsBufferShapeMismatched reports true for this target, the buffer is released first,
	/// which leaves its first word at zero. It is then rebuilt by AllocateBufferForTarget, and CopyTargetPixelsToBuffer always runs last. A
	/// buffer that is already empty skips the release and goes straight to AllocateBufferForTarget.
	/// </summary>
	internal static unsafe void PrepareBuffer(RenderTargetBuffer* a, RenderTarget* target)
	{
		if (IsBufferShapeMismatched(a, target))
		{
			FreeBufferPixels(a);
		}
		// The zero test is made after the possible release, so a buffer that was just released is
		// always reallocated.
		if (*(long*)a == 0L)
		{
			AllocateBufferForTarget(a, target);
		}
		CopyTargetPixelsToBuffer(a, target);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NotEqualKey(KeyPointer* _Left, KeyPointer* _Right)
	{
		// This is the negation of EqualKey, so CStringEquals and NotEqualKey always give opposite
		// results for the same pair.
		return !EqualKey(_Left, _Right);
	}

	/// <summary>
	/// The result is the product of RenderTargetDescaledWidth and GetDescalingFactor. For example, 640 and 2 give 1280. The product is a
	/// uint, so very large inputs wrap.
	/// </summary>
	internal static unsafe uint GetFirstExtent(Render_target* a)
	{
		return RenderTargetDescaledWidth(a) * GetDescalingFactor(a);
	}

	/// <summary>
	/// Same as GetFirstExtent, but multiplies RenderTargetDescaledHeight by GetDescalingFactor.
	/// </summary>
	internal static unsafe uint GetSecondExtent(Render_target* a)
	{
		return RenderTargetDescaledHeight(a) * GetDescalingFactor(a);
	}

	internal static unsafe ICanvas_parameters* GetCanvasParametersFromHandle(HandleUu* a)
	{
		return (ICanvas_parameters*)(*(long*)a);
	}

	internal static unsafe UwHandle* AdvanceCanvasInfo(UwHandle* a)
	{
		*(long*)a = *(long*)a + 48L;
		return a;
	}

	internal static unsafe Render_target.Canvas_info* GetCanvasInfo(UwHandle* a)
	{
		return (Render_target.Canvas_info*)(*(long*)a);
	}

	internal static unsafe Render_target.Canvas_info* ForwardCanvasInfo(Render_target.Canvas_info* _Ptr)
	{
		return _Ptr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanvasIteratorNotEquals(UtIterator* a, UtIterator* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	internal static unsafe Render_target.Canvas_info* CanvasInfoAt(NativeCursor* a, ulong _Pos)
	{
		// Canvas_info entries are 48 bytes apart, so position 2 lies at base + 96. There is no
		// bounds check.
		return (Render_target.Canvas_info*)((long)(_Pos * 48UL) + *(long*)a);
	}

	internal static unsafe Render_target.Canvas_info* CanvasInfoAtConst(NativeCursor* a, ulong _Pos)
	{
		return (Render_target.Canvas_info*)((long)(_Pos * 48UL) + *(long*)a);
	}

	internal static unsafe Render_target.Canvas_info* GetCanvasInfoData(NativeCursor* a)
	{
		return (Render_target.Canvas_info*)(*(long*)a);
	}

	internal static unsafe UwHandle* GetCanvasInfoBegin(NativeCursor* a, UwHandle* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe void AddCanvasInfo(NativeCursor* a, Render_target.Canvas_info* _Val)
	{
		PushBackCanvasInfo(a, _Val);
	}

	internal static unsafe void ClearCanvasInfos(NativeCursor* a)
	{
		DestroyCanvasInfoVector(a);
	}

	internal static unsafe Canvas* GetCanvasImpl(HandleUy* a)
	{
		return (Canvas*)(*(long*)a);
	}

	internal static unsafe HandleUy* InitCanvasImplHandle(HandleUy* a, Canvas* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe IInterface* GetInterfaceFromCanvasBlock(NativeBlock16_10* a, InterfaceId* interface_id)
	{
		return CanvasGetInterface((IInterface*)a, interface_id);
	}

	internal static unsafe IInterface* GetInterfaceFromCanvasBlockConst(NativeBlock16_10* a, InterfaceId* interface_id)
	{
		return CanvasGetInterfaceConst((IInterface*)a, interface_id);
	}
}
