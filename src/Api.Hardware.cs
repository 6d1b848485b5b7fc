/*
 * Reports the machine's memory, processor and GPU counts and switches CPUs and GPUs on or off for
 * named renderers, through neuray's rendering configuration; device details also come from the
 * CUDA runtime and NVAPI. Each Api call here fetches the rendering configuration afresh and
 * releases it before returning, so no configuration handle is kept between calls. InitHardware
 * fills the Module1 counters that start at -1; the GPU count is read only once neuray exists.
 * ConstructCudaCheck and ConstructGpuInfo fill raw blocks at fixed byte offsets, and the Read
 * functions take values back out of those same offsets.
 */
using System;
using System.Runtime.InteropServices;
using Cuda;
using mi.Core;
using mi.neuraylib;
using static Cuda.CudaRuntime;

public unsafe partial class Api
{
    /// <summary>
    /// Memory in megabytes. Without neuray there is no rendering configuration to count the GPUs,
    /// so their count stays unknown.
    /// </summary>
    private static void InitHardware()
    {
        // GC reports the available memory in bytes; shifting right by 20 divides by 1,048,576, so
        // 17,179,869,184 bytes become 16,384 MB.
        Module1.PhysicalMemoryMb = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        Module1.CpuCount = Environment.ProcessorCount;
        if (Module1.NeurayInstance != null)
        {
            IRendering_configuration* configuration = RenderingConfiguration();
            Module1.GpuCount = (int)IRendering_configuration.get_gpu_count(configuration);
            Release(configuration);
        }
    }

    /// <summary>
    /// Each call returns a new reference to the component, and every caller here releases it once
    /// done.
    /// </summary>
    private static IRendering_configuration* RenderingConfiguration()
    {
        return INeuray.get_api_component<IRendering_configuration>(Module1.NeurayInstance);
    }

    private static void Release(void* handle)
    {
        IInterface.release((IInterface*)handle);
    }

    public static uint GetHighestGpuId()
    {
        IRendering_configuration* configuration = RenderingConfiguration();
        uint id = IRendering_configuration.get_highest_gpu_id(configuration);
        Release(configuration);
        return id;
    }

    private static IGpu_description* GpuDescription(uint index)
    {
        IRendering_configuration* configuration = RenderingConfiguration();
        IGpu_description* gpu = IRendering_configuration.get_gpu_description(configuration, index);
        Release(configuration);
        return gpu;
    }

    /// <summary>
    /// One figure of the GPU that index names; -1 when it names none.
    /// </summary>
    private static long ReadGpu(uint index, delegate*<IGpu_description*, long> read)
    {
        // GpuDescription has already released the configuration; the description is a separate
        // handle, released here after the read.
        IGpu_description* gpu = GpuDescription(index);
        if (gpu == null)
        {
            return -1;
        }
        // The reader is a static function pointer, so each getter below passes a local static
        // function without allocating a delegate.
        long value = read(gpu);
        Release(gpu);
        return value;
    }

    /// <summary>
    /// Null for an index that names no GPU.
    /// </summary>
    public static void GetGpuName(uint index, sbyte** name)
    {
        IGpu_description* gpu = GpuDescription(index);
        *name = null;
        if (gpu != null)
        {
            *name = IGpu_description.get_name(gpu);
            Release(gpu);
        }
    }

    public static int GetGpuProcessourCount(uint index)
    {
        // The long result is narrowed to int; the -1 for a missing GPU stays -1.
        return (int)ReadGpu(index, &ProcessorCount);
        static long ProcessorCount(IGpu_description* gpu) => IGpu_description.get_processor_count(gpu);
    }

    /// <summary>
    /// In bytes.
    /// </summary>
    public static long GetGpuMemorySize(uint index)
    {
        // Memory size stays a long, since a byte count above about 2 GB would not fit an int.
        return ReadGpu(index, &MemorySize);
        static long MemorySize(IGpu_description* gpu) => (long)IGpu_description.get_memory_size(gpu);
    }

