// Stand-in for the Iray library's rendering configuration, not the renderer: the GPUs, one for
// each device of the CUDA runtime stand-in, the resources each renderer may render on, and the
// CPU load.
using System;
using System.Collections.Generic;
using Cuda;
using mi.Core;

namespace mi.neuraylib
{
    /// <summary>
    /// Every resource is enabled for every renderer until it is disabled for one. The CPU load is
    /// how many CPU cores rendering may use: all of them at first.
    /// </summary>
    internal sealed class RenderingConfiguration : Component
    {
        public readonly HashSet<(string Renderer, uint Gpu)> DisabledGpus = new HashSet<(string, uint)>();
        public readonly HashSet<string> DisabledCpus = new HashSet<string>();
        public float CpuLoad = Environment.ProcessorCount;
    }

    /// <summary>
    /// A GPU's id is its CUDA device plus one, so id 0 names no GPU.
    /// </summary>
    internal sealed class GpuDescription : Base
    {
        public int Device;
        public string Name;
        public cudaDeviceProp Properties;
    }

    public unsafe partial struct IRendering_configuration
    {
        public static uint get_gpu_count(IRendering_configuration* self)
        {
            int count;
            CudaRuntime.cudaGetDeviceCount(&count);
            return (uint)count;
        }

        public static uint get_highest_gpu_id(IRendering_configuration* self)
        {
            return get_gpu_count(self);
        }

        /// <summary>
        /// The GPU of that id, or null when there is none.
        /// </summary>
        public static IGpu_description* get_gpu_description(IRendering_configuration* self, uint gpu_id)
        {
            GpuDescription gpu = new GpuDescription { Device = (int)gpu_id - 1 };
            cudaDeviceProp properties;
            if (gpu_id == 0 || CudaRuntime.cudaGetDeviceProperties(&properties, gpu.Device) != cudaError.cudaSuccess)
            {
                return null;
            }
            gpu.Name = new string(properties.name);
            gpu.Properties = properties;
            return gpu.Pointer<IGpu_description>();
        }

        /// <summary>
        /// 0 on success, -1 for an id that names no GPU.
        /// </summary>
        public static int set_gpu_enabled(IRendering_configuration* self, sbyte* renderer, uint gpu_id, bool enable)
        {
            if (!IsGpu(self, gpu_id))
            {
                return -1;
            }
            return Enable(Base.From<RenderingConfiguration>(self).DisabledGpus, (new string(renderer), gpu_id), enable);
        }

        public static bool get_gpu_enabled(IRendering_configuration* self, sbyte* renderer, uint gpu_id)
        {
            return IsGpu(self, gpu_id) && !Base.From<RenderingConfiguration>(self).DisabledGpus.Contains((new string(renderer), gpu_id));
        }

        public static int set_cpu_enabled(IRendering_configuration* self, sbyte* renderer, bool enable)
        {
            return Enable(Base.From<RenderingConfiguration>(self).DisabledCpus, new string(renderer), enable);
        }

        public static bool get_cpu_enabled(IRendering_configuration* self, sbyte* renderer)
        {
            return !Base.From<RenderingConfiguration>(self).DisabledCpus.Contains(new string(renderer));
        }

        private static bool IsGpu(IRendering_configuration* self, uint gpu_id)
        {
            return gpu_id != 0 && gpu_id <= get_gpu_count(self);
        }

        private static int Enable<T>(HashSet<T> disabled, T resource, bool enable)
        {
            if (enable)
            {
                disabled.Remove(resource);
            }
            else
            {
                disabled.Add(resource);
            }
            return 0;
        }

        public static void set_cpu_load(IRendering_configuration* self, float load)
        {
            Base.From<RenderingConfiguration>(self).CpuLoad = load;
        }

        public static float get_cpu_load(IRendering_configuration* self)
        {
            return Base.From<RenderingConfiguration>(self).CpuLoad;
        }
    }

    public unsafe partial struct IGpu_description
    {
        /// <summary>
        /// The name is kept for the process, so it outlives the description.
        /// </summary>
        public static sbyte* get_name(IGpu_description* self)
        {
            return CStrings.Intern(Base.From<GpuDescription>(self).Name);
        }

        public static ulong get_memory_size(IGpu_description* self)
        {
            return Base.From<GpuDescription>(self).Properties.totalGlobalMem;
        }

        public static uint get_processor_count(IGpu_description* self)
        {
            return (uint)Base.From<GpuDescription>(self).Properties.multiProcessorCount;
        }

        public static int get_cuda_device_id(IGpu_description* self)
        {
            return Base.From<GpuDescription>(self).Device;
        }

        public static uint get_compute_capability_major(IGpu_description* self)
        {
            return (uint)Base.From<GpuDescription>(self).Properties.major;
        }

        public static uint get_compute_capability_minor(IGpu_description* self)
        {
            return (uint)Base.From<GpuDescription>(self).Properties.minor;
        }
    }
}
