/*
 * Thin accessors over native memory. Every handle, holder and iterator here is one pointer-sized
 * word read or written through a long cast. A handle counts as valid when that word is nonzero,
 * and the getters reinterpret the word as the matching interface pointer. Four containers are
 * reached by fixed byte offsets: a map with 72-byte nodes whose value sits 32 bytes into each
 * node, a vector of 144-byte elements, a list with 24-byte nodes whose payload sits 16 bytes in,
 * and arrays stepped in 32- and 48-byte strides. The three allocation helpers share one scheme: a
 * count limit tied to the element size, a large-block path from 4096 bytes, and a null result for
 * zero.
 */
using System;
using System.Runtime.InteropServices;
using Native;
using mi;
using mi.Core;
using mi.Maths;
using mi.neuraylib;

internal partial class Module1
{
	/// <summary>
	/// The handle is valid exactly when its first word is nonzero. Every Is*Valid method in this
	/// class uses this same test, so zeroing the word is what makes a handle read as empty.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRefHandleValid(IRefHandle* a)
	{
		return *(long*)a != 0L;
	}

	/// <summary>
	/// The stored word is returned as the pointer with no check. An empty handle therefore yields
	/// null, and callers should test IsRefHandleValid first when the handle may be empty.
	/// </summary>
	internal static unsafe IRef* GetRef(IRefHandle* a)
	{
		return (IRef*)(*(long*)a);
	}

