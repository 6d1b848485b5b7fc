using System;
using System.Runtime.InteropServices;
using Native;

internal unsafe partial class Module1
{
    #region String slot
    internal static int CompareCStrings(sbyte* left, sbyte* right)
    {
        // A null string orders as the empty string.
        return MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)left).SequenceCompareTo(MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)right));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualKey(KeyPointer* _Left, sbyte* _Right)
    {
        return CompareCStrings(*(sbyte**)_Left, _Right) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualKey(KeyPointer* _Left, KeyPointer* _Right)
    {
        return CompareCStrings(*(sbyte**)_Left, *(sbyte**)_Right) == 0;
    }

    internal static int CompareKeys(KeyPointer* _Left, KeyPointer* _Right)
    {
        return CompareCStrings(*(sbyte**)_Left, *(sbyte**)_Right);
    }

    /// <summary>
    /// Constructs target as a copy of source: the string is duplicated, so each slot owns its own.
    /// </summary>
    internal static void CopyConstructKey(KeyPointer* target, KeyPointer* source)
    {
        *(sbyte**)target = _strdup(*(sbyte**)source);
    }
    #endregion String slot

    #region Vectors
    // A vector is three pointers: first element, end of the elements, end of the storage.

    internal static void CopyConstructDeviceProperties(CudaDeviceProperties* _Ptr, CudaDeviceProperties* _Val)
    {
        Buffer.MemoryCopy(_Val, _Ptr, 40, 40);
    }

    internal static CudaDeviceProperties* CopyConstructDevicePropertiesRange(CudaDeviceProperties* _First, CudaDeviceProperties* _Last, CudaDeviceProperties* _Dest, DevicePropertiesAllocator* allocator)
    {
        for (; _First != _Last; _First = (CudaDeviceProperties*)((byte*)_First + 40), _Dest = (CudaDeviceProperties*)((byte*)_Dest + 40))
        {
            ConstructDeviceProperties(allocator, _Dest, _First);
        }
        return _Dest;
    }

    internal static void PushBackDeviceProperties(DevicePropertiesVector* slot, CudaDeviceProperties* _Val)
    {
        byte** v = (byte**)slot;
        if (v[1] == v[2])
        {
            ulong count = (ulong)(v[1] - v[0]) / 40;
            ulong capacity = count == 0 ? 1 : count * 2;
            byte* storage = (byte*)AllocateDeviceProperties(ToDevicePropertiesAllocator(slot), capacity);
            CopyDevicePropertiesRange(slot, (CudaDeviceProperties*)v[0], (CudaDeviceProperties*)v[1], (CudaDeviceProperties*)storage);
            delete(v[0], (ulong)(v[2] - v[0]));
            v[0] = storage;
            v[1] = storage + count * 40;
            v[2] = storage + capacity * 40;
        }
        ConstructDeviceProperties(ToDevicePropertiesAllocator(slot), (CudaDeviceProperties*)v[1], _Val);
        v[1] += 40;
    }

    /// <summary>
    /// Frees the storage and leaves the vector empty.
    /// </summary>
    internal static void FreeDevicePropertiesVector(DevicePropertiesVector* slot)
    {
        FreeVector((byte**)slot);
    }

    internal static void FreeVector(byte** v)
    {
        if (v[0] != null)
        {
            delete(v[0], (ulong)(v[2] - v[0]));
        }
        v[0] = v[1] = v[2] = null;
    }

    /// <summary>
    /// Makes room for one more element of plain data, doubling the storage when it is full.
    /// </summary>
    internal static void GrowVector(byte** v, ulong elementSize)
    {
        if (v[1] == v[2])
        {
            ulong count = (ulong)(v[1] - v[0]) / elementSize;
            ulong capacity = count == 0 ? 1 : count * 2;
            byte* storage = (byte*)@new(capacity * elementSize);
            Buffer.MemoryCopy(v[0], storage, count * elementSize, count * elementSize);
            delete(v[0], (ulong)(v[2] - v[0]));
            v[0] = storage;
            v[1] = storage + count * elementSize;
            v[2] = storage + capacity * elementSize;
        }
    }

    internal static void PushBackStringPointer(CStringVector* self, sbyte** _Val)
    {
        byte** v = (byte**)self;
        GrowVector(v, 8);
        *(sbyte**)v[1] = *_Val;
        v[1] += 8;
    }

    /// <summary>
    /// Frees the storage; the strings it points to belong to their owners.
    /// </summary>
    internal static void FreeStringPointerVector(CStringVector* self)
    {
        FreeVector((byte**)self);
    }

    // A Canvas_info record: its name (a _strdup string) at 0, the canvas at 8 (an Iray
    // interface: released through slot 1 of its table), plain data from 16 to 48.

    internal static void DestroyCanvasInfo(Render_target.Canvas_info* _Ptr)
    {
        free(*(sbyte**)_Ptr);
        *(sbyte**)_Ptr = null;
        void** canvas = *(void***)((byte*)_Ptr + 8);
        if (canvas != null)
        {
            ((delegate*<void*, uint>)(*(void***)canvas)[1])(canvas);
            *(void**)((byte*)_Ptr + 8) = null;
        }
    }

    internal static void DestroyCanvasInfoRange(Render_target.Canvas_info* _Ptr, Render_target.Canvas_info* last)
    {
        for (; _Ptr != last; _Ptr = (Render_target.Canvas_info*)((byte*)_Ptr + 48))
        {
            DestroyCanvasInfo(_Ptr);
        }
    }

    internal static void DestroyCanvasInfoRangeAlt(Render_target.Canvas_info* _Ptr, Render_target.Canvas_info* last)
    {
        DestroyCanvasInfoRange(_Ptr, last);
    }

    /// <summary>
    /// Copies the records into raw storage: each copy owns a new name and retains the canvas.
    /// </summary>
    internal static Render_target.Canvas_info* CopyConstructCanvasInfos(Render_target.Canvas_info* _First, Render_target.Canvas_info* _Last, Render_target.Canvas_info* _Dest, CanvasInfoAllocator* allocator)
    {
        for (; _First != _Last; _First = (Render_target.Canvas_info*)((byte*)_First + 48), _Dest = (Render_target.Canvas_info*)((byte*)_Dest + 48))
        {
            Buffer.MemoryCopy(_First, _Dest, 48, 48);
            *(sbyte**)_Dest = _strdup(*(sbyte**)_First);
            void** canvas = *(void***)((byte*)_Dest + 8);
            if (canvas != null)
            {
                ((delegate*<void*, uint>)(*(void***)canvas)[0])(canvas);
            }
        }
        return _Dest;
    }

    /// <summary>
    /// Moves the records into raw storage: the sources keep no name and no canvas.
    /// </summary>
    internal static void MoveConstructCanvasInfos(Render_target.Canvas_info* _First, Render_target.Canvas_info* _Last, Render_target.Canvas_info* _Dest, CanvasInfoAllocator* allocator)
    {
        for (; _First != _Last; _First = (Render_target.Canvas_info*)((byte*)_First + 48), _Dest = (Render_target.Canvas_info*)((byte*)_Dest + 48))
        {
            Buffer.MemoryCopy(_First, _Dest, 48, 48);
            *(void**)_First = null;
            *(void**)((byte*)_First + 8) = null;
        }
    }

    internal static void PushBackCanvasInfo(CanvasInfoVector* a, Render_target.Canvas_info* _Val)
    {
        byte** v = (byte**)a;
        if (v[1] == v[2])
        {
            ulong count = (ulong)(v[1] - v[0]) / 48;
            ulong capacity = count == 0 ? 1 : count * 2;
            byte* storage = (byte*)AllocateCanvases(ToCanvasInfoAllocator(a), capacity);
            UninitCopyCanvasRange(a, (Render_target.Canvas_info*)v[0], (Render_target.Canvas_info*)v[1], (Render_target.Canvas_info*)storage);
            DestroyCanvasRange(ToCanvasInfoAllocator(a), (Render_target.Canvas_info*)v[0], (Render_target.Canvas_info*)v[1]);
            delete(v[0], (ulong)(v[2] - v[0]));
            v[0] = storage;
            v[1] = storage + count * 48;
            v[2] = storage + capacity * 48;
        }
        UninitCopyCanvasRangeResult(a, _Val, (Render_target.Canvas_info*)((byte*)_Val + 48), (Render_target.Canvas_info*)v[1]);
        v[1] += 48;
    }

    /// <summary>
    /// Destroys every record and frees the storage.
    /// </summary>
    internal static void DestroyCanvasInfoVector(CanvasInfoVector* a)
    {
        byte** v = (byte**)a;
        DestroyCanvasInfoRange((Render_target.Canvas_info*)v[0], (Render_target.Canvas_info*)v[1]);
        FreeVector(v);
    }

    // The 144-byte elements are plain data: a copy is a byte copy and nothing is destroyed.

    internal static void CopyElementBytes(Element144* _Ptr, Element144* a)
    {
        Buffer.MemoryCopy(a, _Ptr, 144, 144);
    }

    internal static Element144* CopyConstructElementRange(Element144* _First, Element144* _Last, Element144* _Dest, Element144Allocator* allocator)
    {
        for (; _First != _Last; _First = (Element144*)((byte*)_First + 144), _Dest = (Element144*)((byte*)_Dest + 144))
        {
            ConstructElement(allocator, _Dest, _First);
        }
        return _Dest;
    }

    internal static void MoveConstructElementRange(Element144* _First, Element144* _Last, Element144* _Dest, Element144Allocator* allocator)
    {
        CopyConstructElementRange(_First, _Last, _Dest, allocator);
    }

    internal static void FreeElementVector(Element144Vector* a)
    {
        FreeVector((byte**)a);
    }
    #endregion Vectors

    #region Trees
    // A tree is its head node pointer then its size. A node holds left 0, parent 8, right 16,
    // colour 24, is-head 25 and its value 32 bytes in; the head's parent is the root and its left
    // and right the smallest and largest node. Keyed trees start their value with a KeyPointer.

    internal static byte* TreeBuyHead(ulong nodeSize)
    {
        byte* head = (byte*)@new(nodeSize);
        *(byte**)head = *(byte**)(head + 8) = *(byte**)(head + 16) = head;
        head[24] = 1;
        head[25] = 1;
        return head;
    }

    internal static void TreeIncrement(byte** it)
    {
        byte* node = *it;
        byte* right = *(byte**)(node + 16);
        if (right[25] != 0)
        {
            byte* parent;
            while ((parent = *(byte**)(node + 8))[25] == 0 && node == *(byte**)(parent + 16))
            {
                node = parent;
            }
            *it = parent;
            return;
        }
        while ((*(byte**)right)[25] == 0)
        {
            right = *(byte**)right;
        }
        *it = right;
    }

    internal static void TreeEraseSubtree(byte* node, ulong nodeSize, bool keyed)
    {
        while (node[25] == 0)
        {
            TreeEraseSubtree(*(byte**)(node + 16), nodeSize, keyed);
            byte* left = *(byte**)node;
            if (keyed)
            {
                free(*(sbyte**)(node + 32));
            }
            delete(node, nodeSize);
            node = left;
        }
    }

    /// <summary>
    /// Erases every node and frees the head; the tree is left without a head.
    /// </summary>
    internal static void TreeTidy(byte** tree, ulong nodeSize, bool keyed)
    {
        byte* head = *tree;
        if (head != null)
        {
            TreeEraseSubtree(*(byte**)(head + 8), nodeSize, keyed);
            delete(head, nodeSize);
        }
        *tree = null;
        *(ulong*)(tree + 1) = 0;
    }

    /// <summary>
    /// The node whose key equals the key, or the head when there is none.
    /// </summary>
    internal static byte* TreeFind(byte** tree, KeyPointer* key)
    {
        byte* head = *tree;
        byte* bound = head;
        for (byte* node = *(byte**)(head + 8); node[25] == 0;)
        {
            if (CompareKeys((KeyPointer*)(node + 32), key) < 0)
            {
                node = *(byte**)(node + 16);
            }
            else
            {
                bound = node;
                node = *(byte**)node;
            }
        }
        return bound[25] == 0 && CompareKeys(key, (KeyPointer*)(bound + 32)) >= 0 ? bound : head;
    }

    internal static void IncrementNodeTreeIterator(IteratorRef* a)
    {
        TreeIncrement((byte**)a);
    }

    internal static void IncrementMapIterator(ListRef* a)
    {
        TreeIncrement((byte**)a);
    }

    internal static void IncrementSet40Iterator(Set40UncheckedIterator* a)
    {
        TreeIncrement((byte**)a);
    }

    internal static NodePointerValue* FindMapNode(TreeHead* a, KeyPointer* _Keyval)
    {
        return (NodePointerValue*)TreeFind((byte**)a, _Keyval);
    }

    internal static Map72Node* FindKeyTreeNode(Map72* a, KeyPointer* _Keyval)
    {
        return (Map72Node*)TreeFind((byte**)a, _Keyval);
    }

    internal static NodePointerValue* AllocateMapHead(AllocatorBase* a)
    {
        return (NodePointerValue*)TreeBuyHead(80);
    }

    internal static NodeAllocator* AllocateNodeTreeHead(NodeAllocator* a)
    {
        return (NodeAllocator*)TreeBuyHead(40);
    }

    internal static Map72Node* AllocateKeyTreeHead(Map72NodeAllocator* a)
    {
        return (Map72Node*)TreeBuyHead(72);
    }

    internal static void EraseMap(ListHead* a, AllocatorBase* allocator)
    {
        TreeTidy((byte**)a, 80, true);
    }

    internal static void EraseKeyTree(Map72TreeVal* a, Map72NodeAllocator* allocator)
    {
        TreeTidy((byte**)a, 72, true);
    }

    internal static void EraseNodeTree(ListNodePointer* a, NodeAllocator* allocator)
    {
        TreeTidy((byte**)a, 40, false);
    }

    internal static void EraseContainerTree(TreeNodeRef* a)
    {
        TreeTidy((byte**)a, 40, false);
    }

    internal static void EraseSet40Tree(Set40TreeVal* a, Set40NodeAllocator* head)
    {
        TreeTidy((byte**)a, 40, false);
    }

    /// <summary>
    /// Destroys a map value in place: its key's string is freed.
    /// </summary>
    internal static void* DestroyMapValue(MapValueRef* _Ptr, uint flags)
    {
        free(*(sbyte**)_Ptr);
        *(sbyte**)_Ptr = null;
        return _Ptr;
    }

    internal static void ClearListBase(ListBaseRef* a)
    {
        *(void**)a = null;
    }

    /// <summary>
    /// A node being built is its allocator then the node; one still held is destroyed.
    /// </summary>
    internal static void DestroyHeldKeyTreeNode(Map72TempNodeAlloc* a)
    {
        byte* node = *(byte**)((byte*)a + 8);
        if (node != null)
        {
            free(*(sbyte**)(node + 32));
            delete(node, 72);
        }
    }
    #endregion Trees

    #region Lists
    // A list is its head node pointer then its size; a node holds next 0, previous 8 and its
    // value 16 bytes in.

    internal static PointerListNode* InsertListNodeBefore(PointerList* a, long _Where, void** _Val)
    {
        byte* where = (byte*)_Where;
        byte* node = (byte*)AllocateListNodes(GetListAllocator(a), 1);
        byte* previous = *(byte**)(where + 8);
        *(void**)(node + 16) = *_Val;
        *(byte**)node = where;
        *(byte**)(node + 8) = previous;
        *(byte**)previous = node;
        *(byte**)(where + 8) = node;
        (*(ulong*)((byte*)a + 8))++;
        return (PointerListNode*)node;
    }

    internal static void DestroyHeldListNode(PointerListTempNodeAlloc* a)
    {
        byte* node = *(byte**)((byte*)a + 8);
        if (node != null)
        {
            DeallocateListNode(null, (PointerListNode*)node);
        }
    }

    /// <summary>
    /// Frees every node but the head.
    /// </summary>
    internal static void FreeListNodes(PointerListAllocator* allocator, long head)
    {
        byte* first = (byte*)head;
        byte* node = *(byte**)first;
        while (node != first)
        {
            byte* next = *(byte**)node;
            DeallocateListNode(allocator, (PointerListNode*)node);
            node = next;
        }
        *(byte**)first = *(byte**)(first + 8) = first;
    }
    #endregion Lists
}