    public static int GetGpuCudaDeviceId(uint index)
    {
        return (int)ReadGpu(index, &CudaDeviceId);
        static long CudaDeviceId(IGpu_description* gpu) => IGpu_description.get_cuda_device_id(gpu);
    }

    public static int GetGpuCudaComputeCapabilityMajor(uint index)
    {
        return (int)ReadGpu(index, &Major);
        static long Major(IGpu_description* gpu) => IGpu_description.get_compute_capability_major(gpu);
    }

    public static int GetGpuCudaComputeCapabilityMinor(uint index)
    {
        return (int)ReadGpu(index, &Minor);
        static long Minor(IGpu_description* gpu) => IGpu_description.get_compute_capability_minor(gpu);
    }

    public static void EnableResource(uint index, sbyte* renderer, bool enable)
    {
        IRendering_configuration* configuration = RenderingConfiguration();
        // An index of 0xFFFFFFFF selects the CPU instead of a GPU; any non-zero result counts as
        // failure and is logged.
        int result = index == 0xFFFFFFFF ? IRendering_configuration.set_cpu_enabled(configuration, renderer, enable) : IRendering_configuration.set_gpu_enabled(configuration, renderer, index, enable);
        Release(configuration);
        if (result != 0)
        {
            log.Error((enable ? "Enabling" : "Disabling") + " GPU " + index + " for " + new string(renderer) + " failed.");
        }
    }

    public static bool IsResourceEnabled(uint index, sbyte* renderer)
    {
        IRendering_configuration* configuration = RenderingConfiguration();
        bool enabled = index == 0xFFFFFFFF ? IRendering_configuration.get_cpu_enabled(configuration, renderer) : IRendering_configuration.get_gpu_enabled(configuration, renderer, index);
        Release(configuration);
        return enabled;
    }

    public static void ChangeRenderDevice(bool enableGpu, bool enableCpu)
    {
        // Every GPU and the CPU, for the photoreal ("iray") and the interactive ("irt") renderer.
        fixed (byte* iray = "iray\0"u8, irt = "irt\0"u8)
        {
            // The literals carry an explicit "\0" so the pinned bytes form zero-terminated C
            // strings, and fixed yields the pointers the native calls read.
            ChangeRenderDevice((sbyte*)iray, enableGpu, enableCpu);
            ChangeRenderDevice((sbyte*)irt, enableGpu, enableCpu);
        }
    }

    private static void ChangeRenderDevice(sbyte* renderer, bool enableGpu, bool enableCpu)
    {
        EnableCpu(renderer, enableCpu);
        // Counts down from the highest GPU id while the id is above 0, so a highest id of 2 visits
        // 2 and then 1.
        for (uint id = GetHighestGpuId(); id > 0; id--)
        {
            EnableGpu(id, renderer, enableGpu);
        }
    }

    /// <summary>
    /// The load is how many CPU cores rendering may use.
    /// </summary>
    public static void SetCpuLoad(float limit)
    {
        IRendering_configuration* configuration = RenderingConfiguration();
        IRendering_configuration.set_cpu_load(configuration, limit);
        Release(configuration);
    }

    public static float GetCpuLoad()
    {
        IRendering_configuration* configuration = RenderingConfiguration();
        float load = IRendering_configuration.get_cpu_load(configuration);
        Release(configuration);
        return load;
    }
}

internal unsafe partial class Module1
{
    // Negative until InitHardware has counted them.
    internal static int PhysicalMemoryMb = -1;
    internal static int GpuCount = -1;
    internal static int CpuCount = -1;
    internal static CudaCheck* CudaCheckInstance;
    internal static GpuInfo* GpuInfoInstance;

