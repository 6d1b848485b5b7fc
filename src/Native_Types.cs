/*
 * Declares opaque value types that only reserve a fixed number of bytes; managed code never reads
 * their contents, since each field is private and no member touches it. Each struct has one field
 * and an explicit Size, so managed code can hold, pass or point to the storage as a whole. The
 * field type sets the alignment: most use a long, a group uses an int, and the color structs use a
 * float. UnsafeValueType marks some of them, including every long-field Blob struct except Blob8.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size asks for 27 bytes, but the long field names only the first 8. The other 19 have no name and
/// can be reached only through a pointer to the whole struct. UnsafeValueType marks it as holding
/// an unmanaged buffer that could overflow.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 27)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob27
{
    /// <summary>
    /// The only field. It gives the struct 8-byte alignment and is never read or written by managed
    /// code.
    /// </summary>
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 133)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob133
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 134)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob134
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 135)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob135
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob136
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 137)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob137
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 144)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob144
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 29)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob29
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 149)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob149
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 31)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob31
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 35)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob35
{
    private long data;
}

/// <summary>
/// Shares its 36-byte size with Blob36B and Blob36C, which hold an int instead of a long. The field
/// type gives this one 8-byte alignment against their 4, and only this one carries UnsafeValueType,
/// so the three are not interchangeable.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob36A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 37)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob37
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 38)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob38
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 39)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob39
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob40
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 41)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob41
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 42)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob42
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 43)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob43
{
    private long data;
}

/// <summary>
/// Three structs reserve 44 bytes: this one with a long field and UnsafeValueType, and Blob44B and
/// Blob44C with an int field and no UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob44A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 47)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob47
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob48
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 49)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob49
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 50)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob50
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 51)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob51
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob52A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 54)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob54
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 55)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob55
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob56
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 62)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob62
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 63)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob63
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 66)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob66
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 67)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob67
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 68)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob68
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 71)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob71
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 74)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob74
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 22)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob22
{
    private long data;
}

/// <summary>
/// Matches Blob76B in size, as Blob84A matches Blob84B and Blob52A matches Blob52B. In each pair
/// the A form aligns to 8 bytes and the B form to 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 76)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob76A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 77)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob77
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 81)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob81
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 83)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob83
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 84)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob84A
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 85)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob85
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 87)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob87
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob88
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 89)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob89
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 90)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob90
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob96
{
    private long data;
}

/// <summary>
/// From here the Blob structs use an int field, so they align to 4 bytes, and none has
/// UnsafeValueType. Every size is a multiple of 4; for example, 20 bytes holds five ints.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct Blob20A
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct Blob28A
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct Blob36B
{
    private int data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 44)]
internal struct Blob44B
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct Blob12A
{
    private int data;
}

/// <summary>
/// Declared the same way as Blob20A but still a distinct type, so a Blob20A value cannot be passed
/// where a Blob20B is expected.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct Blob20B
{
    private int data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct Blob28B
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct Blob36C
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct Blob44C
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 52)]
[NativeCppClass]
internal struct Blob52B
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
internal struct Blob60
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 76)]
[NativeCppClass]
internal struct Blob76B
{
    private int data;
}

/// <summary>
/// Same layout as Blob12A, kept apart as its own type in the same way as Blob20A and Blob20B.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct Blob12B
{
    private int data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 84)]
internal struct Blob84B
{
    private int data;
}

/// <summary>
/// Annotation, ArrayOfInts, ArrayOfStrings and ClusterManager_Unmanaged each reserve 16 bytes, room
/// for two 8-byte values, and only the first is named.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct Annotation
{
    private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct ArrayOfInts
{
    private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct ArrayOfStrings
{
    private long data;
}

/// <summary>
/// 24 bytes, three 8-byte slots, of which the field names only the first. AttributeSet has the same
/// layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct AttributeEntry
{
    private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct AttributeSet
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 112)]
[NativeCppClass]
internal struct Camera
{
    private long data;
}

/// <summary>
/// Canvas and Canvas_parameters are the only named structs here that carry UnsafeValueType. They
/// reserve 88 and 80 bytes.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 88)]
[UnsafeValueType]
internal struct Canvas
{
    private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 80)]
[UnsafeValueType]
internal struct Canvas_parameters
{
    private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct ClusterManager_Unmanaged
{
    private long data;
}

/// <summary>
/// A float field gives 4-byte alignment. 12 bytes is room for three floats, and the 16 bytes of
/// Color4F is room for four.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct Color3F
{
    private float data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct Color4F
{
    private float data;
}

/// <summary>
/// Size equals the field's 8 bytes, so here the field covers the whole struct and no bytes are left
/// unnamed.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Blob8
{
    private long data;
}

/// <summary>
/// 32 bytes with a long field, four 8-byte slots, and no UnsafeValueType.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct ComplexData
{
    private long data;
}
