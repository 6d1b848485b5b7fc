// Stand-in for the Iray library's entry points, not the renderer: neuray with its status and API
// components, the logging and MDL configurations, MDL loading through the import API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using mi.Core;

namespace mi.neuraylib
{
    public static unsafe class Library
    {
        public static INeuray* mi_neuray_factory()
        {
            return new Neuray().Pointer<INeuray>();
        }
    }

    /// <summary>
    /// An API component: it knows the neuray that serves it.
    /// </summary>
    internal class Component : Base
    {
        public Neuray Neuray;
    }

    internal sealed unsafe partial class Neuray : Base
    {
        public INeuray.Status Status = INeuray.Status.PRE_STARTING;
        public ILogger* Logger;
        public readonly List<string> MdlPaths = new List<string>();
        public readonly List<string> ResourcePaths = new List<string>();
        public readonly Database Database = new Database();
        private readonly Dictionary<Type, Component> components = new Dictionary<Type, Component>();

        public Neuray()
        {
            Add<ILogging_configuration>(new Component());
            Add<IMdl_configuration>(new Component());
            Add<IDatabase>(Database);
            Add<IImport_api>(new Component());
            Add<IMdl_factory>(new Component());
            Add<IImage_api>(new Component());
            Add<IFactory>(new Component());
            Add<bridge.IIray_bridge_client>(new Component());
            Add<bridge.IBridge_client>(new Component());
            Add<IExport_api>(new Component());
            Add<IMdl_distiller_api>(new Component());
            Add<IRendering_configuration>(new RenderingConfiguration());
        }

        private void Add<T>(Component component)
        {
            component.Neuray = this;
            components[typeof(T)] = component;
        }

        public T* Component<T>() where T : unmanaged
        {
            return components.TryGetValue(typeof(T), out Component component) ? component.Pointer<T>() : null;
        }

        /// <summary>
        /// Sends a message to the receiving logger, if one is set.
        /// </summary>
        public void Log(Message_severity severity, string message)
        {
            if (Logger == null)
            {
                return;
            }
            IntPtr category = Marshal.StringToHGlobalAnsi("MAIN");
            IntPtr text = Marshal.StringToHGlobalAnsi(message);
            try
            {
                ILogger.Table(Logger)->message(Logger, severity, (sbyte*)category, (sbyte*)text);
            }
            finally
            {
                Marshal.FreeHGlobal(category);
                Marshal.FreeHGlobal(text);
            }
        }
    }

    public unsafe partial struct INeuray
    {
        public enum Status
        {
            PRE_STARTING,
            STARTING,
            STARTED,
            SHUTTINGDOWN,
            SHUTDOWN,
            FAILURE
        }

        /// <summary>
        /// 0 on success, -1 when neuray has already been started or shut down.
        /// </summary>
        public static int start(INeuray* self, bool blocking)
        {
            Neuray neuray = Base.From<Neuray>(self);
            if (neuray.Status != Status.PRE_STARTING)
            {
                neuray.Log(Message_severity.MESSAGE_SEVERITY_ERROR, "Start refused: neuray is " + neuray.Status + ".");
                return -1;
            }
            // The blocking flag is ignored. Status passes through STARTING straight to STARTED
            // before returning, so a caller never sees STARTING. Real neuray, started with
            // blocking false, may return while it is still starting.
            neuray.Status = Status.STARTING;
            neuray.Status = Status.STARTED;
            neuray.Log(Message_severity.MESSAGE_SEVERITY_INFO, "Iray stand-in started.");
            return 0;
        }

        public static int shutdown(INeuray* self, bool blocking)
        {
            Neuray neuray = Base.From<Neuray>(self);
            if (neuray.Status != Status.STARTED)
            {
                return -1;
            }
            // As in start, blocking is ignored: shutdown finishes before it returns, with
            // SHUTTINGDOWN only set in between.
            neuray.Status = Status.SHUTTINGDOWN;
            neuray.Log(Message_severity.MESSAGE_SEVERITY_INFO, "Iray stand-in shut down.");
            if (neuray.Logger != null)
            {
                ILogger.Table(neuray.Logger)->release(neuray.Logger);
                neuray.Logger = null;
            }
            neuray.Status = Status.SHUTDOWN;
            return 0;
        }