    internal static CudaCheck* ConstructCudaCheck(CudaCheck* self)
    {
        // Valid flag 0, driver version 4, runtime version 8, device count 12, the vector of
        // CudaDeviceProperties records 16..40. Valid: a device and a driver as new as the runtime.
        byte* block = (byte*)self;
        // Zeroing the first 40 bytes means a failed version query leaves that version at 0, and
        // the vector at 16 starts as three null pointers, which is empty.
        NativeMemory.Clear(block, 40);
        cudaDriverGetVersion((int*)(block + 4));
        cudaRuntimeGetVersion((int*)(block + 8));
        // When counting fails, the count is forced to 0, so the loop reads no properties and the
        // valid flag ends up 0.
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
            // One stack record serves every device and is cleared first, so bytes 24 to 40 never
            // carry data from the previous device.
            NativeMemory.Clear(record, 40);
            *(int*)record = properties.major;
            *(int*)(record + 4) = properties.minor;
            *(int*)(record + 8) = properties.multiProcessorCount;
            *(ulong*)(record + 16) = properties.totalGlobalMem;
            PushDeviceProperties((Native.DevicePropertiesVector*)(block + 16), (CudaDeviceProperties*)record);
        }
        *block = (byte)(ReadCudaDeviceCount(self) > 0 && ReadCudaDriverVersion(self) >= ReadCudaRuntimeVersion(self) ? 1 : 0);
        // For example, one device with driver version 12000 and runtime 11080 gives a valid flag
        // of 1; a driver of 11000 against the same runtime gives 0.
        return self;
    }

    internal static int ReadCudaDriverVersion(CudaCheck* self)
    {
        return *(int*)((byte*)self + 4);
    }

    internal static int ReadCudaDeviceCount(CudaCheck* self)
    {
        return *(int*)((byte*)self + 12);
    }

    internal static int ReadCudaRuntimeVersion(CudaCheck* self)
    {
        return *(int*)((byte*)self + 8);
    }

    /// <summary>
    /// -1, never a compute capability, for a device that the check has no record of.
    /// </summary>
    internal static int ReadComputeCapabilityMajor(CudaCheck* self, int device)
    {
        byte* record = CudaDeviceRecord(self, device);
        return record == null ? -1 : *(int*)record;
    }

    internal static int ReadComputeCapabilityMinor(CudaCheck* self, int device)
    {
        byte* record = CudaDeviceRecord(self, device);
        return record == null ? -1 : *(int*)(record + 4);
    }

    internal static byte* CudaDeviceRecord(CudaCheck* self, int device)
    {
        // Casting to uint turns a negative device into a huge value, so one comparison rejects
        // both cases: device -1 becomes 4294967295, never below the count, and gives null.
        return (uint)device < (uint)ReadCudaDeviceCount(self) ? (byte*)GetDevicePropertiesAt((Native.DevicePropertiesVector*)((byte*)self + 16), (ulong)device) : null;
    }

    internal static GpuInfo* ConstructGpuInfo(GpuInfo* self)
    {
        // Driver version 0, SLI enabled 4, the driver's branch 8..72 (a string of
        // NVAPI_SHORT_STRING_MAX bytes); the rest is unused.
        NativeMemory.Clear(self, 1048);
        return self;
    }

    internal static NvAPI_Status QueryGpuDriverAndSli(GpuInfo* self)
    {
        // SLI links physical GPUs into fewer logical ones.
        IntPtr* gpus = stackalloc IntPtr[NVAPI_MAX_PHYSICAL_GPUS];
        // Both counts start at 0, so when the driver query fails neither is set and the SLI flag
        // is 0, because 0 < 0 is false.
        uint physical = 0;
        uint logical = 0;
        NvAPI_Status status = NvAPI_SYS_GetDriverAndBranchVersion((uint*)self, (sbyte*)self + 8);
        if (status == NvAPI_Status.NVAPI_OK)
        {
            // Each step runs only when the previous one returned NVAPI_OK, and the first failing
            // status is the one returned.
            status = NvAPI_EnumPhysicalGPUs(gpus, &physical);
        }
        if (status == NvAPI_Status.NVAPI_OK)
        {
            // The same array receives the logical handles, since only the counts are used
            // afterwards; 2 physical and 1 logical GPU give an SLI flag of 1.
            status = NvAPI_EnumLogicalGPUs(gpus, &logical);
        }
        *((byte*)self + 4) = (byte)(logical < physical ? 1 : 0);
        return status;
    }

    internal static bool ReadSliEnabledFlag(GpuInfo* self)
    {
        return *((byte*)self + 4) != 0;
    }
}