	/// <summary>
	/// Overwrites the handle's word with ptr and returns the handle itself, so the call can be
	/// chained. The previous content is simply replaced.
	/// </summary>
	internal static unsafe EnumHandle* SetEnumHandle(EnumHandle* a, IEnum* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEnumHandleValid(EnumHandle* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe IEnum* GetEnum(EnumHandle* a)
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

	/// <summary>
	/// Uses the same call as ClearMap. The map's own address is passed as both the tree and the
	/// node allocator, because both views begin at offset 0 of the map.
	/// </summary>
	internal static unsafe void ReleaseTreeNodes(Map72Tree* a)
	{
		EraseKeyTree((Map72TreeVal*)a, (Map72NodeAllocator*)a);
	}

	/// <summary>
	/// The value is taken to begin 32 bytes past the node address held in the iterator. For
	/// example, a node at address p yields a value pointer of p + 32. Every map-iterator
	/// dereference in this class uses this same offset.
	/// </summary>
	internal static unsafe Map72Value* GetNodeValue(Map72ConstIterator* a)
	{
		return (Map72Value*)(*(long*)a + 32L);
	}

	/// <summary>
	/// Two iterators are compared only by the node address in their first word, so they are equal
	/// exactly when they point at the same node.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEquals(Map72Iterator* a, Map72Iterator* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(Map72Iterator* a, Map72Iterator* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	internal static unsafe Map72Value* GetIteratorValue(Map72Iterator* a)
	{
		return (Map72Value*)(*(long*)a + 32L);
	}

	internal static unsafe CanvasParametersHandleAlt* SetCanvasParametersHandle(CanvasParametersHandleAlt* a, ICanvas_parameters* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	/// <summary>
	/// Stores FindKeyTreeNode's node pointer into b and returns b, so the caller gets a ready
	/// iterator. The overload at the next method does the same for the mutable iterator type.
	/// </summary>
	internal static unsafe Map72ConstIterator* FindKey(Map72* a, Map72ConstIterator* b, KeyPointer* _Keyval)
	{
		*(long*)b = (long)FindKeyTreeNode(a, _Keyval);
		return b;
	}

	internal static unsafe Map72Iterator* FindKey(Map72* a, Map72Iterator* b, KeyPointer* _Keyval)
	{
		*(long*)b = (long)FindKeyTreeNode(a, _Keyval);
		return b;
	}

	/// <summary>
	/// The iterator receives the map's first word unchanged, which is the node pointer that
	/// InitHead stores.
	/// </summary>
	internal static unsafe Map72ConstIterator* GetBegin(Map72* a, Map72ConstIterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe Map72Iterator* GetBegin(Map72* a, Map72Iterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe void ClearMap(Map72* a)
	{
		EraseKeyTree((Map72TreeVal*)a, (Map72NodeAllocator*)a);
	}

	/// <summary>
	/// The address is the vector's first word plus _Pos times 144. For example, _Pos 3 gives base +
	/// 432. Nothing checks _Pos against the element count, so the caller must keep it in range.
	/// </summary>
	internal static unsafe Element144* ElementAt(Element144Vector* a, ulong _Pos)
	{
		return (Element144*)((long)(_Pos * 144UL) + *(long*)a);
	}

	internal static unsafe Element144* ElementAtConst(Element144Vector* a, ulong _Pos)
	{
		return (Element144*)((long)(_Pos * 144UL) + *(long*)a);
	}

	/// <summary>
	/// All teardown of the element storage is left to FreeElementVector.
	/// </summary>
	internal static unsafe void DestroyVector(Element144Vector* a)
	{
		FreeElementVector(a);
	}

	internal static unsafe IFactory* GetFactory(FactoryHandle* a)
	{
		return (IFactory*)(*(long*)a);
	}

	/// <summary>
	/// An iterator here is the single word holding a node address, so only A_0 is written before
	/// the iterator is returned.
	/// </summary>
	internal static unsafe Map72Iterator* InitIterator(Map72Iterator* a, Map72Node* A_0, Map72TreeVal* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe Map72ConstIterator* InitConstIterator(Map72ConstIterator* a, Map72Node* A_0, Map72TreeVal* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	/// <summary>
	/// This method and the other AddressOf, Unfancy, ToRawPointer and Forward helpers below all
	/// return their argument unchanged.
	/// </summary>
	internal static unsafe Map72Value* AddressOfValue(Map72Value* _Val)
	{
		return _Val;
	}

	internal static unsafe Map72Value* AddressOfConstValue(Map72Value* _Val)
	{
		return _Val;
	}

	internal static unsafe Map72Value* GetConstIteratorValue(Map72ConstIterator* a)
	{
		return (Map72Value*)(*(long*)a + 32L);
	}

	internal static unsafe Map72Value* DereferenceIterator(Map72Iterator* a)
	{
		return (Map72Value*)(*(long*)a + 32L);
	}

	internal static unsafe Map72UncheckedIterator* InitUncheckedIterator(Map72UncheckedIterator* a, Map72Node* _Pnode, Map72TreeVal* _Plist)
	{
		*(long*)a = (long)_Pnode;
		return a;
	}

	/// <summary>
	/// The tree value, the node allocator and the key-compare object are all views at the map's own
	/// address. This is why GetTree, GetNodeAllocator and GetKeyCompare are plain casts of the same
	/// pointer.
	/// </summary>
	internal static unsafe Map72TreeVal* GetTree(Map72* a)
	{
		return (Map72TreeVal*)a;
	}

	internal static unsafe Map72TreeVal* GetTreeConst(Map72* a)
	{
		return (Map72TreeVal*)a;
	}

	internal static unsafe Map72NodeAllocator* GetNodeAllocator(Map72* a)
	{
		return (Map72NodeAllocator*)a;
	}

	/// <summary>
	/// The element allocator shares the vector's starting address, so this is a cast and no field
	/// read.
	/// </summary>
	internal static unsafe Element144Allocator* GetVectorAllocator(Element144Vector* a)
	{
		return (Element144Allocator*)a;
	}

	internal static unsafe void DestroyRange(Element144Vector* a, Element144* _First, Element144* _Last)
	{
	}

	internal static unsafe Map72NodeAllocator* GetNodeAllocatorFromPair(Map72AllocatorPair* a)
	{
		return (Map72NodeAllocator*)a;
	}

	/// <summary>
	/// The first word is set to the node that AllocateKeyTreeHead allocates from the map's own allocator. This must
	/// happen before GetBegin or FindKey read that word.
	/// </summary>
	internal static unsafe void InitHead(Map72* a)
	{
		*(long*)a = (long)AllocateKeyTreeHead((Map72NodeAllocator*)a);
	}

	internal static unsafe Element144Allocator* GetVectorAllocatorFromPair(Element144AllocatorPair* a)
	{
		return (Element144Allocator*)a;
	}

	internal static unsafe Element144* Unfancy(Element144* _Arg)
	{
		return _Arg;
	}

	internal static unsafe Element144* UnfancyConst(Element144* _Arg)
	{
		return _Arg;
	}

	internal static unsafe Element144* ToRawPointer(Element144* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe Map72Value* AddressOfEntry(Map72Value* _Val)
	{
		return _Val;
	}

	internal static unsafe Map72Value* AddressOfConstEntry(Map72Value* _Val)
	{
		return _Val;
	}

	internal static unsafe Map72TreeVal* AddressOfTree(Map72TreeVal* _Val)
	{
		return _Val;
	}

	internal static unsafe Map72TreeVal* AddressOfConstTree(Map72TreeVal* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies the node word from the checked iterator into the unchecked one and returns the
	/// destination.
	/// </summary>
	internal static unsafe Map72UncheckedConstIterator* CopyIterator(Map72ConstIterator* a, Map72UncheckedConstIterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// The limit is the largest count whose byte size, at 72 bytes per node, still fits in a ulong:
	/// 256204778801521550 * 72 is just under 2^64, so the multiplication below cannot wrap. Larger
	/// counts go to _Throw_bad_array_new_length before anything is allocated.
	/// </summary>
	internal static unsafe Map72Node* AllocateNodes(Map72NodeAllocator* a, ulong _Count)
	{
		// Exceeding the limit calls _Throw_bad_array_new_length. If _Throw_bad_array_new_length returns, the size below is computed anyway.
		if (_Count > 256204778801521550UL)
		{
			_Throw_bad_array_new_length();
		}
		ulong byteCount = _Count * 72UL;
		void* result;
		// Requests of 4096 bytes or more are served by AllocateLargeBlock and smaller non-zero ones by new. A
		// zero count allocates nothing and returns null, so callers must accept a null result for
		// an empty request.
		if (byteCount >= 4096UL)
		{
			result = AllocateLargeBlock(byteCount);
		}
		else if (byteCount != 0UL)
		{
			result = @new(byteCount);
		}
		else
		{
			result = (void*)0;
		}
		return (Map72Node*)result;
	}

	/// <summary>
	/// MoveConstructElementRange does the work, receiving the vector's address as its allocator.
	/// </summary>
	internal static unsafe void MoveElements(Element144Vector* a, Element144* _First, Element144* _Last, Element144* _Dest)
	{
		MoveConstructElementRange(_First, _Last, _Dest, (Element144Allocator*)a);
	}

	/// <summary>
	/// Returns whatever CopyConstructElementRange returns, passing the vector's address as the
	/// allocator.
	/// </summary>
	internal static unsafe Element144* CopyElements(Element144Vector* a, Element144* _First, Element144* _Last, Element144* _Dest)
	{
		return CopyConstructElementRange(_First, _Last, _Dest, (Element144Allocator*)a);
	}

	/// <summary>
	/// This is the same limit that AllocateElements and ElementByteCount enforce, so size checks
	/// made against this value agree with the allocator.
	/// </summary>
	internal static unsafe ulong VectorMaxSize(Element144Vector* a)
	{
		return 128102389400760775UL;
	}

	/// <summary>
	/// The limit follows the node allocator's rule at 144 bytes per element: 128102389400760775 *
	/// 144 = 18446744073709551600, just under 2^64. The 4096-byte split and the null result for
	/// zero also match AllocateNodes. For example, 20 elements (2880 bytes) go to new, while 30
	/// elements (4320 bytes) go to AllocateLargeBlock.
	/// </summary>
	internal static unsafe Element144* AllocateElements(Element144Allocator* a, ulong _Count)
	{
		if (_Count > 128102389400760775UL)
		{
			_Throw_bad_array_new_length();
		}
		ulong byteCount = _Count * 144UL;
		void* result;
		if (byteCount >= 4096UL)
		{
			result = AllocateLargeBlock(byteCount);
		}
		else if (byteCount != 0UL)
		{
			result = @new(byteCount);
		}
		else
		{
			result = (void*)0;
		}
		return (Element144*)result;
	}

	internal static unsafe Element144Allocator* SelectAllocator(Element144Allocator* a)
	{
		return a;
	}

	internal static unsafe Map72UncheckedConstIterator* InitTreeIterator(Map72UncheckedConstIterator* a, Map72Node* A_0, Map72TreeVal* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe void OrphanNodePointer(Map72TreeVal* a, Map72Node* _Ptr)
	{
	}

	internal static unsafe Element144Allocator* GetVectorAllocatorConst(Element144Vector* a)
	{
		return (Element144Allocator*)a;
	}

	/// <summary>
	/// Runs the same MoveConstructElementRange call as MoveElements; the tag value does not change
	/// which routine runs.
	/// </summary>
	internal static unsafe void MoveElementsTagged(Element144Vector* a, Element144* _First, Element144* _Last, Element144* _Dest, CxAllocTag __unnamed003)
	{
		MoveConstructElementRange(_First, _Last, _Dest, (Element144Allocator*)a);
	}

	internal static unsafe ulong AllocatorMaxSize(Element144Allocator* A_0)
	{
		return 128102389400760775UL;
	}

	internal static unsafe Element144Allocator* GetVectorAllocatorFromPairConst(Element144AllocatorPair* a)
	{
		return (Element144Allocator*)a;
	}

	/// <summary>
	/// Returns the pointer as given; no copy of the int is made.
	/// </summary>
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
	/// Always frees with a size of 72, which is one node's byte size from AllocateNodes.
	/// </summary>
	internal static unsafe void DeallocateNode(Map72NodeAllocator* _Al, Map72Node* _Ptr)
	{
		delete(_Ptr, 72UL);
	}

	/// <summary>
	/// Copies one node-pointer word from a into the slot at _Obj.
	/// </summary>
	internal static unsafe void ConstructNodePointer(Map72Node** _Obj, Map72Node** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	/// <summary>
	/// Applies the same count limit as AllocateNodes but only computes the size and allocates
	/// nothing. For example, 3 nodes give 216 bytes.
	/// </summary>
	internal static ulong NodeByteCount(ulong _Count)
	{
		if (_Count > 256204778801521550UL)
		{
			_Throw_bad_array_new_length();
		}
		return _Count * 72UL;
	}

	/// <summary>
	/// Reads the element pointer stored at _It and returns it.
	/// </summary>
	internal static unsafe Element144* GetIteratorPointer(Element144** _It)
	{
		return (Element144*)(*(long*)_It);
	}

	/// <summary>
	/// Applies the same limit as AllocateElements and returns the byte size without allocating. For
	/// example, 2 elements give 288 bytes.
	/// </summary>
	internal static ulong ElementByteCount(ulong _Count)
	{
		if (_Count > 128102389400760775UL)
		{
			_Throw_bad_array_new_length();
		}
		return _Count * 144UL;
	}

	/// <summary>
	/// The key-compare object sits at offset 0 of the map, so the map address is returned under
	/// that type.
	/// </summary>
	internal static unsafe KeyRef* GetKeyCompare(Map72* a)
	{
		return (KeyRef*)a;
	}

	internal static unsafe Map72NodeAllocator* SelectNodeAllocator(Map72NodeAllocator* a)
	{
		return a;
	}

	internal static unsafe KeyRef* GetKeyCompareFromPair(Map72ComparePair* a)
	{
		return (KeyRef*)a;
	}

	/// <summary>
	/// The key occupies the start of each map entry, so the entry address doubles as the key
	/// address.
	/// </summary>
	internal static unsafe KeyPointer* GetKeyFromEntry(Map72Value* _Val)
	{
		return (KeyPointer*)_Val;
	}

	/// <summary>
	/// Stores the new word and returns the old one in a single step. For example, if *_Val held
	/// node A and *_New_val held B, *_Val ends at B and A is returned.
	/// </summary>
	internal static unsafe Map72Node* ExchangeNode(Map72Node** _Val, Map72Node** _New_val)
	{
		long result = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (Map72Node*)result;
	}

	internal static unsafe void DestroyNodePointer(Map72Node** _Obj)
	{
	}

	internal static unsafe Map72Node** MoveNodePointer(Map72Node** _Val)
	{
		return _Val;
	}

	internal static unsafe Map72Node** ForwardNodePointer(Map72Node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe KeyPointer* GetKeyFromValue(rz* _Val)
	{
		return (KeyPointer*)_Val;
	}

	/// <summary>
	/// Releasing the held node is left entirely to DestroyHeldKeyTreeNode, via the temporary's
	/// allocator view at the same address.
	/// </summary>
	internal static unsafe void DestroyTreeTemp(Map72TempNode* a)
	{
		DestroyHeldKeyTreeNode((Map72TempNodeAlloc*)a);
	}

	/// <summary>
	/// This matches the count limit in AllocateNodes and NodeByteCount.
	/// </summary>
	internal static unsafe ulong TreeMaxSize(Map72* a)
	{
		return 256204778801521550UL;
	}

	internal static unsafe Map72NodeAllocator* GetNodeAllocatorConst(Map72* a)
	{
		return (Map72NodeAllocator*)a;
	}

	internal static unsafe ulong NodeAllocatorMaxSize(Map72NodeAllocator* A_0)
	{
		return 256204778801521550UL;
	}

	internal static unsafe Map72NodeAllocator* GetNodeAllocatorFromPairConst(Map72AllocatorPair* a)
	{
		return (Map72NodeAllocator*)a;
	}

	internal static unsafe Map72ConstIterator* ForwardConstIterator(Map72ConstIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe Element144* ForwardElement(Element144* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The element at _Ptr is built from a by CopyElementBytes; the allocator argument takes no
	/// part in it.
	/// </summary>
	internal static unsafe void ConstructElement(Element144Allocator* __unnamed000, Element144* _Ptr, Element144* a)
	{
		CopyElementBytes(_Ptr, a);
	}

	/// <summary>
	/// Does the same exchange as ExchangeNode, but the new value comes from an untyped pointer
	/// slot.
	/// </summary>
	internal static unsafe Map72Node* ExchangeNodeFromVoid(Map72Node** _Val, void** _New_val)
	{
		long result = *(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		return (Map72Node*)result;
	}

	internal static unsafe Map72Node** MoveNodePointerArg(Map72Node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructNodePointerCopy(Map72Node** _Obj, Map72Node** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	internal static unsafe Map72Node** ForwardNodePointerArg(Map72Node** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Always returns null, whatever iterator is passed in.
	/// </summary>
	internal static unsafe _Container_base0* GetContainer(_Iterator_base0* a)
	{
		return null;
	}

	internal static unsafe IData* GetDataPointer(DataRef* a)
	{
		return (IData*)(*(long*)a);
	}

	/// <summary>
	/// The implementation block is passed as its IInterface view to ProgressCallbackGetInterface,
	/// whose result is returned unchanged.
	/// </summary>
	internal static unsafe IInterface* GetInterface(ProgressCallbackInterfaceImpl* a, InterfaceId* interface_id)
	{
		return ProgressCallbackGetInterface((IInterface*)a, interface_id);
	}

	internal static unsafe IInterface* GetInterfaceConst(ProgressCallbackInterfaceImpl* a, InterfaceId* interface_id)
	{
		return ProgressCallbackGetInterfaceConst((IInterface*)a, interface_id);
	}

	/// <summary>
	/// Zeroes the handle's word, so IsDataHandleValid reports false for it afterwards.
	/// </summary>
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
			delete(a, 16UL);
		}
		return (void*)a;
	}

	/// <summary>
	/// Like the other getters, this returns the stored word as the interface pointer, so an empty
	/// handle gives null.
	/// </summary>
	internal static unsafe IString* GetString(IStringHandle* a)
	{
		return (IString*)(*(long*)a);
	}

	internal static unsafe IFloat32* GetFloat32(Float32Handle* a)
	{
		return (IFloat32*)(*(long*)a);
	}

	internal static unsafe IUint32* GetUint32(Uint32Handle* a)
	{
		return (IUint32*)(*(long*)a);
	}

	internal static unsafe IScene* GetScene(SceneHandle* a)
	{
		return (IScene*)(*(long*)a);
	}

	internal static unsafe IRender_target* GetRenderTarget(RenderTargetHandle* a)
	{
		return (IRender_target*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRenderTargetHandleValid(RenderTargetHandle* a)
	{
		return *(long*)a != 0L;
	}

	/// <summary>
	/// Writes zero into the handle's word and calls nothing on the pointer it held before.
	/// </summary>
	internal static unsafe RenderTargetHandle* ResetRenderTargetHandle(RenderTargetHandle* a)
	{
		*(long*)a = 0L;
		return a;
	}

	internal static unsafe IRender_context* GetRenderContext(RenderContextHandle* a)
	{
		return (IRender_context*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRenderContextHandleValid(RenderContextHandle* a)
	{
		return *(long*)a != 0L;
	}

	/// <summary>
	/// This overload clears the handle to zero. The overload taking a pointer stores that pointer
	/// instead.
	/// </summary>
	internal static unsafe RenderContextHandle* InitRenderContextHandle(RenderContextHandle* a)
	{
		*(long*)a = 0L;
		return a;
	}

	/// <summary>
	/// Forwards to RenderTargetGetInterface, passing the block under its IInterface view.
	/// </summary>
	internal static unsafe IInterface* GetInterfaceFromBlock(RenderTargetInterfaceImpl* a, InterfaceId* interface_id)
	{
		return RenderTargetGetInterface((IInterface*)a, interface_id);
	}

	internal static unsafe IInterface* GetInterfaceFromBlockConst(RenderTargetInterfaceImpl* a, InterfaceId* interface_id)
	{
		return RenderTargetGetInterfaceConst((IInterface*)a, interface_id);
	}

	internal static unsafe IFloat32* GetFloat32FromHandle(Float32HandleAlt* a)
	{
		return (IFloat32*)(*(long*)a);
	}

	internal static unsafe IUint32* GetUint32FromHandle(Uint32HandleAlt* a)
	{
		return (IUint32*)(*(long*)a);
	}

	/// <summary>
	/// Exchanges the two stored pointers through a temporary; no calls are made on either object.
	/// </summary>
	internal static unsafe void SwapRenderTargetHandles(RenderTargetHandle* a, RenderTargetHandle* other)
	{
		IRender_target* content = (IRender_target*)(*(long*)a);
		*(long*)a = *(long*)other;
		*(long*)other = (long)content;
	}

	internal static unsafe void SwapRenderContextHandles(RenderContextHandle* a, RenderContextHandle* other)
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
	/// Uses the same scheme as the other allocators at 24 bytes per node: 768614336404564650 * 24 =
	/// 18446744073709551600, under 2^64. For example, 100 nodes (2400 bytes) use new, 200 nodes
	/// (4800 bytes) use AllocateLargeBlock, and 0 returns null.
	/// </summary>
	internal static unsafe PointerListNode* AllocateListNodes(PointerListAllocator* a, ulong _Count)
	{
		if (_Count > 768614336404564650UL)
		{
			_Throw_bad_array_new_length();
		}
		ulong byteCount = _Count * 24UL;
		void* result;
		if (byteCount >= 4096UL)
		{
			result = AllocateLargeBlock(byteCount);
		}
		else if (byteCount != 0UL)
		{
			result = @new(byteCount);
		}
		else
		{
			result = (void*)0;
		}
		return (PointerListNode*)result;
	}

	/// <summary>
	/// Converts the IntPtr to a typed pointer, so IntPtr.Zero yields null.
	/// </summary>
	internal static unsafe RenderTarget* ToRenderTarget(IntPtr ptr)
	{
		return (RenderTarget*)ptr.ToPointer();
	}

	internal static unsafe void ConstructListNodePointer(PointerListNode** _Obj, PointerListNode** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	/// <summary>
	/// Applies the same limit as AllocateListNodes and returns the byte size without allocating.
	/// For example, 5 nodes give 120 bytes.
	/// </summary>
	internal static ulong ListNodeByteCount(ulong _Count)
	{
		if (_Count > 768614336404564650UL)
		{
			_Throw_bad_array_new_length();
		}
		return _Count * 24UL;
	}

	/// <summary>
	/// The holder is one word, and p is written into it as given.
	/// </summary>
	internal static unsafe RenderContextHolder* InitContextHolder(RenderContextHolder* a, IRender_context* p)
	{
		*(long*)a = (long)p;
		return a;
	}

	internal static unsafe SceneHolder* InitSceneHolder(SceneHolder* a, IScene* p)
	{
		*(long*)a = (long)p;
		return a;
	}

	/// <summary>
	/// InsertListNodeBefore is given the node in the list's first word as the insertion position,
	/// together with the value slot.
	/// </summary>
	internal static unsafe void PushBack(PointerList* a, void** _Val)
	{
		InsertListNodeBefore(a, *(long*)a, _Val);
	}

	internal static unsafe PointerListAllocator* SelectListAllocator(PointerListAllocator* a)
	{
		return a;
	}

	internal static unsafe SceneHandle* InitSceneHandle(SceneHandle* a, IScene* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe RenderContextHandle* InitRenderContextHandle(RenderContextHandle* a, IRender_context* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe PointerListNode** MoveListNodePointer(PointerListNode** _Val)
	{
		return _Val;
	}

	internal static unsafe PointerListNode** ForwardListNodePointer(PointerListNode** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void** ForwardPointer(void** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Releasing the held list node is left to DestroyHeldListNode.
	/// </summary>
	internal static unsafe void DestroyListTemp(PointerListTempNode* a)
	{
		DestroyHeldListNode((PointerListTempNodeAlloc*)a);
	}

	/// <summary>
	/// This matches the count limit in AllocateListNodes.
	/// </summary>
	internal static unsafe ulong ListMaxSize(PointerList* a)
	{
		return 768614336404564650UL;
	}

	internal static unsafe PointerListAllocator* GetListAllocator(PointerList* a)
	{
		return (PointerListAllocator*)a;
	}

	internal static unsafe ulong ListAllocatorMaxSize(PointerListAllocator* A_0)
	{
		return 768614336404564650UL;
	}

	internal static unsafe PointerListAllocator* GetListAllocatorFromPair(PointerListAllocatorPair* a)
	{
		return (PointerListAllocator*)a;
	}

	internal static unsafe void** ForwardPointerArg(void** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void CopyListNodePointer(PointerListNode** _Obj, PointerListNode** a)
	{
		*(long*)_Obj = *(long*)a;
	}

	/// <summary>
	/// The element is a single pointer, so constructing it copies one word from a into _Ptr.
	/// </summary>
	internal static unsafe void ConstructPointerElement(PointerListAllocator* __unnamed000, void** _Ptr, void** a)
	{
		*(long*)_Ptr = *(long*)a;
	}

	internal static unsafe PointerListNode** ForwardListNodePointerArg(PointerListNode** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The iterator receives the list's first word, the same node that PushBack inserts before.
	/// </summary>
	internal static unsafe PointerListConstIterator* GetListHead(PointerList* a, PointerListConstIterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe PointerListUncheckedIterator* InitListUncheckedIterator(PointerListUncheckedIterator* a, PointerListNode* _Pnode, PointerListVal* _Plist)
	{
		*(long*)a = (long)_Pnode;
		return a;
	}

	internal static unsafe PointerListIterator* InitListIterator(PointerListIterator* a, PointerListNode* A_0, PointerListVal* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe PointerListConstIterator* InitListConstIterator(PointerListConstIterator* a, PointerListNode* A_0, PointerListVal* A_1)
	{
		*(long*)a = (long)A_0;
		return a;
	}

	internal static unsafe PointerListVal* AddressOfList(PointerListVal* _Val)
	{
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorEquals(PointerListIterator* a, PointerListIterator* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorNotEquals(PointerListIterator* a, PointerListIterator* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	/// <summary>
	/// A list node's payload begins 16 bytes past the node address. For example, a node at p stores
	/// its pointer at p + 16.
	/// </summary>
	internal static unsafe void** GetListIteratorValue(PointerListIterator* a)
	{
		return (void**)(*(long*)a + 16L);
	}

	internal static unsafe PointerListAllocator* GetListAllocatorFromPairConst(PointerListAllocatorPair* a)
	{
		return (PointerListAllocator*)a;
	}

	internal static unsafe PointerListAllocator* GetListAllocatorConst(PointerList* a)
	{
		return (PointerListAllocator*)a;
	}

	internal static unsafe void DestroyPointerElement(PointerListAllocator* __unnamed000, void** _Ptr)
	{
	}

	internal static unsafe void** AddressOfPointer(void** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Frees one 24-byte node, matching AllocateListNodes' per-node size. FreeListNode below does
	/// the same.
	/// </summary>
	internal static unsafe void DeallocateListNode(PointerListAllocator* _Al, PointerListNode* _Ptr)
	{
		delete(_Ptr, 24UL);
	}

	internal static unsafe void DestroyListNodePointer(PointerListNode** _Obj)
	{
	}

	internal static unsafe void FreeListNode(PointerListAllocator* _Al, PointerListNode* _Ptr)
	{
		delete(_Ptr, 24UL);
	}

	/// <summary>
	/// FreeListNodes runs with the head pointer before the 24-byte head node is deleted. Reversing these two
	/// steps would hand FreeListNodes freed memory.
	/// </summary>
	internal static unsafe void FreeListHead(PointerList* a)
	{
		FreeListNodes((PointerListAllocator*)a, *(long*)a);
		ulong p = 24UL;
		delete((void*)(*(long*)a), p);
	}

	/// <summary>
	/// All teardown goes through FreeListHead.
	/// </summary>
	internal static unsafe void DestroyList(PointerList* a)
	{
		FreeListHead(a);
	}

	/// <summary>
	/// The key is at offset 0 of the buffer record, so the record address is returned under the key
	/// type.
	/// </summary>
	internal static unsafe KeyPointer* GetBufferKey(RenderBuffer* a)
	{
		return (KeyPointer*)a;
	}

	/// <summary>
	/// Uses the same 32-byte value offset as the checked map iterators.
	/// </summary>
	internal static unsafe Map72Value* GetUncheckedIteratorValue(Map72UncheckedIterator* a)
	{
		return (Map72Value*)(*(long*)a + 32L);
	}

	/// <summary>
	/// Returns the stored tile pointer; test with IsTileHandleValid when the handle may be empty.
	/// </summary>
	internal static unsafe ITile* GetTile(TileHandle* a)
	{
		return (ITile*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsTileHandleValid(TileHandle* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe TileHandle* InitTileHandle(TileHandle* a, ITile* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe ICanvas* GetCanvas(CanvasHandle* a)
	{
		return (ICanvas*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCanvasHandleValid(CanvasHandle* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe CanvasHandle* InitCanvasHandle(CanvasHandle* a, ICanvas* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	/// <summary>
	/// Stores the address of v, not the matrix contents, so the reference is only usable while v
	/// stays alive.
	/// </summary>
	internal static unsafe MatrixHandleRef* InitMatrixRef(MatrixHandleRef* a, MatrixHandle* v)
	{
		*(long*)a = (long)v;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeyIteratorNotEquals(KeyVectorIterator* a, KeyVectorIterator* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	/// <summary>
	/// Elements are 32 bytes apart, so each advance moves the stored address by 32; a start of p
	/// becomes p + 32.
	/// </summary>
	internal static unsafe KeyVectorIterator* AdvanceKeyIterator(KeyVectorIterator* a)
	{
		*(long*)a = *(long*)a + 32L;
		return a;
	}

	/// <summary>
	/// Unlike the map iterators, no offset is added here; the stored address is itself the key.
	/// </summary>
	internal static unsafe KeyPointer* GetKeyIteratorValue(KeyVectorIterator* a)
	{
		return (KeyPointer*)(*(long*)a);
	}

	internal static unsafe KeyVectorIterator* GetKeyBegin(KeyVector* a, KeyVectorIterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	internal static unsafe ICanvas_parameters* GetCanvasParameters(CanvasParametersHandleAlt* a)
	{
		return (ICanvas_parameters*)(*(long*)a);
	}

	internal static unsafe Render_target* GetRenderTargetImpl(RenderTargetImplHandle* a)
	{
		return (Render_target*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRenderTargetImplHandleValid(RenderTargetImplHandle* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe RenderTargetImplHandle* InitRenderTargetImplHandle(RenderTargetImplHandle* a)
	{
		*(long*)a = 0L;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeyIteratorEquals(KeyVectorIterator* a, KeyVectorIterator* _Right)
	{
		return *(long*)a == *(long*)_Right;
	}

	/// <summary>
	/// Only the element address is written into the iterator.
	/// </summary>
	internal static unsafe KeyVectorIterator* InitKeyIterator(KeyVectorIterator* a, KeyPointer* _Parg, _Container_base0* _Pvector)
	{
		*(long*)a = (long)_Parg;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCanvasParametersHandleValid(CanvasParametersHandleAlt* a)
	{
		return *(long*)a != 0L;
	}

	/// <summary>
	/// Exchanges the two implementation pointers through a temporary; no calls are made on either
	/// object.
	/// </summary>
	internal static unsafe void SwapRenderTargetImplHandles(RenderTargetImplHandle* a, RenderTargetImplHandle* other)
	{
		Render_target* content = (Render_target*)(*(long*)a);
		*(long*)a = *(long*)other;
		*(long*)other = (long)content;
	}

	internal static unsafe RenderTargetImplHandle* InitRenderTargetImplHandle(RenderTargetImplHandle* a, Render_target* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	internal static unsafe void VerifyKeyRange(KeyVectorIterator* a, KeyVectorIterator* _Right)
	{
	}

	/// <summary>
	/// The result is exactly EqualKey's result for the two keys.
	/// </summary>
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

	/// <summary>
	/// This reads the same word as GetRenderTargetImpl.
	/// </summary>
	internal static unsafe Render_target* GetRenderTargetImplPointer(RenderTargetImplHandle* a)
	{
		return (Render_target*)(*(long*)a);
	}

	/// <summary>
	/// Always returns false and never writes A_0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetMatrixDefault(ul* a, MatrixHandle* A_0)
	{
		return false;
	}

	/// <summary>
	/// Always returns false and never writes A_0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryGetFloatDefault(un* a, float* A_0)
	{
		return false;
	}

	internal static unsafe IFloat32_3* GetFloat32_3(Float32_3Handle* a)
	{
		return (IFloat32_3*)(*(long*)a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFloat32_3HandleValid(Float32_3Handle* a)
	{
		return *(long*)a != 0L;
	}

	internal static unsafe Float32_3Handle* InitFloat32_3Handle(Float32_3Handle* a, IFloat32_3* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	/// <summary>
	/// Unlike the handle getters, this does not dereference the first word. The handle's own
	/// storage is read as the float array.
	/// </summary>
	internal static unsafe float* VectorData(VectorHandle* vec)
	{
		return (float*)vec;
	}

	/// <summary>
	/// The matrix storage itself is treated as floats, starting at the handle's address.
	/// </summary>
	internal static unsafe float* MatrixData(MatrixHandle* a)
	{
		return (float*)a;
	}

	/// <summary>
	/// All work is done by FreeBufferPixels, the same release step that PrepareBuffer uses.
	/// </summary>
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

	/// <summary>
	/// Returns the word stored in the handle, so an empty handle gives null.
	/// </summary>
	internal static unsafe ICanvas_parameters* GetCanvasParametersFromHandle(CanvasParametersHandle* a)
	{
		return (ICanvas_parameters*)(*(long*)a);
	}

	/// <summary>
	/// Canvas info records are 48 bytes apart, so each step adds 48 to the stored address.
	/// </summary>
	internal static unsafe CanvasInfoIterator* AdvanceCanvasInfo(CanvasInfoIterator* a)
	{
		*(long*)a = *(long*)a + 48L;
		return a;
	}

	internal static unsafe Render_target.Canvas_info* GetCanvasInfo(CanvasInfoIterator* a)
	{
		return (Render_target.Canvas_info*)(*(long*)a);
	}

	internal static unsafe Render_target.Canvas_info* ForwardCanvasInfo(Render_target.Canvas_info* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Compares only the addresses held by the two iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanvasIteratorNotEquals(CanvasInfoConstIterator* a, CanvasInfoConstIterator* _Right)
	{
		return *(long*)a != *(long*)_Right;
	}

	/// <summary>
	/// The address is the first word plus _Pos times 48. For example, _Pos 2 gives base + 96. There
	/// is no range check.
	/// </summary>
	internal static unsafe Render_target.Canvas_info* CanvasInfoAt(CanvasInfoVector* a, ulong _Pos)
	{
		return (Render_target.Canvas_info*)((long)(_Pos * 48UL) + *(long*)a);
	}

	internal static unsafe Render_target.Canvas_info* CanvasInfoAtConst(CanvasInfoVector* a, ulong _Pos)
	{
		return (Render_target.Canvas_info*)((long)(_Pos * 48UL) + *(long*)a);
	}

	/// <summary>
	/// The vector's first word is the address of its first record.
	/// </summary>
	internal static unsafe Render_target.Canvas_info* GetCanvasInfoData(CanvasInfoVector* a)
	{
		return (Render_target.Canvas_info*)(*(long*)a);
	}

	/// <summary>
	/// The begin iterator is a copy of the vector's first word.
	/// </summary>
	internal static unsafe CanvasInfoIterator* GetCanvasInfoBegin(CanvasInfoVector* a, CanvasInfoIterator* b)
	{
		*(long*)b = *(long*)a;
		return b;
	}

	/// <summary>
	/// Growth and copying of _Val are left to PushBackCanvasInfo.
	/// </summary>
	internal static unsafe void AddCanvasInfo(CanvasInfoVector* a, Render_target.Canvas_info* _Val)
	{
		PushBackCanvasInfo(a, _Val);
	}

	/// <summary>
	/// Clearing is done by DestroyCanvasInfoVector.
	/// </summary>
	internal static unsafe void ClearCanvasInfos(CanvasInfoVector* a)
	{
		DestroyCanvasInfoVector(a);
	}

	/// <summary>
	/// Returns the stored canvas implementation pointer without checking it.
	/// </summary>
	internal static unsafe Canvas* GetCanvasImpl(CanvasImplHandle* a)
	{
		return (Canvas*)(*(long*)a);
	}

	internal static unsafe CanvasImplHandle* InitCanvasImplHandle(CanvasImplHandle* a, Canvas* ptr)
	{
		*(long*)a = (long)ptr;
		return a;
	}

	/// <summary>
	/// Forwards to CanvasGetInterface, passing the block under its IInterface view.
	/// </summary>
	internal static unsafe IInterface* GetInterfaceFromCanvasBlock(CanvasInterfaceImpl* a, InterfaceId* interface_id)
	{
		return CanvasGetInterface((IInterface*)a, interface_id);
	}

	internal static unsafe IInterface* GetInterfaceFromCanvasBlockConst(CanvasInterfaceImpl* a, InterfaceId* interface_id)
	{
		return CanvasGetInterfaceConst((IInterface*)a, interface_id);
	}
}
