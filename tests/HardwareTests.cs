/*
 * Checks the hardware queries against devices added to the CUDA runtime list and against the NvApi
 * SLI setting. The constructor and Dispose both drop the cached hardware instances and set the
 * cached memory, GPU and CPU counts back to -1. Dispose also clears the devices, turns SLI off and
 * shuts neuray down. So each test computes its figures afresh on an empty machine.
 */
using System;
using System.IO;
using System.Linq;
using Cuda;
using log4net.Core;
using NvApi;
using Xunit;

/// <summary>
/// Each test starts and ends with no device, no neuray and the hardware caches dropped.
/// </summary>
public unsafe class HardwareTests : IDisposable
{
    /// <summary>
    /// One device description shared by the tests: compute capability 8.6, 28 multiprocessors, and
    /// 8ul &lt;&lt; 30 = 8589934592 bytes, 8 GiB.
    /// </summary>
    private static readonly CudaDevice gpu = new CudaDevice { Name = "Test GPU 8GB", Major = 8, Minor = 6, MultiProcessorCount = 28, TotalGlobalMem = 8ul << 30 };

    public HardwareTests()
    {
        DropCaches();
    }

    public void Dispose()
    {
        CudaRuntime.Devices.Clear();
        NvApiLibrary.SliEnabled = false;
        Module1.Api_Shutdown();
        DropCaches();
    }

    private static void DropCaches()
    {
        Module1.ReleaseHardwareInstances();
        Module1.PhysicalMemoryMb = Module1.GpuCount = Module1.CpuCount = -1;
    }

    [Fact]
    public void HardwareFiguresComeFromTheMachineAndTheGpuDescriptions()
    {
        CudaRuntime.Devices.Add(gpu);
        Module1.Api_InitializeNeuray();
        // MemTotal is the first line of /proc/meminfo, given in kB. For example, 16318464 kB /
        // 1024 = 15936, which Api_GetPhysicalMemory must return as whole megabytes.
        long memTotalKb = long.Parse(File.ReadLines("/proc/meminfo").First().Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]);
        Assert.Equal(memTotalKb / 1024, Module1.Api_GetPhysicalMemory());
        Assert.Equal(Environment.ProcessorCount, Module1.Api_GetCpuProcessourCount());
        Assert.Equal(1, Module1.Api_GetNumberOfGpus());

