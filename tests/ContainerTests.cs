/*
 * Exercises the native device-properties and canvas-info vectors directly. Each list starts as a
 * zeroed 24-byte header on the stack. Records are pushed one at a time, read back by index and
 * cleared, after which the header's first word must be null.
 */
using System.Runtime.InteropServices;
using Xunit;

public unsafe class ContainerTests
{
    [Fact]
    public void DeviceListKeepsEveryRecordAcrossGrowth()
    {
        // Zeroing all 24 bytes gives an empty vector. Five pushes of the same stack record with
        // different first ints show that every stored record is a separate copy that survives
        // growth.
        byte* list = stackalloc byte[24];
        new System.Span<byte>(list, 24).Clear();
        byte* record = stackalloc byte[40];
        for (int i = 0; i < 5; i++)
        {
            *(int*)record = i;
            Module1.PushDeviceProperties((Native.DevicePropertiesVector*)list, (CudaDeviceProperties*)record);
        }
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i, *(int*)Module1.GetDevicePropertiesAt((Native.DevicePropertiesVector*)list, (ulong)i));
        }
        Module1.ClearDeviceProperties((Native.DevicePropertiesVector*)list);
        Assert.True(*(void**)list == null);
    }

    [Fact]
    public void CanvasInfoListOwnsCopiesOfTheNames()
    {
        byte* list = stackalloc byte[24];
        new System.Span<byte>(list, 24).Clear();
        byte* record = stackalloc byte[48];
        new System.Span<byte>(record, 48).Clear();
        sbyte* name = (sbyte*)Marshal.StringToHGlobalAnsi("result");
        *(sbyte**)record = name;
        for (int i = 0; i < 3; i++)
        {
            *(int*)(record + 16) = i;
            Module1.AddCanvasInfo((Native.CanvasInfoVector*)list, (Render_target.Canvas_info*)record);
        }
        // The source name is freed before reading back, so matching "result" strings show each
        // stored record holds its own copy of the name.
        Marshal.FreeHGlobal((System.IntPtr)name);
        for (int i = 0; i < 3; i++)
        {
            byte* info = (byte*)Module1.CanvasInfoAt((Native.CanvasInfoVector*)list, (ulong)i);
            Assert.Equal("result", new string(*(sbyte**)info));
            Assert.Equal(i, *(int*)(info + 16));
        }
        Module1.ClearCanvasInfos((Native.CanvasInfoVector*)list);
        Assert.True(*(void**)list == null);
    }
}
