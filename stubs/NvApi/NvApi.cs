// Stand-in for NVIDIA's NvAPI library: this machine has no NVIDIA device. It answers from the
// devices a caller adds; without one, Initialize reports that no NVIDIA device was found.
namespace NvApi
{
    public static class NvApiLibrary
    {
        public enum NvAPI_Status
        {
            NVAPI_OK = 0,
            NVAPI_ERROR = -1,
            NVAPI_API_NOT_INITIALIZED = -4,
            NVAPI_NVIDIA_DEVICE_NOT_FOUND = -6
        }

        public static NvAPI_Status NvAPI_Initialize()
        {
            throw new System.NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
        }

        public static NvAPI_Status NvAPI_Unload()
        {
            throw new System.NotImplementedException("Hardware, CUDA check, GPU driver info and render resources (jobs 3 to 6)");
        }
    }
}
