// Stand-in for the CUDA runtime: this machine has no GPU. It has no device until a caller adds
// one to Devices, and answers the version and device queries the project makes from those.
using System;
using System.Collections.Generic;
using System.Text;

namespace Cuda
{
    /// <summary>
    /// A device as a caller describes it.
    /// </summary>
    public sealed class CudaDevice
    {
        public string Name;
        public int Major;
        public int Minor;
        public int MultiProcessorCount;
        public ulong TotalGlobalMem;
    }

    public enum cudaError
    {
        cudaSuccess = 0,
        cudaErrorNoDevice = 100,
        cudaErrorInvalidDevice = 101
    }

    /// <summary>
    /// The properties of a device that the project reads.
    /// </summary>
    public unsafe struct cudaDeviceProp
    {
        public fixed sbyte name[256];
        public ulong totalGlobalMem;
        public int multiProcessorCount;
        public int major;
        public int minor;
    }

    public static unsafe class CudaRuntime
    {
        /// <summary>
        /// The CUDA version this runtime is (major * 1000 + minor * 10).
        /// </summary>
        public const int CUDART_VERSION = 12040;

        /// <summary>
        /// The machine's devices, in device order; NvAPI's stand-in reads them too.
        /// </summary>
        public static readonly List<CudaDevice> Devices = new List<CudaDevice>();

        /// <summary>
        /// The CUDA version the driver installed with the devices supports.
        /// </summary>
        public static int DriverVersion = 12060;

        /// <summary>
        /// 0 as the version when no driver is installed, that is without a device.
        /// </summary>
        public static cudaError cudaDriverGetVersion(int* driverVersion)
        {
            *driverVersion = Devices.Count == 0 ? 0 : DriverVersion;
            return cudaError.cudaSuccess;
        }

        public static cudaError cudaRuntimeGetVersion(int* runtimeVersion)
        {
            *runtimeVersion = CUDART_VERSION;
            return cudaError.cudaSuccess;
        }

        public static cudaError cudaGetDeviceCount(int* count)
        {
            *count = Devices.Count;
            return Devices.Count == 0 ? cudaError.cudaErrorNoDevice : cudaError.cudaSuccess;
        }

        public static cudaError cudaGetDeviceProperties(cudaDeviceProp* prop, int device)
        {
            if ((uint)device >= (uint)Devices.Count)
            {
                return cudaError.cudaErrorInvalidDevice;
            }
            CudaDevice found = Devices[device];
            *prop = default;
            Encoding.UTF8.GetBytes(found.Name, new Span<byte>(prop->name, 255));
            prop->totalGlobalMem = found.TotalGlobalMem;
            prop->multiProcessorCount = found.MultiProcessorCount;
            prop->major = found.Major;
            prop->minor = found.Minor;
            return cudaError.cudaSuccess;
        }
    }
}
