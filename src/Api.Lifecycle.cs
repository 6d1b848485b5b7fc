/*
 * Brings neuray up and down in a fixed order. InitializeNeuray creates the instance and takes its
 * image API and factory, and the path functions add MDL and resource search paths. Start then
 * starts neuray and takes the global scope, MDL factory and import API, and LoadShaders imports
 * the .mdl files found on the MDL paths. The taken handles live in static fields of Api and
 * Module1 until Shutdown releases them, neuray last, and clears the fields. Start before
 * InitializeNeuray only logs an error, and Shutdown after Shutdown returns at once.
 */
using System.IO;
using System.Runtime.InteropServices;
using mi;
using mi.Core;
using mi.neuraylib;

public unsafe partial class Api
{
    /// <summary>
    /// Creates neuray, keeps it with its image API and factory, and installs the logger.
    /// </summary>
    public static void InitializeNeuray()
    {
        Module1.NeurayInstance = Library.mi_neuray_factory();
        Module1.ImageApiInstance = INeuray.get_api_component<IImage_api>(Module1.NeurayInstance);
        Module1.FactoryInstance = INeuray.get_api_component<IFactory>(Module1.NeurayInstance);
        ILogging_configuration* logging = INeuray.get_api_component<ILogging_configuration>(Module1.NeurayInstance);
        // The logger from CreateLoggerCallback is handed to neuray, and the logging configuration
        // is released right after.
        ILogging_configuration.set_receiving_logger(logging, (ILogger*)Module1.CreateLoggerCallback());
        IInterface.release((IInterface*)logging);
    }

    public static void AddShaderPath(sbyte* shaderSearchPath)
    {
        IMdl_configuration* configuration = INeuray.get_api_component<IMdl_configuration>(Module1.NeurayInstance);
        // A non-zero result from add_mdl_path is only logged, and the configuration is released
        // either way.
        if (IMdl_configuration.add_mdl_path(configuration, shaderSearchPath) != 0)
        {
            log.Error("Adding the MDL path " + new string(shaderSearchPath) + " failed.");
        }
        IInterface.release((IInterface*)configuration);
    }

    public static void AddResourcePath(sbyte* resourceSearchPath)
    {
        IMdl_configuration* configuration = INeuray.get_api_component<IMdl_configuration>(Module1.NeurayInstance);
        if (IMdl_configuration.add_resource_path(configuration, resourceSearchPath) != 0)
        {
            log.Error("Adding the resource path " + new string(resourceSearchPath) + " failed.");
        }
        IInterface.release((IInterface*)configuration);
    }

    /// <summary>
    /// Starts neuray and takes the global scope, the MDL factory and the import API.
    /// </summary>
    public static void Start(bool blocking)
    {
        if (Module1.NeurayInstance == null)
        {
            log.Error("Iray cannot start before InitializeNeuray.");
            return;
        }
        // A non-zero result returns before the scope and APIs are taken, so they keep their
        // earlier values.
        int result = INeuray.start(Module1.NeurayInstance, blocking);
        if (result != 0)
        {
            log.Error("Starting Iray failed with " + result + ".");
            return;
        }
        IDatabase* database = INeuray.get_api_component<IDatabase>(Module1.NeurayInstance);
        // The scope is kept, while the database component that gave it is released at once.
        m_scope = IDatabase.get_global_scope(database);
        IInterface.release((IInterface*)database);
        m_mdlFactory = INeuray.get_api_component<IMdl_factory>(Module1.NeurayInstance);
        m_importApi = INeuray.get_api_component<IImport_api>(Module1.NeurayInstance);
    }

    /// <summary>
    /// Loads every MDL module of the MDL search paths into the database.
    /// </summary>
    public static void LoadShaders()
    {
        // All imports share one transaction, committed after the last file.
        ITransaction* transaction = IScope.create_transaction(m_scope);
        IMdl_configuration* configuration = INeuray.get_api_component<IMdl_configuration>(Module1.NeurayInstance);
        // The path count is read again on each pass, and each path string is released after its
        // files are imported.
        for (ulong i = 0; i < IMdl_configuration.get_mdl_paths_length(configuration); i++)
        {
            IString* path = IMdl_configuration.get_mdl_path(configuration, i);
            foreach (string file in Directory.EnumerateFiles(new string(IString.get_c_str(path)), "*.mdl"))
            {
                // Each file name is copied to unmanaged ANSI memory for the call and freed right
                // after.
                System.IntPtr uri = Marshal.StringToHGlobalAnsi(file);
                IImport_api.import_elements(m_importApi, transaction, (sbyte*)uri);
                Marshal.FreeHGlobal(uri);
            }
            IInterface.release((IInterface*)path);
        }
        IInterface.release((IInterface*)configuration);
        ITransaction.commit(transaction);
        IInterface.release((IInterface*)transaction);
    }

    /// <summary>
    /// Releases what InitializeNeuray and Start took and shuts neuray down.
    /// </summary>
    public static void Shutdown()
    {
        if (Module1.NeurayInstance == null)
        {
            return;
        }
        // The components are released before neuray is shut down, and neuray itself only after its
        // shutdown.
        ReleaseAtShutdown((IInterface*)m_importApi, "The import API");
        ReleaseAtShutdown((IInterface*)m_mdlFactory, "The MDL factory");
        ReleaseAtShutdown((IInterface*)m_scope, "The global scope");
        ReleaseAtShutdown((IInterface*)Module1.ImageApiInstance, "The image API");
        ReleaseAtShutdown((IInterface*)Module1.FactoryInstance, "The factory");
        // Clearing the fields leaves null rather than released handles for any later Shutdown or
        // use.
        m_importApi = null;
        m_mdlFactory = null;
        m_scope = null;
        Module1.ImageApiInstance = null;
        Module1.FactoryInstance = null;
        INeuray.shutdown(Module1.NeurayInstance, true);
        ReleaseAtShutdown((IInterface*)Module1.NeurayInstance, "Neuray");
        Module1.NeurayInstance = null;
    }

    /// <summary>
    /// Unless leaks are allowed, a handle that someone else still holds is logged as an error.
    /// </summary>
    private static void ReleaseAtShutdown(IInterface* handle, string name)
    {
        // release returns the number of references left, so anything above 0 means another holder.
        // A null handle, such as a scope that Start never took, is skipped.
        if (handle != null && IInterface.release(handle) != 0 && !Module1.AllowLeaks)
        {
            log.Error(name + " is still held at shutdown.");
        }
    }
}

internal unsafe partial class Module1
{
    internal static INeuray* NeurayInstance;
    internal static IImage_api* ImageApiInstance;
    internal static IFactory* FactoryInstance;
    internal static bool AllowLeaks;

    internal static mi.bridge.IIray_bridge_client* GetIrayBridgeClient(INeuray* neuray)
    {
        // Returns a new reference, which the caller releases.
        return INeuray.get_api_component<mi.bridge.IIray_bridge_client>(neuray);
    }

    internal static mi.bridge.IBridge_client* GetBridgeClient(INeuray* neuray)
    {
        return INeuray.get_api_component<mi.bridge.IBridge_client>(neuray);
    }
}