        public static Status get_status(INeuray* self)
        {
            return Base.From<Neuray>(self).Status;
        }

        /// <summary>
        /// The component of the asked interface, retained; null for one the stand-in lacks.
        /// </summary>
        public static T* get_api_component<T>(INeuray* self) where T : unmanaged
        {
            return Base.From<Neuray>(self).Component<T>();
        }
    }

    public unsafe partial struct ILogging_configuration
    {
        /// <summary>
        /// The logger is asked for its ILogger interface and kept until shutdown.
        /// </summary>
        public static void set_receiving_logger(ILogging_configuration* self, ILogger* logger)
        {
            Neuray neuray = Base.From<Component>(self).Neuray;
            InterfaceId iid = ILogger.IID;
            ILogger* receiving = logger == null ? null : (ILogger*)ILogger.Table(logger)->get_interface(logger, &iid);
            if (neuray.Logger != null)
            {
                ILogger.Table(neuray.Logger)->release(neuray.Logger);
            }
            neuray.Logger = receiving;
        }
    }

    public unsafe partial struct IMdl_configuration
    {
        /// <summary>
        /// 0 on success, -1 when the folder does not exist, -2 for a null path.
        /// </summary>
        public static int add_mdl_path(IMdl_configuration* self, sbyte* path)
        {
            return AddPath(Base.From<Component>(self).Neuray.MdlPaths, path);
        }

        public static int add_resource_path(IMdl_configuration* self, sbyte* path)
        {
            return AddPath(Base.From<Component>(self).Neuray.ResourcePaths, path);
        }

        private static int AddPath(List<string> paths, sbyte* path)
        {
            if (path == null)
            {
                return -2;
            }
            string folder = new string(path);
            if (!Directory.Exists(folder))
            {
                return -1;
            }
            paths.Add(folder);
            return 0;
        }

        public static ulong get_mdl_paths_length(IMdl_configuration* self)
        {
            return (ulong)Base.From<Component>(self).Neuray.MdlPaths.Count;
        }

        public static IString* get_mdl_path(IMdl_configuration* self, ulong index)
        {
            List<string> paths = Base.From<Component>(self).Neuray.MdlPaths;
            return index < (ulong)paths.Count ? new Data("String", paths[(int)index]).Pointer<IString>() : null;
        }

        public static ulong get_resource_paths_length(IMdl_configuration* self)
        {
            return (ulong)Base.From<Component>(self).Neuray.ResourcePaths.Count;
        }

        public static IString* get_resource_path(IMdl_configuration* self, ulong index)
        {
            List<string> paths = Base.From<Component>(self).Neuray.ResourcePaths;
            return index < (ulong)paths.Count ? new Data("String", paths[(int)index]).Pointer<IString>() : null;
        }
    }

    public unsafe partial struct IImport_api
    {
        /// <summary>
        /// Loads an MDL file (a path, or a name searched for in the MDL paths) as the module
        /// element "mdl::name". 0 on success, -1 when no such file is found.
        /// </summary>
        public static int import_elements(IImport_api* self, ITransaction* transaction, sbyte* uri)
        {
            Neuray neuray = Base.From<Component>(self).Neuray;
            string file = new string(uri);
            if (!File.Exists(file))
            {
                file = neuray.MdlPaths.ConvertAll(path => Path.Combine(path, file)).Find(File.Exists);
            }
            if (file == null || Path.GetExtension(file) != ".mdl")
            {
                neuray.Log(Message_severity.MESSAGE_SEVERITY_ERROR, "MDL module " + new string(uri) + " not found.");
                return -1;
            }
            string name = "mdl::" + Path.GetFileNameWithoutExtension(file);
            // The module is stored as an empty "Module" element with no attributes or arguments,
            // and no material or function definitions come with it. Real Iray stores a module's
            // definitions as elements of their own when it imports MDL.
            Base.From<Transaction>(transaction).Store(new Element("Module"), name);
            neuray.Log(Message_severity.MESSAGE_SEVERITY_DEBUG, "Loaded MDL module " + name + ".");
            return 0;
        }
    }
}
