// Stand-in for NVIDIA's NvAPI library: this machine has no NVIDIA device. It answers from the
// devices a caller adds to the CUDA runtime stand-in (one device list for the machine); without
// one, Initialize reports that no NVIDIA device was found.
using System;
using System.Text;
using Cuda;

namespace NvApi
{
    public static unsafe class NvApiLibrary
    {
        public enum NvAPI_Status
        {
            NVAPI_OK = 0,
            NVAPI_ERROR = -1,
            NVAPI_API_NOT_INITIALIZED = -4,
            NVAPI_NVIDIA_DEVICE_NOT_FOUND = -6
        }

        public const int NVAPI_MAX_PHYSICAL_GPUS = 64;
        public const int NVAPI_SHORT_STRING_MAX = 64;

        /// <summary>
        /// The display driver installed with the devices: its version (55123 for 551.23), its
        /// branch, and whether it links the devices in SLI, so that they form one logical GPU.
        /// </summary>
        public static uint DriverVersion = 55123;
        public static string DriverBranch = "r550_00";
        public static bool SliEnabled;

        private static bool initialized;

        public static NvAPI_Status NvAPI_Initialize()
        {
            if (CudaRuntime.Devices.Count == 0)
            {
                return NvAPI_Status.NVAPI_NVIDIA_DEVICE_NOT_FOUND;
            }
            initialized = true;
            return NvAPI_Status.NVAPI_OK;
        }

        public static NvAPI_Status NvAPI_Unload()
        {
            initialized = false;
            return NvAPI_Status.NVAPI_OK;
        }

        /// <summary>
        /// buildBranch takes NVAPI_SHORT_STRING_MAX bytes.
        /// </summary>
        public static NvAPI_Status NvAPI_SYS_GetDriverAndBranchVersion(uint* driverVersion, sbyte* buildBranch)
        {
            if (!initialized)
            {
                return NvAPI_Status.NVAPI_API_NOT_INITIALIZED;
            }
            *driverVersion = DriverVersion;
            Span<byte> branch = new Span<byte>(buildBranch, NVAPI_SHORT_STRING_MAX);
            branch.Clear();
            Encoding.ASCII.GetBytes(DriverBranch, branch.Slice(0, NVAPI_SHORT_STRING_MAX - 1));
            return NvAPI_Status.NVAPI_OK;
        }

        /// <summary>
        /// gpuHandles takes NVAPI_MAX_PHYSICAL_GPUS handles: one for each device.
        /// </summary>
        public static NvAPI_Status NvAPI_EnumPhysicalGPUs(IntPtr* gpuHandles, uint* gpuCount)
        {
            return Enumerate(gpuHandles, gpuCount, CudaRuntime.Devices.Count);
        }

        /// <summary>
        /// gpuHandles takes NVAPI_MAX_PHYSICAL_GPUS handles: one for the devices linked in SLI,
        /// else one for each device.
        /// </summary>
        public static NvAPI_Status NvAPI_EnumLogicalGPUs(IntPtr* gpuHandles, uint* gpuCount)
        {
            int count = CudaRuntime.Devices.Count;
            return Enumerate(gpuHandles, gpuCount, SliEnabled && count > 1 ? 1 : count);
        }

        private static NvAPI_Status Enumerate(IntPtr* gpuHandles, uint* gpuCount, int count)
        {
            if (!initialized)
            {
                return NvAPI_Status.NVAPI_API_NOT_INITIALIZED;
            }
            *gpuCount = (uint)Math.Min(count, NVAPI_MAX_PHYSICAL_GPUS);
            for (uint i = 0; i < *gpuCount; i++)
            {
                gpuHandles[i] = (IntPtr)(i + 1);
            }
            return NvAPI_Status.NVAPI_OK;
        }
    }
}