        // With one device, the highest GPU id is the id the per-GPU calls take, and its CUDA
        // device id of 0 ties it to the first device in the list.
        uint id = Module1.Api_GetHighestGpuId();
        sbyte* name;
        Module1.Api_GetGpuName(id, &name);
        Assert.Equal("Test GPU 8GB", new string(name));
        Assert.Equal(28, Module1.Api_GetGpuProcessourCount(id));
        Assert.Equal(8L << 30, Module1.Api_GetGpuMemorySize(id));
        Assert.Equal(0, Module1.Api_GetGpuCudaDeviceId(id));
        Assert.Equal(8, Module1.Api_GetGpuCudaComputeCapabilityMajor(id));
        Assert.Equal(6, Module1.Api_GetGpuCudaComputeCapabilityMinor(id));
    }

    [Fact]
    public void RenderResourcesAreSwitchedPerRenderer()
    {
        CudaRuntime.Devices.Add(gpu);
        Module1.Api_InitializeNeuray();
        uint id = Module1.Api_GetHighestGpuId();
        fixed (byte* iray = "iray\0"u8, irt = "irt\0"u8)
        {
            // Enabling is kept per renderer name. Turning the GPU off for iray and the CPU off for
            // irt leaves each renderer's other setting on.
            Module1.Api_EnableGpu(id, (sbyte*)iray, false);
            Module1.Api_EnableCpu((sbyte*)irt, false);
            Assert.False(Module1.Api_IsGpuEnabled(id, (sbyte*)iray));
            Assert.True(Module1.Api_IsGpuEnabled(id, (sbyte*)irt));
            Assert.True(Module1.Api_IsCpuEnabled((sbyte*)iray));
            Assert.False(Module1.Api_IsCpuEnabled((sbyte*)irt));

            // Api_ChangeRenderDevice(false, true) turns the GPU off and the CPU on for both
            // renderers at once, as the next two asserts check.
            Module1.Api_ChangeRenderDevice(false, true);
            Assert.False(Module1.Api_IsGpuEnabled(id, (sbyte*)iray) || Module1.Api_IsGpuEnabled(id, (sbyte*)irt));
            Assert.True(Module1.Api_IsCpuEnabled((sbyte*)iray) && Module1.Api_IsCpuEnabled((sbyte*)irt));
        }
        Module1.Api_SetCpuLoad(1.5f);
        Assert.Equal(1.5f, Module1.Api_GetCpuLoad());
    }

    [Fact]
    public void CudaCheckReadsTheRuntimeAndItsDevices()
    {
        CudaRuntime.Devices.Add(gpu);
        Assert.True(Module1.CudaCheck_IsValid());
        Assert.Equal(CudaRuntime.DriverVersion, Module1.CudaCheck_GetDriverVersion());
        Assert.Equal(CudaRuntime.CUDART_VERSION, Module1.CudaCheck_GetRuntimeVersion());
        Assert.Equal(1, Module1.CudaCheck_GetDeviceCount());
        Assert.Equal(8, Module1.CudaCheck_GetComputeCapabilityMajorVersion(0));
        Assert.Equal(6, Module1.CudaCheck_ComputeCapabilityMinorVersion(0));
    }

    [Fact]
    public void GpuInfoReadsTheDriverVersionAndSli()
    {
        CudaRuntime.Devices.Add(gpu);
        CudaRuntime.Devices.Add(gpu);
        // With two devices and SliEnabled set, NvApi enumerates two physical GPUs but only one
        // logical GPU.
        NvApiLibrary.SliEnabled = true;
        Assert.Equal(NvApiLibrary.NvAPI_Status.NVAPI_OK, Module1.GpuInfo_Initialize());
        Assert.Equal(NvApiLibrary.DriverVersion, Module1.GpuInfo_DrvVersion());
        Assert.True(Module1.GpuInfo_SLIEnabled());
    }

    [Fact]
    public void WithoutADeviceThereIsNoGpuAndCudaIsNotValid()
    {
        // No device is added here, so the results are 0 GPUs, highest id 0, driver version 0, and
        // -1 for a compute capability query.
        Module1.Api_InitializeNeuray();
        Assert.Equal(0, Module1.Api_GetNumberOfGpus());
        Assert.Equal(0u, Module1.Api_GetHighestGpuId());
        Assert.False(Module1.CudaCheck_IsValid());
        Assert.Equal(0, Module1.CudaCheck_GetDriverVersion());
        Assert.Equal(0, Module1.CudaCheck_GetDeviceCount());
        Assert.Equal(-1, Module1.CudaCheck_GetComputeCapabilityMajorVersion(0));
    }

    [Fact]
    public void AnUnknownGpuIndexHasNoFiguresAndCannotBeEnabled()
    {
        CudaRuntime.Devices.Add(gpu);
        Module1.Api_InitializeNeuray();
        sbyte* name;
        // Index 2 is past the single device. The name stays null and the numeric figures come back
        // as -1.
        Module1.Api_GetGpuName(2, &name);
        Assert.True(name == null);
        Assert.Equal(-1, Module1.Api_GetGpuProcessourCount(2));
        Assert.Equal(-1L, Module1.Api_GetGpuMemorySize(2));
        Assert.Equal(-1, Module1.CudaCheck_ComputeCapabilityMinorVersion(1));
        LogCapture.Clear();
        fixed (byte* iray = "iray\0"u8)
        {
            Module1.Api_EnableGpu(2, (sbyte*)iray, true);
            Assert.False(Module1.Api_IsGpuEnabled(2, (sbyte*)iray));
        }
        Assert.Equal(Level.Error, LogCapture.LevelOf("Enabling GPU 2 for iray failed."));
    }

    [Fact]
    public void NvApiWithoutADeviceFindsNoneAndFillsNothing()
    {
        // With no device, initializing returns NVAPI_NVIDIA_DEVICE_NOT_FOUND, and the driver
        // version and SLI then read as 0 and false.
        Assert.Equal(NvApiLibrary.NvAPI_Status.NVAPI_NVIDIA_DEVICE_NOT_FOUND, Module1.GpuInfo_Initialize());
        Assert.Equal(0u, Module1.GpuInfo_DrvVersion());
        Assert.False(Module1.GpuInfo_SLIEnabled());
    }
}
