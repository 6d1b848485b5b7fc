using System;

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
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    internal static int grf(CudaCheck* self)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    internal static int grg(CudaCheck* self)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    internal static int grh(CudaCheck* self)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    internal static int gri(CudaCheck* self, int device)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    internal static int grj(CudaCheck* self, int device)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    internal static GpuInfo* gup(GpuInfo* self)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    internal static NvAPI_Status guv(GpuInfo* self)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }

    internal static bool gut(GpuInfo* self)
    {
        throw new NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
    }
}
