/*
 * Declares more opaque value types for native C++ classes, together with three plain enums and an
 * empty class. Most sit in the global namespace, with a few in nested namespaces. Several of these
 * structs set a Size larger than their single field, so the runtime reserves the whole size while
 * managed code can name only the first 8 bytes, or the one byte of the byte structs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct AnnotationBlockHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct AnnotationListHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BooleanHandle
{
    private long data;
}

/// <summary>
/// With Size = 40 and only a long declared, the runtime pads the struct to 8 bytes of field plus 32
/// unnamed bytes. All 40 bytes are zero in a default value, and a copy moves all 40.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CudaCheck
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct CudaDeviceProperties
{
    private long data;
}

/// <summary>
/// The struct takes 1048 bytes: the long covers bytes 0 to 7, and the other 1040 can be reached
/// only through a pointer to the struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1048)]
[NativeCppClass]
internal struct GpuInfo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct InterfaceHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LanguageSupport
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LightprofileHandle
{
    private long data;
}

/// <summary>
/// LoggerCallback is public, as is TransactionApi below, so code outside the assembly can declare
/// values of these types. They remain opaque there.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct LoggerCallback
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LoggerHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct MDLDistillerData
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MapHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Material
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MatrixHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct RefHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct RenderBuffer
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct RenderTarget
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct RenderTargetBuffer
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct RenderTargetHDR
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct RenderTargetLDR
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct Render_target
{
    private long data;

    /// <summary>
    /// Declaring Canvas_info inside Render_target adds nothing to the outer layout. Render_target
    /// stays 64 bytes, and Render_target.Canvas_info is a separate 48-byte type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct Canvas_info
    {
        private long data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct RendererExternal
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
public struct TransactionApi
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TransactionHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 176)]
[NativeCppClass]
internal struct VcaCluster_unmanaged
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VectorHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ErrorMessageHandle
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct re
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct rf
{
    private long data;
}

/// <summary>
/// The members take implicit values from 0 in order, so Bool is 0, Float is 2 and Vector3 is 6.
/// Inserting a member shifts every value after it.
/// </summary>
internal enum eAttributeType
{
    Bool,
    Int,
    Float,
    Double,
    String,
    Color,
    Vector3
}

internal enum Progress
{
    NotStarted,
    Started,
    Finished
}

/// <summary>
/// uninitialized, initializing and initialized are 0, 1 and 2, so a default value of this enum is
/// uninitialized.
/// </summary>
internal enum __scrt_native_startup_state
{
    uninitialized,
    initializing,
    initialized
}

internal class ThisModule
{
}

namespace Daldarix.cpp
{
    /// <summary>
    /// Size = 16 with one long leaves 8 unnamed bytes after the field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct WrappedDelegates
    {
        private long data;
    }
}

namespace ae
{
    /// <summary>
    /// The ae and at namespaces each declare their own __clr_placement_new_t. These are distinct
    /// types and do not clash, each exactly one byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte data;
    }
}

namespace at
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct __clr_placement_new_t
    {
        private byte data;
    }
}
