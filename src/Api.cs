/*
 * Static entry points that return native handles held by Module1, build new cluster manager and
 * MDL importer wrappers, and read hardware counts that are filled in lazily. Each hardware getter
 * calls InitHardware while its cached count in Module1 is still negative and then returns that
 * count. CPU and GPU switches both go through EnableResource and IsResourceEnabled, and the CPU is
 * addressed with the index 0xFFFFFFFF.
 */
using Daldarix.Common.Base.Diagnostics;
using Daldarix.Common.Interfaces.Iray;

public unsafe partial class Api
{
    private static ILog log = LogManager.GetLogger(typeof(Api));
    public static LoggerCallback* Logger;
    /// <summary>
    /// These three pointers start null and are not set in this file, so an importer built before
    /// they are assigned receives nulls.
    /// </summary>
    public static mi.neuraylib.IScope* m_scope = null;
    public static mi.neuraylib.IMdl_factory* m_mdlFactory = null;
    public static mi.neuraylib.IImport_api* m_importApi = null;

    public static void LogDebug(sbyte* sz)
    {

        // new string(sbyte*) reads bytes up to the first zero byte, so the native caller must pass
        // a null-terminated buffer.
        log.Debug(new string(sz));
    }
    public static void LogError(sbyte* sz)
    {

        log.Error(new string(sz));
    }
    public static void LogInfo(sbyte* sz)
    {

        log.Info(new string(sz));
    }
    public static mi.neuraylib.INeuray* Handle()
    {
        return Module1.NeurayInstance;
    }
    public static  mi.neuraylib.IImage_api* ImageApi()
    {
        return Module1.ImageApiInstance;
    }
   public  static mi.neuraylib.IFactory* Factory()
   {
        return Module1.FactoryInstance;
   }
 
   public static mi.bridge.IIray_bridge_client* BridgeClient()
    {
        // The bridge client is fetched again from Module1 on every call for the current instance,
        // and nothing is cached here.
        return Module1.GetIrayBridgeClient(Module1.NeurayInstance);
    }
    public static mi.bridge.IBridge_client* NonIrayBridgeClient()
    {
        return Module1.GetBridgeClient(Module1.NeurayInstance);
    }


    public static IClusterManager GetClusterManager()
    {
        return new ClusterManager();
    }
    public static IMdlImporter GetMdlImporter()
    {

        // The importer copies the current values of these static pointers into its own statics, so
        // a later change to the fields here does not reach an importer that already exists.
        return new MdlImporter(Handle(),m_scope,m_mdlFactory,m_importApi);
    }

    public static int GetPhysicalMemory()
    {
        // A negative count means hardware has not been queried yet, so a count of zero is returned
        // without running InitHardware again.
        if (Module1.PhysicalMemoryMb < 0)
        {
            InitHardware();
        }
        return Module1.PhysicalMemoryMb;
    }
    public static int GetCpuProcessourCount()
    {
        if (Module1.CpuCount < 0)
        {
            InitHardware();
        }
        return Module1.CpuCount;

    }
    public static int GetNumberOfGpus()
    {
        if (Module1.GpuCount < 0)
        {
            InitHardware();
        }
        return Module1.GpuCount;
    }



    public static void EnableCpu(sbyte* renderer, bool enable)
    {
        // 0xFFFFFFFF shares the index parameter with GPUs, so EnableGpu called with that index
        // reaches the same resource as EnableCpu.
        EnableResource(0xFFFFFFFF, renderer, enable);
    }

    public static bool IsCpuEnabled(sbyte* renderer)
    {

        return IsResourceEnabled(0xFFFFFFFF, renderer);

    }

    public static void EnableGpu(uint index, sbyte* renderer, bool enable)
    {
        EnableResource(index, renderer, enable);
    }
    public static bool IsGpuEnabled(uint index, sbyte* renderer)
    {

        return IsResourceEnabled(index, renderer);

    }
}
