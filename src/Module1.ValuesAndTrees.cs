/*
 * Gives typed access to small handle slots whose first field is a single interface pointer.
 * Readers load that pointer by casting the slot address, writers store a new pointer and return
 * the slot for chaining, and the Has checks compare it with null through a shared IInterface view;
 * none of them change a reference count. Swap and clear helpers move or null the same slots in
 * place. A second group drives a node-based tree and map: iterators are single node pointers
 * compared by address and advanced through IncrementNodeTreeIterator or IncrementMapIterator.
 * Stored values sit 32 bytes into each 80-byte map node, and node storage comes from allocators
 * that guard the count against overflow, choose AllocateLargeBlock or new by byte size, and are
 * released through delete with a 40 or 80 byte node size. Key ordering rests on CompareKeys, and
 * two canvas parameter getters forward only five listed parameters.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Treats the handle's address as the address of one IValue pointer stored at offset zero and
    /// loads it. No null check is made, so an empty slot simply yields null.
    /// </summary>
    internal static mi.neuraylib.IValue* ReadValue(mi.Core.ValueHandle* a)
    {
        return *(mi.neuraylib.IValue**)a;
    }

    /// <summary>
    /// Overwrites the slot's pointer with ptr and returns the same handle address, so the call can
    /// serve as an initializer or be chained. The earlier pointer is replaced as is, with no
    /// release or retain call made here.
    /// </summary>
    internal static mi.Core.ValueHandle* WriteValue(mi.Core.ValueHandle* a, mi.neuraylib.IValue* ptr)
    {
        *(mi.neuraylib.IValue**)a = ptr;
        return a;
    }

    /// <summary>
    /// Uses the same store-and-return pattern as WriteValue, here for an annotation block pointer
    /// kept in an AnnotationBlockHandle.
    /// </summary>
    internal static AnnotationBlockHandle* WriteAnnotationBlock(AnnotationBlockHandle* a, mi.neuraylib.IAnnotation_block* p)
    {
        *(mi.neuraylib.IAnnotation_block**)a = p;
        return a;
    }

    /// <summary>
    /// Stores an annotation list pointer into the first slot of an AnnotationListHandle and hands
    /// back that handle.
    /// </summary>
    internal static AnnotationListHandle* WriteAnnotationList(AnnotationListHandle* a, mi.neuraylib.IAnnotation_list* p)
    {
        *(mi.neuraylib.IAnnotation_list**)a = p;
        return a;
    }

    /// <summary>
    /// Loads the annotation list pointer that WriteAnnotationListRef places in the same
    /// AnnotationListRef slot.
    /// </summary>
    internal static mi.neuraylib.IAnnotation_list* ReadAnnotationList(mi.Core.AnnotationListRef* a)
    {
        return *(mi.neuraylib.IAnnotation_list**)a;
    }

    /// <summary>
    /// Reads the material definition pointer from the handle's first slot.
    /// ReadMaterialDefinitionAlt performs the identical load, and WriteMaterialDefinition fills the
    /// slot.
    /// </summary>
    internal static mi.neuraylib.IMaterial_definition* ReadMaterialDefinition(mi.Core.MaterialDefinitionHandle* a)
    {
        return *(mi.neuraylib.IMaterial_definition**)a;
    }

    /// <summary>
    /// Returns the IType pointer held at offset zero of a TypeHandle, the slot that WriteTypeRef
    /// writes.
    /// </summary>
    internal static mi.neuraylib.IType* ReadType(mi.Core.TypeHandle* a)
    {
        return *(mi.neuraylib.IType**)a;
    }

    /// <summary>
    /// ReadAnnotationBlock and ReadAnnotationBlockValue load the same slot of an
    /// AnnotationBlockRef. Either one returns whatever an InitAnnotationBlockRef overload or
    /// SwapAnnotationBlocks last left there.
    /// </summary>
    internal static mi.neuraylib.IAnnotation_block* ReadAnnotationBlock(mi.Core.AnnotationBlockRef* a)
    {
        return *(mi.neuraylib.IAnnotation_block**)a;
    }

    /// <summary>
    /// This overload stores the given block pointer. The one-argument overload of the same name
    /// stores null instead, which leaves the ref reading as empty.
    /// </summary>
    internal static mi.Core.AnnotationBlockRef* InitAnnotationBlockRef(mi.Core.AnnotationBlockRef* a, mi.neuraylib.IAnnotation_block* ptr)
    {
        *(mi.neuraylib.IAnnotation_block**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the IValue_float pointer from a FloatValueHandle; ReadFloatValueAlt does exactly the
    /// same.
    /// </summary>
    internal static mi.neuraylib.IValue_float* ReadFloatValue(mi.Core.FloatValueHandle* a)
    {
        return *(mi.neuraylib.IValue_float**)a;
    }

    /// <summary>
    /// Like every Has check here, it views the slot as a generic IInterface pointer and reports
    /// true for any non-null value, whatever the handle's declared type. The U1 marshalling
    /// attribute makes the result cross an interop boundary as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasTextureHandle(mi.Core.TextureHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    internal static mi.Core.AnnotationListRef* WriteAnnotationListRef(mi.Core.AnnotationListRef* a, mi.neuraylib.IAnnotation_list* ptr)
    {
        *(mi.neuraylib.IAnnotation_list**)a = ptr;
        return a;
    }

    /// <summary>
    /// Because it only negates EqualKey, its result for any key and string pair, including a null
    /// pointer, follows whatever EqualKey does.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotEqualKey(Native.KeyPointer* _Left, sbyte* _Right)
    {
        // This is the negation of EqualKey applied to the key and the raw string.
        return !EqualKey(_Left, _Right);
    }

    /// <summary>
    /// Performs the same load as ReadValue on the same ValueHandle type.
    /// </summary>
    internal static mi.neuraylib.IValue* ReadValueFromHandle(mi.Core.ValueHandle* a)
    {
        return *(mi.neuraylib.IValue**)a;
    }

    /// <summary>
    /// Lets a caller tell an empty ValueHandle from a filled one before reading it with ReadValue
    /// or ReadValueFromHandle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasValueAt(mi.Core.ValueHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Non-null test for an IntValueHandle, made through the shared IInterface view of its first
    /// slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasIntValueHandle(mi.Core.IntValueHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Reports whether a FloatValueHandle holds a pointer; ReadFloatValue returns null exactly when
    /// this is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasFloatValue(mi.Core.FloatValueHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Stores an IValue_double pointer in the handle's first slot and returns the handle. Nothing
    /// is released or retained.
    /// </summary>
    internal static mi.Core.DoubleValueHandle* WriteDoubleValue(mi.Core.DoubleValueHandle* a, mi.neuraylib.IValue_double* ptr)
    {
        *(mi.neuraylib.IValue_double**)a = ptr;
        return a;
    }

    /// <summary>
    /// True when the DoubleValueHandle slot written by WriteDoubleValue is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasDoubleValue(mi.Core.DoubleValueHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Loads the IValue_double pointer; it returns null when HasDoubleValue reports false.
    /// </summary>
    internal static mi.neuraylib.IValue_double* ReadDoubleValue(mi.Core.DoubleValueHandle* a)
    {
        return *(mi.neuraylib.IValue_double**)a;
    }

    /// <summary>
    /// Non-null check for the EnumValueHandle slot that WriteEnumValue fills.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasEnumValueHandle(mi.Core.EnumValueHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Non-null check for the StringValueHandle slot read by ReadStringValue.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStringValueHandle(mi.Core.StringValueHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Stores a resource value pointer and returns the handle so it can be passed on directly.
    /// </summary>
    internal static mi.Core.ResourceValueHandle* WriteResourceValue(mi.Core.ResourceValueHandle* a, mi.neuraylib.IValue_resource* ptr)
    {
        *(mi.neuraylib.IValue_resource**)a = ptr;
        return a;
    }

    /// <summary>
    /// True when the ResourceValueHandle slot holds a pointer; ReadResourceValue returns that same
    /// pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasResourceValue(mi.Core.ResourceValueHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Loads the IValue_resource pointer without checking it, so an empty slot comes back as null.
    /// </summary>
    internal static mi.neuraylib.IValue_resource* ReadResourceValue(mi.Core.ResourceValueHandle* a)
    {
        return *(mi.neuraylib.IValue_resource**)a;
    }

    /// <summary>
    /// Reads the transaction pointer from a TransactionHandleAlt. SwapTransactions and
    /// ClearTransaction change this same slot in place.
    /// </summary>
    internal static mi.neuraylib.ITransaction* ReadTransaction(mi.Core.TransactionHandleAlt* a)
    {
        return *(mi.neuraylib.ITransaction**)a;
    }

    /// <summary>
    /// Identical to ReadMaterialDefinition; both read offset zero of a MaterialDefinitionHandle.
    /// </summary>
    internal static mi.neuraylib.IMaterial_definition* ReadMaterialDefinitionAlt(mi.Core.MaterialDefinitionHandle* a)
    {
        return *(mi.neuraylib.IMaterial_definition**)a;
    }

    /// <summary>
    /// Overwrites the material definition slot and returns the handle, with no reference-count call
    /// on either pointer.
    /// </summary>
    internal static mi.Core.MaterialDefinitionHandle* WriteMaterialDefinition(mi.Core.MaterialDefinitionHandle* a, mi.neuraylib.IMaterial_definition* ptr)
    {
        *(mi.neuraylib.IMaterial_definition**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the IValue_string pointer stored by WriteStringValue.
    /// </summary>
    internal static mi.neuraylib.IValue_string* ReadStringValue(mi.Core.StringValueHandle* a)
    {
        return *(mi.neuraylib.IValue_string**)a;
    }

    /// <summary>
    /// Stores a string value pointer into the handle's first slot and returns the handle.
    /// </summary>
    internal static mi.Core.StringValueHandle* WriteStringValue(mi.Core.StringValueHandle* a, mi.neuraylib.IValue_string* ptr)
    {
        *(mi.neuraylib.IValue_string**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the IValue_enum pointer stored by WriteEnumValue; it is null when HasEnumValueHandle
    /// is false.
    /// </summary>
    internal static mi.neuraylib.IValue_enum* ReadEnumValue(mi.Core.EnumValueHandle* a)
    {
        return *(mi.neuraylib.IValue_enum**)a;
    }

    /// <summary>
    /// Stores an enum value pointer and returns the handle for chaining.
    /// </summary>
    internal static mi.Core.EnumValueHandle* WriteEnumValue(mi.Core.EnumValueHandle* a, mi.neuraylib.IValue_enum* ptr)
    {
        *(mi.neuraylib.IValue_enum**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the IValue_bool pointer that WriteBoolValue places in a BoolValueHandle.
    /// </summary>
    internal static mi.neuraylib.IValue_bool* ReadBoolValue(mi.Core.BoolValueHandle* a)
    {
        return *(mi.neuraylib.IValue_bool**)a;
    }

    /// <summary>
    /// Stores a bool value pointer and returns the handle, replacing the slot's earlier pointer as
    /// is.
    /// </summary>
    internal static mi.Core.BoolValueHandle* WriteBoolValue(mi.Core.BoolValueHandle* a, mi.neuraylib.IValue_bool* ptr)
    {
        *(mi.neuraylib.IValue_bool**)a = ptr;
        return a;
    }

    /// <summary>
    /// Same load as ReadFloatValue over the same handle type.
    /// </summary>
    internal static mi.neuraylib.IValue_float* ReadFloatValueAlt(mi.Core.FloatValueHandle* a)
    {
        return *(mi.neuraylib.IValue_float**)a;
    }

    /// <summary>
    /// Loads the IValue_color pointer kept at offset zero of a ColorValueHandle.
    /// </summary>
    internal static mi.neuraylib.IValue_color* ReadColorValue(mi.Core.ColorValueHandle* a)
    {
        return *(mi.neuraylib.IValue_color**)a;
    }

    /// <summary>
    /// Stores a color value pointer and returns the handle.
    /// </summary>
    internal static mi.Core.ColorValueHandle* WriteColorValue(mi.Core.ColorValueHandle* a, mi.neuraylib.IValue_color* ptr)
    {
        *(mi.neuraylib.IValue_color**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the IString pointer held in a StringRef. HasStringHandle tests the same slot, and
    /// WriteStringHandle fills it.
    /// </summary>
    internal static mi.IString* ReadStringHandle(mi.Core.StringRef* a)
    {
        return *(mi.IString**)a;
    }

    /// <summary>
    /// True when the StringRef slot is non-null, viewed through the shared IInterface cast.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStringHandle(mi.Core.StringRef* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Stores an IString pointer into the StringRef and returns the ref.
    /// </summary>
    internal static mi.Core.StringRef* WriteStringHandle(mi.Core.StringRef* a, mi.IString* ptr)
    {
        *(mi.IString**)a = ptr;
        return a;
    }

    /// <summary>
    /// Stores a float value pointer. ReadFloatValue, ReadFloatValueAlt and HasFloatValue all read
    /// this slot.
    /// </summary>
    internal static mi.Core.FloatValueHandle* WriteFloatValue(mi.Core.FloatValueHandle* a, mi.neuraylib.IValue_float* ptr)
    {
        *(mi.neuraylib.IValue_float**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the call expression pointer that WriteCallExpression stores.
    /// </summary>
    internal static mi.neuraylib.IExpression_call* ReadCallExpression(mi.Core.CallExpressionHandle* a)
    {
        return *(mi.neuraylib.IExpression_call**)a;
    }

    /// <summary>
    /// Stores a call expression pointer and returns the handle.
    /// </summary>
    internal static mi.Core.CallExpressionHandle* WriteCallExpression(mi.Core.CallExpressionHandle* a, mi.neuraylib.IExpression_call* ptr)
    {
        *(mi.neuraylib.IExpression_call**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the type list pointer placed by WriteTypeList.
    /// </summary>
    internal static mi.neuraylib.IType_list* ReadTypeList(mi.Core.TypeListHandle* a)
    {
        return *(mi.neuraylib.IType_list**)a;
    }

    /// <summary>
    /// Stores an IType pointer into a TypeHandle, the slot that ReadType reads back.
    /// </summary>
    internal static mi.Core.TypeHandle* WriteTypeRef(mi.Core.TypeHandle* a, mi.neuraylib.IType* ptr)
    {
        *(mi.neuraylib.IType**)a = ptr;
        return a;
    }

    /// <summary>
    /// Stores a type list pointer and returns the handle.
    /// </summary>
    internal static mi.Core.TypeListHandle* WriteTypeList(mi.Core.TypeListHandle* a, mi.neuraylib.IType_list* ptr)
    {
        *(mi.neuraylib.IType_list**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the constant expression pointer. HasConstantExpression tells whether it is null.
    /// </summary>
    internal static mi.neuraylib.IExpression_constant* ReadConstantExpression(mi.Core.ConstantExpressionHandle* a)
    {
        return *(mi.neuraylib.IExpression_constant**)a;
    }

    /// <summary>
    /// True when the ConstantExpressionHandle slot is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasConstantExpression(mi.Core.ConstantExpressionHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Loads the generic expression pointer from an ExpressionHandle; an empty slot yields null.
    /// </summary>
    internal static mi.neuraylib.IExpression* ReadExpression(mi.Core.ExpressionHandle* a)
    {
        return *(mi.neuraylib.IExpression**)a;
    }

    /// <summary>
    /// Stores a constant expression pointer and returns the handle.
    /// </summary>
    internal static mi.Core.ConstantExpressionHandle* WriteConstantExpression(mi.Core.ConstantExpressionHandle* a, mi.neuraylib.IExpression_constant* ptr)
    {
        *(mi.neuraylib.IExpression_constant**)a = ptr;
        return a;
    }

    /// <summary>
    /// True when the ExpressionHandle slot is non-null, the case in which ReadExpression gives a
    /// usable pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasExpression(mi.Core.ExpressionHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Loads the expression list pointer that WriteExpressionList stores.
    /// </summary>
    internal static mi.neuraylib.IExpression_list* ReadExpressionList(mi.Core.ExpressionListHandle* a)
    {
        return *(mi.neuraylib.IExpression_list**)a;
    }

    /// <summary>
    /// Stores an expression pointer and returns the handle, without touching the pointer it
    /// replaces.
    /// </summary>
    internal static mi.Core.ExpressionHandle* WriteExpression(mi.Core.ExpressionHandle* a, mi.neuraylib.IExpression* ptr)
    {
        *(mi.neuraylib.IExpression**)a = ptr;
        return a;
    }

    /// <summary>
    /// True when the ExpressionListHandle slot holds a pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasExpressionList(mi.Core.ExpressionListHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Stores an expression list pointer and returns the handle.
    /// </summary>
    internal static mi.Core.ExpressionListHandle* WriteExpressionList(mi.Core.ExpressionListHandle* a, mi.neuraylib.IExpression_list* ptr)
    {
        *(mi.neuraylib.IExpression_list**)a = ptr;
        return a;
    }

    /// <summary>
    /// True when the AnnotationRef slot written by WriteAnnotation is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasAnnotationRef(mi.Core.AnnotationRef* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// True when the AnnotationBlockRef slot is non-null. It becomes false after the one-argument
    /// InitAnnotationBlockRef.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasAnnotationBlockRef(mi.Core.AnnotationBlockRef* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Loads the annotation pointer from an AnnotationRef.
    /// </summary>
    internal static mi.neuraylib.IAnnotation* ReadAnnotation(mi.Core.AnnotationRef* a)
    {
        return *(mi.neuraylib.IAnnotation**)a;
    }

    /// <summary>
    /// Same load as ReadAnnotationBlock on the same AnnotationBlockRef slot.
    /// </summary>
    internal static mi.neuraylib.IAnnotation_block* ReadAnnotationBlockValue(mi.Core.AnnotationBlockRef* a)
    {
        return *(mi.neuraylib.IAnnotation_block**)a;
    }

    /// <summary>
    /// Stores an annotation pointer and returns the ref.
    /// </summary>
    internal static mi.Core.AnnotationRef* WriteAnnotation(mi.Core.AnnotationRef* a, mi.neuraylib.IAnnotation* ptr)
    {
        *(mi.neuraylib.IAnnotation**)a = ptr;
        return a;
    }

    /// <summary>
    /// Exchanges the two raw pointers through a temporary, so each block keeps whatever reference
    /// it already held and no count changes. If a and other are the same address, the slot ends
    /// unchanged.
    /// </summary>
    internal static void SwapAnnotationBlocks(mi.Core.AnnotationBlockRef* a, mi.Core.AnnotationBlockRef* other)
    {
        mi.neuraylib.IAnnotation_block* ptr = *(mi.neuraylib.IAnnotation_block**)a;
        *(mi.neuraylib.IAnnotation_block**)a = *(mi.neuraylib.IAnnotation_block**)other;
        *(mi.neuraylib.IAnnotation_block**)other = ptr;
    }

    /// <summary>
    /// Uses the same three-step exchange for transaction slots; passing one address twice also
    /// leaves it as it was.
    /// </summary>
    internal static void SwapTransactions(mi.Core.TransactionHandleAlt* a, mi.Core.TransactionHandleAlt* other)
    {
        mi.neuraylib.ITransaction* ptr = *(mi.neuraylib.ITransaction**)a;
        *(mi.neuraylib.ITransaction**)a = *(mi.neuraylib.ITransaction**)other;
        *(mi.neuraylib.ITransaction**)other = ptr;
    }

    /// <summary>
    /// Empties the slot by writing null, without releasing what it held, and returns the handle.
    /// Afterwards ReadTransaction returns null.
    /// </summary>
    internal static mi.Core.TransactionHandleAlt* ClearTransaction(mi.Core.TransactionHandleAlt* a)
    {
        *(mi.neuraylib.ITransaction**)a = null;
        return a;
    }

    /// <summary>
    /// Null initializer for an AnnotationBlockRef. After it, HasAnnotationBlockRef returns false
    /// and ReadAnnotationBlock returns null.
    /// </summary>
    internal static mi.Core.AnnotationBlockRef* InitAnnotationBlockRef(mi.Core.AnnotationBlockRef* a)
    {
        *(mi.neuraylib.IAnnotation_block**)a = null;
        return a;
    }

    /// <summary>
    /// The tree's own address is passed both as the list head and as the allocator to EraseMap, so
    /// both views begin at offset zero of the same object.
    /// </summary>
    internal static void ResetTree(Native.TreeBase* a)
    {
        EraseMap((Native.ListHead*)a, (Native.AllocatorBase*)a);
    }

    /// <summary>
    /// Compares only the stored node pointers, never the nodes' contents, and is the exact negation
    /// of EqualNode.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotEqualNode(Native.NodeRef* a, Native.NodeRef* _Right)
    {
        return !(*(Native.NodeAllocator**)a == *(Native.NodeAllocator**)_Right);
    }

    /// <summary>
    /// Moves the iterator in place through IncrementNodeTreeIterator, then returns that same
    /// iterator, in the manner of a prefix increment.
    /// </summary>
    internal static Native.NodeRef* AdvanceNode(Native.NodeRef* a)
    {
        IncrementNodeTreeIterator((Native.IteratorRef*)a);
        return a;
    }

    /// <summary>
    /// Copies the head's first pointer into b, giving an iterator positioned at whichever node that
    /// pointer names.
    /// </summary>
    internal static Native.NodeRef* CopyNodeHead(Native.NodeHead* a, Native.NodeRef* b)
    {
        *(Native.NodeAllocator**)b = *(Native.NodeAllocator**)a;
        return b;
    }

    /// <summary>
    /// Prefix-style increment of a MapRef through IncrementMapIterator; AdvanceTree makes the same
    /// call for a TreeRef.
    /// </summary>
    internal static Native.MapRef* AdvanceMapRef(Native.MapRef* a)
    {
        IncrementMapIterator((Native.ListRef*)a);
        return a;
    }

    /// <summary>
    /// Returns the address 32 bytes past the start of the node the iterator holds. For a node at
    /// 0x1000 that is 0x1020, the start of the stored value inside each 80-byte map node, which
    /// KeyFromMapValue then reads as the key.
    /// </summary>
    internal static Native.MapValueRef* MapValueOffset(Native.MapRef* a)
    {
        return (Native.MapValueRef*)(*(byte**)a + 32);
    }

    /// <summary>
    /// Iterator inequality by raw pointer value; EqualTree is its negation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotEqualTree(Native.TreeRef* a, Native.TreeRef* _Right)
    {
        return !(*(void**)a == *(void**)_Right);
    }

    /// <summary>
    /// Sets b to the node FindMapNode returns for _Keyval and returns b, so the result can be
    /// compared with other iterators through EqualTree or NotEqualTree.
    /// </summary>
    internal static Native.MapRef* SetMapValue(Native.TreeHead* a, Native.MapRef* b, Native.KeyPointer* _Keyval)
    {
        *(void**)b = FindMapNode(a, _Keyval);
        return b;
    }

    /// <summary>
    /// Copies the tree head's first pointer into b and returns b.
    /// </summary>
    internal static Native.MapRef* CopyTreeHead(Native.TreeHead* a, Native.MapRef* b)
    {
        *(void**)b = *(void**)a;
        return b;
    }

    /// <summary>
    /// Makes the same EraseMap call as ResetTree, here on a TreeHead, again passing one address for
    /// both roles.
    /// </summary>
    internal static void ResetTreeHead(Native.TreeHead* a)
    {
        EraseMap((Native.ListHead*)a, (Native.AllocatorBase*)a);
    }

    /// <summary>
    /// Stores A_0 as the iterator's node pointer and returns the iterator.
    /// </summary>
    internal static Native.NodeRef* SetNodePointer(Native.NodeRef* a, Native.NodePointer* A_0, Native.ListNodePointer* A_1)
    {
        *(Native.NodePointer**)a = (Native.NodePointer*)A_0;
        return a;
    }

    /// <summary>
    /// Stores A_0 as the map iterator's node pointer and returns it.
    /// </summary>
    internal static Native.MapRef* SetMapPointer(Native.MapRef* a, Native.NodePointerValue* A_0, Native.ListHead* A_1)
    {
        *(Native.NodePointerValue**)a = (Native.NodePointerValue*)A_0;
        return a;
    }

    /// <summary>
    /// Stores A_0 as the tree iterator's node pointer and returns it.
    /// </summary>
    internal static Native.TreeRef* SetTreePointer(Native.TreeRef* a, Native.NodePointerValue* A_0, Native.ListHead* A_1)
    {
        *(Native.NodePointerValue**)a = (Native.NodePointerValue*)A_0;
        return a;
    }

    internal static Native.MapValueRef* IdentityPointer(Native.MapValueRef* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Equal when both iterators hold the same node address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualNode(Native.NodeRef* a, Native.NodeRef* _Right)
    {
        return *(Native.NodeAllocator**)a == *(Native.NodeAllocator**)_Right;
    }

    /// <summary>
    /// Places _Pnode in the iterator's first slot and returns the iterator.
    /// </summary>
    internal static Native.IteratorRef* SetIteratorNode(Native.IteratorRef* a, Native.NodePointer* _Pnode, Native.ListNodePointer* _Plist)
    {
        *(Native.NodePointer**)a = (Native.NodePointer*)_Pnode;
        return a;
    }

    /// <summary>
    /// Reinterprets the node head's address as a ListNodePointer; no memory is read.
    /// </summary>
    internal static Native.ListNodePointer* NodeHeadAsList(Native.NodeHead* a)
    {
        return (Native.ListNodePointer*)a;
    }

    /// <summary>
    /// Uses the same 32-byte offset into the current map node as MapValueOffset.
    /// </summary>
    internal static Native.MapValueRef* MapValueOffsetAlt(Native.MapRef* a)
    {
        return (Native.MapValueRef*)(*(byte**)a + 32);
    }

    /// <summary>
    /// Equal when both tree iterators hold the same pointer, the negation of NotEqualTree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualTree(Native.TreeRef* a, Native.TreeRef* _Right)
    {
        return *(void**)a == *(void**)_Right;
    }

    /// <summary>
    /// Steps a tree iterator with IncrementMapIterator, the routine AdvanceMapRef also uses.
    /// </summary>
    internal static Native.TreeRef* AdvanceTree(Native.TreeRef* a)
    {
        IncrementMapIterator((Native.ListRef*)a);
        return a;
    }

    /// <summary>
    /// Stores _Pnode in the iterator slot and returns the iterator.
    /// </summary>
    internal static Native.ListRef* SetTreeNode(Native.ListRef* a, Native.NodePointerValue* _Pnode, Native.ListHead* _Plist)
    {
        *(Native.NodePointerValue**)a = (Native.NodePointerValue*)_Pnode;
        return a;
    }

    /// <summary>
    /// Reinterprets the tree head's address as a ListHead, the same view ResetTreeHead hands to
    /// EraseMap.
    /// </summary>
    internal static Native.ListHead* TreeAsListHead(Native.TreeHead* a)
    {
        return (Native.ListHead*)a;
    }

    /// <summary>
    /// Reinterprets the tree head's address as its allocator.
    /// </summary>
    internal static Native.AllocatorBase* TreeAsAllocatorBase(Native.TreeHead* a)
    {
        return (Native.AllocatorBase*)a;
    }

    /// <summary>
    /// Compares the iterators' first slots as ListReference pointers; EqualIterator is its
    /// negation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NotEqualIterator(Native.IteratorRef* a, Native.IteratorRef* _Right)
    {
        return !(*(Native.ListReference**)a == *(Native.ListReference**)_Right);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualIterator(Native.IteratorRef* a, Native.IteratorRef* _Right)
    {
        return *(Native.ListReference**)a == *(Native.ListReference**)_Right;
    }

    /// <summary>
    /// Same 32-byte value offset as MapValueOffset, applied to a TreeRef.
    /// </summary>
    internal static Native.MapValueRef* PairValueOffset(Native.TreeRef* a)
    {
        return (Native.MapValueRef*)(*(byte**)a + 32);
    }

    internal static Native.AllocatorBase* AllocatorFromHead(Native.AllocatorHead* a)
    {
        return (Native.AllocatorBase*)a;
    }

    /// <summary>
    /// Replaces the head's first pointer with the node AllocateMapHead returns, using the tree's
    /// own address as the allocator. The previous pointer is overwritten here, not freed.
    /// </summary>
    internal static void AssignTreeNodeHead(Native.TreeHead* a)
    {
        *(void**)a = AllocateMapHead((Native.AllocatorBase*)a);
    }

    /// <summary>
    /// Has an empty body, so calling it releases nothing. DeallocateNodes and DeallocateNodesAlt
    /// are the routines that call delete for 40-byte nodes.
    /// </summary>
    internal static void NoOpDeallocate(Native.ListNodePointer* a, Native.NodePointer* _Ptr)
    {
    }

    internal static Native.NodeAllocator* NodeAllocatorFromHead(Native.NodeHead* a)
    {
        return (Native.NodeAllocator*)a;
    }

    internal static Native.NodeAllocator* NodeAllocatorFromSource(Native.NodeAllocatorHead* a)
    {
        return (Native.NodeAllocator*)a;
    }

    internal static Native.IteratorRef* IteratorIdentity(Native.IteratorRef* _It)
    {
        return _It;
    }

    internal static Native.MapValueRef* PointerIdentity(Native.MapValueRef* _Val)
    {
        return _Val;
    }

    internal static Native.ListNodePointer* ListNodeIdentity(Native.ListNodePointer* _Val)
    {
        return _Val;
    }

    internal static Native.ListHead* ListHeadIdentity(Native.ListHead* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The 40 passed to delete is the byte size of one node, matching the per-node multiplier in
    /// AllocateNodes for a count of one.
    /// </summary>
    internal static void DeallocateNodes(Native.NodeAllocator* _Al, Native.NodePointer* _Ptr)
    {
        delete(_Ptr, 40uL);
    }

    /// <summary>
    /// Exchanges two bytes through a temporary; the same address on both sides leaves the byte
    /// unchanged.
    /// </summary>
    internal static void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte b = *_Left;
        *_Left = *_Right;
        *_Right = b;
    }

    internal static Native.ListNodePointer* ListNodeFromHead(Native.NodeHead* a)
    {
        return (Native.ListNodePointer*)a;
    }

    internal static Native.ListNodeRef* ListNodeFromNode(Native.NodeHead* a)
    {
        return (Native.ListNodeRef*)a;
    }

    internal static Native.ListHead* ListHeadFromTree(Native.TreeHead* a)
    {
        return (Native.ListHead*)a;
    }

    /// <summary>
    /// Allocates room for _Count map nodes of 80 bytes each. For example, 51 nodes make 4080 bytes
    /// and go through new, while 52 make 4160 bytes and take AllocateLargeBlock.
    /// </summary>
    internal static Native.NodePointerValue* AllocateMapNodes(Native.AllocatorBase* a, ulong _Count)
    {
        // Guards the multiplication below against wrapping. The limit is ulong.MaxValue / 80 =
        // 230584300921369395, the same figure MaxAllocCount returns, so any count above it makes
        // _Count * 80 overflow 64 bits and _Throw_bad_array_new_length is called instead.
        if (_Count > 230584300921369395)
        {
            _Throw_bad_array_new_length();
        }
        ulong byteCount = _Count * 80;
        // Requests of 4096 bytes or more go through AllocateLargeBlock, and smaller nonzero ones through new. A
        // count of zero yields null without allocating. Memory must be released along the same
        // path that allocated it, so callers must not pick the release route independently of this
        // size split.
        void* Ptr = ((byteCount >= 4096) ? AllocateLargeBlock(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
        return (Native.NodePointerValue*)Ptr;
    }

    /// <summary>
    /// Hands the reference to ClearListBase through a cast to its base view.
    /// </summary>
    internal static void ResetListReference(Native.ListReference* a)
    {
        ClearListBase((Native.ListBaseRef*)a);
    }

    internal static Native.ListNodeRef* ListNodeFromSource(Native.ListNodeSource* a)
    {
        return (Native.ListNodeRef*)a;
    }

    /// <summary>
    /// Returns 230584300921369395, the largest count whose 80-byte product fits in a ulong. The
    /// tree argument does not affect the result.
    /// </summary>
    internal static ulong MaxMapCount(Native.TreeHead* a)
    {
        return ulong.MaxValue / 80uL;
    }

    internal static Native.AllocatorBase* AllocatorFromTree(Native.TreeHead* a)
    {
        return (Native.AllocatorBase*)a;
    }

    /// <summary>
    /// Returns the same bound that AllocateMapNodes and MaxAllocBytes check before multiplying.
    /// </summary>
    internal static ulong MaxAllocCount(Native.AllocatorBase* A_0)
    {
        return ulong.MaxValue / 80uL;
    }

    internal static Native.AllocatorBase* AllocatorFromHeadAlt(Native.AllocatorHead* a)
    {
        return (Native.AllocatorBase*)a;
    }

    /// <summary>
    /// Has an empty body; the iterator range is left untouched.
    /// </summary>
    internal static void NoOpRange(Native.IteratorRef* _First, Native.IteratorRef* _Last)
    {
    }

    internal static Native.KeyPointer* KeyPointerIdentity(Native.KeyPointer* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the key pointer as the pair's first field, which PairFirstValue later reads back.
    /// </summary>
    internal static Native.PairRef* SetPairFromKey(Native.PairRef* a, Native.KeyPointer* b)
    {
        *(Native.KeyPointer**)a = b;
        return a;
    }

    internal static Native.PairFirstRef* PairFirstIdentity(Native.PairFirstRef* a)
    {
        return a;
    }

    /// <summary>
    /// Frees one 80-byte map node, the per-node size AllocateMapNodes multiplies by.
    /// </summary>
    internal static void DeallocatePairNodes(Native.AllocatorBase* _Al, Native.NodePointerValue* _Ptr)
    {
        delete(_Ptr, 80uL);
    }

    internal static Native.KeyRef* KeyRefIdentity(Native.KeyRef* _Arg)
    {
        return _Arg;
    }

    internal static Native._Zero_then_variadic_args_t* ZeroArgsIdentity(Native._Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the old value of *_Val after storing *_New_val into it. The source slot is left as
    /// it was, so both slots end up holding the new pointer.
    /// </summary>
    internal static Native.NodePointer* ExchangePointer(Native.NodePointer** _Val, Native.NodePointer** _New_val)
    {
        Native.NodePointer* result = *_Val;
        *_Val = *_New_val;
        return result;
    }

    internal static void DeallocateNodesAlt(Native.NodeAllocator* _Al, Native.NodePointer* _Ptr)
    {
        delete(_Ptr, 40uL);
    }

    /// <summary>
    /// Copies the pointer held in *a into *_Obj; a itself is unchanged.
    /// </summary>
    internal static void AssignNodePointer(Native.NodePointerValue** _Obj, Native.NodePointerValue** a)
    {
        *_Obj = *a;
    }

    internal static sbyte* SbytePointerIdentity(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static void NoOpPointerRelease(Native.NodePointerValue** _Obj)
    {
    }

    /// <summary>
    /// Hands _Ptr to DestroyMapValue together with a zero second argument.
    /// </summary>
    internal static void ClearMapValue(Native.AllocatorBase* __unnamed000, Native.MapValueRef* _Ptr)
    {
        DestroyMapValue(_Ptr, 0u);
    }

    /// <summary>
    /// Works like ExchangePointer, except that the new pointer is read through an untyped void**
    /// slot and cast before it is stored.
    /// </summary>
    internal static Native.NodePointerValue* ExchangeMapPointer(Native.NodePointerValue** _Val, void** _New_val)
    {
        Native.NodePointerValue* pw = *_Val;
        *_Val = (Native.NodePointerValue*)(*_New_val);
        return pw;
    }

    internal static Native.ListNodePointer* ValueIdentity(Native.ListNodePointer* _Val)
    {
        return _Val;
    }

    internal static Native.ListHead* ListIdentity(Native.ListHead* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Returns the byte size for _Count 80-byte map nodes. A count of 3 gives 240, and a count of
    /// zero gives 0.
    /// </summary>
    internal static ulong MaxAllocBytes(ulong _Count)
    {
        // Checks the same bound as AllocateMapNodes before scaling. Past 230584300921369395 the
        // product _Count * 80 would wrap, so _Throw_bad_array_new_length is called first.
        if (_Count > 230584300921369395)
        {
            _Throw_bad_array_new_length();
        }
        return _Count * 80;
    }

    /// <summary>
    /// Passes the container's one address as both the node pointer and the allocator to
    /// EraseNodeTree.
    /// </summary>
    internal static void ClearListContainer(Native.ListContainer* a)
    {
        EraseNodeTree((Native.ListNodePointer*)a, (Native.NodeAllocator*)a);
    }

    internal static void ClearTreeContainer(Native.TreeContainer* a)
    {
        // The container address is passed as the tree node reference to EraseContainerTree.
        EraseContainerTree((Native.TreeNodeRef*)a);
    }

    /// <summary>
    /// Makes the same EraseNodeTree call as ClearListContainer, for a NodeHead.
    /// </summary>
    internal static void ClearNodeHead(Native.NodeHead* a)
    {
        EraseNodeTree((Native.ListNodePointer*)a, (Native.NodeAllocator*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LessKey(Native.KeyRef* a, Native.KeyPointer* _Left, Native.KeyPointer* _Right)
    {
        // Counts as "less" only when CompareKeys returns a negative value. An equal result returns false,
        // so two keys that compare equal are never ordered before one another.
        return CompareKeys(_Left, _Right) < 0;
    }

    /// <summary>
    /// Reinterprets the tree head's address as the key comparator reference that LessKey accepts.
    /// </summary>
    internal static Native.KeyRef* KeyFromTree(Native.TreeHead* a)
    {
        return (Native.KeyRef*)a;
    }

    internal static Native.AllocatorBase* AllocatorIdentity(Native.AllocatorBase* a)
    {
        return a;
    }

    internal static void ClearTreeNode(Native.TreeNodeHead* a)
    {
        // Takes the same EraseContainerTree path as ClearTreeContainer.
        EraseContainerTree((Native.TreeNodeRef*)a);
    }

    /// <summary>
    /// Returns 461168601842738790, the largest count of 40-byte nodes whose byte total fits in a
    /// ulong. It is the same bound AllocateNodes checks.
    /// </summary>
    internal static ulong MaxTreeCount(Native.NodeHead* a)
    {
        return ulong.MaxValue / 40uL;
    }

    internal static Native.KeyRef* KeyFromHead(Native.KeyHeadRef* a)
    {
        return (Native.KeyRef*)a;
    }

    internal static Native.NodeAllocator* NodeFromHead(Native.NodeHead* a)
    {
        return (Native.NodeAllocator*)a;
    }

    /// <summary>
    /// Same 40-byte bound as MaxTreeCount; the allocator argument is not read.
    /// </summary>
    internal static ulong MaxNodeCount(Native.NodeAllocator* A_0)
    {
        return ulong.MaxValue / 40uL;
    }

    internal static Native.NodeAllocator* NodeFromSource(Native.NodeAllocatorHead* a)
    {
        return (Native.NodeAllocator*)a;
    }

    internal static Native.NodeRef* NodeIdentity(Native.NodeRef* _Arg)
    {
        return _Arg;
    }

    internal static bool* BoolPointerIdentity(bool* _Arg)
    {
        return _Arg;
    }

    internal static Native.NodePointer** NodePointerArgIdentity(Native.NodePointer** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The key sits at the very start of the stored value, so the value's address doubles as the
    /// key's address.
    /// </summary>
    internal static Native.KeyPointer* KeyFromMapValue(Native.MapValueRef* _Val)
    {
        return (Native.KeyPointer*)_Val;
    }

    internal static Native.NodePointerValue** NodePointerRefIdentity(Native.NodePointerValue** _Arg)
    {
        return _Arg;
    }

    internal static bool* BoolPointerIdentity2(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores _This_arg as the pair's first field and returns the pair.
    /// </summary>
    internal static Native.PairRef* SetPairKey(Native.PairRef* a, Native.KeyPointer* _This_arg)
    {
        *(Native.KeyPointer**)a = _This_arg;
        return a;
    }

    internal static Native.piecewise_construct_t* PiecewiseIdentity(Native.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }

    internal static Native.PairRef* PairIdentity(Native.PairRef* _Arg)
    {
        return _Arg;
    }

    internal static Native.PairFirstRef* PairFirstIdentity2(Native.PairFirstRef* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies *a into *_Obj, the same step as AssignNodePointer.
    /// </summary>
    internal static void AssignNodeFromAlt(Native.NodePointerValue** _Obj, Native.NodePointerValue** a)
    {
        *_Obj = *a;
    }

    internal static Native.NodePointerValue** NodePointerRefAlt(Native.NodePointerValue** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores *_New_val into *_Val and returns the pointer it replaced; *_New_val is left as it
    /// was.
    /// </summary>
    internal static Native.NodePointerValue* ExchangeNodePointer(Native.NodePointerValue** _Val, Native.NodePointerValue** _New_val)
    {
        Native.NodePointerValue* pw = *_Val;
        *_Val = *_New_val;
        return pw;
    }

    internal static void NoOpNodePointerRelease(Native.NodePointer** _Obj)
    {
    }

    internal static Native.NodePointerValue** NodePointerRefValue(Native.NodePointerValue** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Exchange on a NodePointer slot, with the new pointer read through an untyped void** slot.
    /// </summary>
    internal static Native.NodePointer* ExchangeNodeValue(Native.NodePointer** _Val, void** _New_val)
    {
        Native.NodePointer* result = *_Val;
        *_Val = (Native.NodePointer*)(*_New_val);
        return result;
    }

    /// <summary>
    /// Same ordering as LessKey, without the comparator reference: true only for a negative
    /// CompareKeys result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LessKeyAlt(Native.KeyPointer* _Left, Native.KeyPointer* _Right)
    {
        return CompareKeys(_Left, _Right) < 0;
    }

    /// <summary>
    /// Allocates _Count nodes of 40 bytes each. 102 nodes make 4080 bytes and use new, while 103
    /// nodes make 4120 bytes and use AllocateLargeBlock.
    /// </summary>
    internal static Native.NodePointer* AllocateNodes(Native.NodeAllocator* a, ulong _Count)
    {
        // 461168601842738790 is ulong.MaxValue / 40, the value MaxNodeCount returns; any larger
        // count would make _Count * 40 wrap.
        if (_Count > 461168601842738790)
        {
            _Throw_bad_array_new_length();
        }
        ulong byteCount = _Count * 40;
        // Uses the same size split as AllocateMapNodes: AllocateLargeBlock from 4096 bytes, new below that, and
        // null for a count of zero.
        void* Ptr = ((byteCount >= 4096) ? AllocateLargeBlock(byteCount) : ((byteCount != 0) ? @new(byteCount) : null));
        return (Native.NodePointer*)Ptr;
    }

    internal static void AssignNodeRef(Native.NodePointer** _Obj, Native.NodePointer** a)
    {
        *_Obj = *a;
    }

    internal static Native.NodePointer** NodePointerArg(Native.NodePointer** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The _Exact_args_t parameter only selects this overload; the pair's first field becomes
    /// _This_arg.
    /// </summary>
    internal static Native.PairRef* SetPairFromArgs(Native.PairRef* a, Native._Exact_args_t __unnamed000, Native.KeyPointer* _This_arg)
    {
        *(Native.KeyPointer**)a = _This_arg;
        return a;
    }

    internal static Native.NodePointerValue** NodePointerRef(Native.NodePointerValue** _Arg)
    {
        return _Arg;
    }

    internal static Native.NodePointer** NodePointerValue(Native.NodePointer** _Val)
    {
        return _Val;
    }

    internal static Native.PairFirstRef* ExactArgsIdentity(Native.PairFirstRef* a, Native._Exact_args_t __unnamed000)
    {
        return a;
    }

    /// <summary>
    /// Stores _Arg in the first slot of the KeyPointerRef and returns it.
    /// </summary>
    internal static Native.KeyPointerRef* SetPairValue(Native.KeyPointerRef* a, Native.KeyPointer* _Arg)
    {
        *(Native.KeyPointer**)a = _Arg;
        return a;
    }

    /// <summary>
    /// Replaces the head's first pointer with the node AllocateNodeTreeHead returns, using the
    /// head's own address as the allocator; the previous pointer is overwritten, not freed.
    /// </summary>
    internal static void ResetNodeHead(Native.NodeHead* a)
    {
        *(Native.NodeAllocator**)a = AllocateNodeTreeHead((Native.NodeAllocator*)a);
    }

    internal static Native.PairRef* PairArgIdentity(Native.PairRef* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads back the key pointer that SetPairKey, SetPairFromKey or SetPairFromArgs stored as the
    /// pair's first field.
    /// </summary>
    internal static Native.KeyPointer* PairFirstValue(Native.PairRef* _Tuple)
    {
        return *(Native.KeyPointer**)_Tuple;
    }

    internal static Native.ListNodeRef* ListNodeArgIdentity(Native.ListNodeRef* _Arg)
    {
        return _Arg;
    }

    internal static void AssignNodePointerAlt(Native.NodePointer** _Obj, Native.NodePointer** a)
    {
        *_Obj = *a;
    }

    internal static Native.NodeAllocator* NodeAllocatorIdentity(Native.NodeAllocator* a)
    {
        return a;
    }

    internal static Native.NodePointer** NodePointerArgAlt(Native.NodePointer** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns _Where without allocating, so any object is built in storage the caller already
    /// owns.
    /// </summary>
    internal static void* PlacementNew(ulong __unnamed000, void* _Where, at.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Returns a without reading A_0, so this copy leaves the destination unchanged.
    /// </summary>
    [SpecialName]
    internal static Native.PairFirstRef* PairFirstCopy(Native.PairFirstRef* a, Native.PairFirstRef* A_0)
    {
        return a;
    }

    internal static Native.PairFirstRef* PairFirstCopy(Native.PairFirstRef* a)
    {
        return a;
    }

    internal static mi.Core.IInterface* GetInterface(mi.Core.CanvasParametersInterfaceImpl* a, mi.Core.InterfaceId* interface_id)
    {
        // The block is viewed as an interface and the lookup is delegated to CanvasParametersGetInterface.
        return CanvasParametersGetInterface((mi.Core.IInterface*)a, interface_id);
    }

    internal static mi.Core.IInterface* GetInterfaceAlt(mi.Core.CanvasParametersInterfaceImpl* a, mi.Core.InterfaceId* interface_id)
    {
        // Same cast as GetInterface, but the lookup is delegated to CanvasParametersGetInterfaceConst instead.
        return CanvasParametersGetInterfaceConst((mi.Core.IInterface*)a, interface_id);
    }

    /// <summary>
    /// Loads the canvas parameters pointer from the handle's first slot.
    /// </summary>
    internal static mi.neuraylib.ICanvas_parameters* ReadCanvasParameters(mi.Core.CanvasParametersHandleAlt* a)
    {
        return *(mi.neuraylib.ICanvas_parameters**)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetCanvasStringParameter(Canvas_parameters* a, mi.neuraylib.Canvas_parameter param, sbyte** value)
    {
        // Only these five parameters are forwarded, and each case passes the same constant it
        // matched. Any other parameter value returns false without calling TryGetCanvasParameterString.
        switch (param)
        {
            case mi.neuraylib.Canvas_parameter.CP_GAMMA:
                return TryGetCanvasParameterString(a, mi.neuraylib.Canvas_parameter.CP_GAMMA, value);
            case mi.neuraylib.Canvas_parameter.CP_MODE:
                return TryGetCanvasParameterString(a, mi.neuraylib.Canvas_parameter.CP_MODE, value);
            case mi.neuraylib.Canvas_parameter.CP_SRGB_MODE:
                return TryGetCanvasParameterString(a, mi.neuraylib.Canvas_parameter.CP_SRGB_MODE, value);
            case mi.neuraylib.Canvas_parameter.CP_PER_OBJECT_GAMMA:
                return TryGetCanvasParameterString(a, mi.neuraylib.Canvas_parameter.CP_PER_OBJECT_GAMMA, value);
            case mi.neuraylib.Canvas_parameter.CP_POSTFILTER:
                return TryGetCanvasParameterString(a, mi.neuraylib.Canvas_parameter.CP_POSTFILTER, value);
        }
        // Reached for any Canvas_parameter outside the five listed; value is not written on this
        // path.
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetCanvasUintParameter(Canvas_parameters* a, mi.neuraylib.Canvas_parameter param, uint* value)
    {
        // Uses the same five-parameter whitelist as the string getter, forwarded to TryGetCanvasParameterUint.
        switch (param)
        {
            case mi.neuraylib.Canvas_parameter.CP_GAMMA:
                return TryGetCanvasParameterUint(a, mi.neuraylib.Canvas_parameter.CP_GAMMA, value);
            case mi.neuraylib.Canvas_parameter.CP_MODE:
                return TryGetCanvasParameterUint(a, mi.neuraylib.Canvas_parameter.CP_MODE, value);
            case mi.neuraylib.Canvas_parameter.CP_SRGB_MODE:
                return TryGetCanvasParameterUint(a, mi.neuraylib.Canvas_parameter.CP_SRGB_MODE, value);
            case mi.neuraylib.Canvas_parameter.CP_PER_OBJECT_GAMMA:
                return TryGetCanvasParameterUint(a, mi.neuraylib.Canvas_parameter.CP_PER_OBJECT_GAMMA, value);
            case mi.neuraylib.Canvas_parameter.CP_POSTFILTER:
                return TryGetCanvasParameterUint(a, mi.neuraylib.Canvas_parameter.CP_POSTFILTER, value);
        }
        // Reached for any unlisted parameter; *value is left as the caller set it.
        return false;
    }

    /// <summary>
    /// Returns false without reading or writing A_0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NoCanvasParameter(re* a, uint* A_0)
    {
        return false;
    }

    /// <summary>
    /// True when the string pointer stored at ptr is null; a is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullStringPointer(rf* a, sbyte** ptr)
    {
        return *(sbyte**)ptr == null;
    }

    /// <summary>
    /// Exchanges the two IData pointers through a temporary, with no reference-count change.
    /// Aliased arguments leave the slot unchanged.
    /// </summary>
    internal static void SwapDataHandles(mi.Core.DataRef* a, mi.Core.DataRef* other)
    {
        mi.IData* ptr = *(mi.IData**)a;
        *(mi.IData**)a = *(mi.IData**)other;
        *(mi.IData**)other = ptr;
    }

    /// <summary>
    /// Stores an IData pointer into the DataRef and returns the ref.
    /// </summary>
    internal static mi.Core.DataRef* WriteDataHandle(mi.Core.DataRef* a, mi.IData* ptr)
    {
        *(mi.IData**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the INumber pointer that WriteNumber stores.
    /// </summary>
    internal static mi.INumber* ReadNumber(mi.Core.NumberRef* a)
    {
        return *(mi.INumber**)a;
    }

    /// <summary>
    /// True when the NumberRef slot is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasNumberHandle(mi.Core.NumberRef* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Stores an INumber pointer and returns the ref, replacing the earlier pointer as is.
    /// </summary>
    internal static mi.Core.NumberRef* WriteNumber(mi.Core.NumberRef* a, mi.INumber* ptr)
    {
        *(mi.INumber**)a = ptr;
        return a;
    }

    /// <summary>
    /// Loads the factory pointer from a FactoryHandle; it is null when HasFactoryHandle reports
    /// false.
    /// </summary>
    internal static mi.neuraylib.IFactory* ReadFactory(mi.Core.FactoryHandle* a)
    {
        return *(mi.neuraylib.IFactory**)a;
    }

    /// <summary>
    /// True when the FactoryHandle slot holds a pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasFactoryHandle(mi.Core.FactoryHandle* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// True when the StringSlot holds a pointer; ReadStringSlot returns that same pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStringSlot(mi.Core.StringSlot* a)
    {
        return *(mi.Core.IInterface**)a != null;
    }

    /// <summary>
    /// Loads the IString pointer from a StringSlot without checking it.
    /// </summary>
    internal static mi.IString* ReadStringSlot(mi.Core.StringSlot* a)
    {
        return *(mi.IString**)a;
    }

    /// <summary>
    /// Stores an IRef pointer into the handle's first slot and returns the handle.
    /// </summary>
    internal static mi.Core.IRefHandle* WriteReference(mi.Core.IRefHandle* a, mi.IRef* ptr)
    {
        *(mi.IRef**)a = ptr;
        return a;
    }
}
