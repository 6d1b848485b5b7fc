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
        Module1.ikd();
        Module1.aqd = Module1.aqe = Module1.aqf = -1;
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
        NvApiLibrary.SliEnabled = true;
        Assert.Equal(NvApiLibrary.NvAPI_Status.NVAPI_OK, Module1.GpuInfo_Initialize());
        Assert.Equal(NvApiLibrary.DriverVersion, Module1.GpuInfo_DrvVersion());
        Assert.True(Module1.GpuInfo_SLIEnabled());
    }

    [Fact]
    public void WithoutADeviceCudaIsNotValid()
    {
        Assert.False(Module1.CudaCheck_IsValid());
        Assert.Equal(0, Module1.CudaCheck_GetDriverVersion());
        Assert.Equal(0, Module1.CudaCheck_GetDeviceCount());
        Assert.Equal(-1, Module1.CudaCheck_GetComputeCapabilityMajorVersion(0));
    }

    [Fact]
    public void NvApiWithoutADeviceFindsNoneAndFillsNothing()
    {
        Assert.Equal(NvApiLibrary.NvAPI_Status.NVAPI_NVIDIA_DEVICE_NOT_FOUND, Module1.GpuInfo_Initialize());
        Assert.Equal(0u, Module1.GpuInfo_DrvVersion());
        Assert.False(Module1.GpuInfo_SLIEnabled());
    }
}
