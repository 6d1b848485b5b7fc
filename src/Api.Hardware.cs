using System;
using System.Runtime.InteropServices;
using Cuda;
using static Cuda.CudaRuntime;

public unsafe partial class Api
{
    private static void InitHardware()
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static uint GetHighestGpuId()
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static void GetGpuName(uint index, sbyte** name)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static int GetGpuProcessourCount(uint index)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static long GetGpuMemorySize(uint index)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static int GetGpuCudaDeviceId(uint index)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static int GetGpuCudaComputeCapabilityMajor(uint index)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static int GetGpuCudaComputeCapabilityMinor(uint index)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static void EnableResource(uint index, sbyte* renderer, bool enable)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static bool IsResourceEnabled(uint index, sbyte* renderer)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static void ChangeRenderDevice(bool enableGpu, bool enableCpu)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static void SetCpuLoad(float limit)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    public static float GetCpuLoad()
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }
}

internal unsafe partial class Module1
{
    // Negative until InitHardware has counted them.
    internal static int aqd = -1;
    internal static int aqe = -1;
    internal static int aqf = -1;
    internal static CudaCheck* brb;
    internal static GpuInfo* ccw;

    internal static CudaCheck* gra(CudaCheck* self)
    {
        // Valid flag 0, driver version 4, runtime version 8, device count 12, the vector of
        // CudaDeviceProperties records 16..40. Valid: a device and a driver as new as the runtime.
        byte* block = (byte*)self;
        NativeMemory.Clear(block, 40);
        cudaDriverGetVersion((int*)(block + 4));
        cudaRuntimeGetVersion((int*)(block + 8));
        if (cudaGetDeviceCount((int*)(block + 12)) != cudaError.cudaSuccess)
        {
            *(int*)(block + 12) = 0;
        }
        // A record: compute capability major 0 and minor 4, multiprocessor count 8, global memory
        // in bytes 16; 24..40 unused.
        byte* record = stackalloc byte[40];
        cudaDeviceProp properties;
        for (int device = 0; device < *(int*)(block + 12); device++)
        {
            cudaGetDeviceProperties(&properties, device);
            NativeMemory.Clear(record, 40);
            *(int*)record = properties.major;
            *(int*)(record + 4) = properties.minor;
            *(int*)(record + 8) = properties.multiProcessorCount;
            *(ulong*)(record + 16) = properties.totalGlobalMem;
            PushDeviceProperties((Native.NativeSlot*)(block + 16), (CudaDeviceProperties*)record);
        }
        *block = (byte)(grg(self) > 0 && grf(self) >= grh(self) ? 1 : 0);
        return self;
    }

    internal static int grf(CudaCheck* self)
    {
        return *(int*)((byte*)self + 4);
    }

    internal static int grg(CudaCheck* self)
    {
        return *(int*)((byte*)self + 12);
    }

    internal static int grh(CudaCheck* self)
    {
        return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// -1, never a compute capability, for a device that the check has no record of.
    /// </summary>
    internal static int gri(CudaCheck* self, int device)
    {
        byte* record = CudaDeviceRecord(self, device);
        return record == null ? -1 : *(int*)record;
    }

    internal static int grj(CudaCheck* self, int device)
    {
        byte* record = CudaDeviceRecord(self, device);
        return record == null ? -1 : *(int*)(record + 4);
    }

    internal static byte* CudaDeviceRecord(CudaCheck* self, int device)
    {
        return (uint)device < (uint)grg(self) ? (byte*)GetDevicePropertiesAt((Native.NativeSlot*)((byte*)self + 16), (ulong)device) : null;
    }

    internal static GpuInfo* gup(GpuInfo* self)
    {
        // Driver version 0, SLI enabled 4, the driver's branch 8..72 (a string of
        // NVAPI_SHORT_STRING_MAX bytes); the rest is unused.
        NativeMemory.Clear(self, 1048);
        return self;
    }

    internal static NvAPI_Status guv(GpuInfo* self)
    {
        // SLI links physical GPUs into fewer logical ones.
        IntPtr* gpus = stackalloc IntPtr[NVAPI_MAX_PHYSICAL_GPUS];
        uint physical = 0;
        uint logical = 0;
        NvAPI_Status status = NvAPI_SYS_GetDriverAndBranchVersion((uint*)self, (sbyte*)self + 8);
        if (status == NvAPI_Status.NVAPI_OK)
        {
            status = NvAPI_EnumPhysicalGPUs(gpus, &physical);
        }
        if (status == NvAPI_Status.NVAPI_OK)
        {
            status = NvAPI_EnumLogicalGPUs(gpus, &logical);
        }
        *((byte*)self + 4) = (byte)(logical < physical ? 1 : 0);
        return status;
    }

    internal static bool gut(GpuInfo* self)
    {
        return *((byte*)self + 4) != 0;
    }
}
