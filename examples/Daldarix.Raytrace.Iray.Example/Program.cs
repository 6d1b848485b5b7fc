// Drives the library as a host does: the C API of Module1, Api and Renderer.
using System;
using System.IO;
using System.Runtime.InteropServices;
using Daldarix.Common.Base.Renderer;
using Daldarix.Raytrace.Iray;
using mi.Core;
using mi.neuraylib;

internal static unsafe class Program
{
    /// <summary>
    /// Copies the text into unmanaged memory as a zero-terminated ANSI string, the form the C API
    /// takes for names and paths.
    /// </summary>
    private static sbyte* S(string text) => (sbyte*)Marshal.StringToHGlobalAnsi(text);

    /// <summary>
    /// Creates an element of the given type in the transaction, for an Instance attaches the
    /// element named by item, stores it under name, then releases the reference that create
    /// returned.
    /// </summary>
    private static void Store(ITransaction* transaction, string type, string name, string item)
    {
        IInterface* element = ITransaction.create(transaction, S(type));
        if (item != null)
        {
            IInstance.attach((IInstance*)element, S(item));
        }
        ITransaction.store(transaction, element, S(name));
        IInterface.release(element);
    }

    private static void Main(string[] args)
    {
        // The first command-line argument, when given, replaces the bridge address.
        string address = args.Length > 0 ? args[0] : "ws://127.0.0.1:9/bridge";

        // Order matters: the MDL path is added before Start, and LoadShaders needs the scope and
        // import API that Start takes.
        Module1.Api_InitializeNeuray();
        Module1.Api_AddShaderPath(S(Path.Combine(AppContext.BaseDirectory, "mdl")));
        Module1.Api_Start(true);
        Module1.Api_LoadShaders();
        Console.WriteLine("Started: neuray status {0}", INeuray.get_status(Api.Handle()));
        // A throwaway transaction only reads the type of the loaded module and is aborted, so it
        // changes nothing.
        ITransaction* modules = IScope.create_transaction(Api.m_scope);
        Console.WriteLine("MDL module mdl::plastic loaded as: {0}", new string(ITransaction.get_element_type_name(modules, S("mdl::plastic"))));
        ITransaction.abort(modules);
        IInterface.release((IInterface*)modules);

        Console.WriteLine("Hardware: {0} MB memory, {1} CPUs, {2} GPUs", Module1.Api_GetPhysicalMemory(), Module1.Api_GetCpuProcessourCount(), Module1.Api_GetNumberOfGpus());
        Module1.Api_EnableCpu(S("iray"), true);
        Console.WriteLine("CPU enabled for iray: {0}", Module1.Api_IsCpuEnabled(S("iray")));

        ITransaction* scene = IScope.create_transaction(Api.m_scope);
        // The names stored here, world, camera_instance and options, are the ones the Renderer
        // below is given.
        Store(scene, "Camera", "camera", null);
        Store(scene, "Instance", "camera_instance", "camera");
        Store(scene, "Options", "options", null);
        Store(scene, "Group", "world", null);
        ITransaction.commit(scene);
        IInterface.release((IInterface*)scene);
        // A second transaction, through the Module1 wrappers, edits the committed camera: its
        // backplate colour and a 4 by 3 resolution.
        TransactionApi* transaction = Module1.Api_CreateTransaction();
        Module1.TransactionApi_SetBackplateColor(transaction, S("camera"), 0.2f, 0.4f, 0.8f, 1f);
        Module1.TransactionApi_Reshape(transaction, S("camera"), 4, 3);
        Module1.TransactionApi_Commit(transaction);
        Module1.TransactionApi_Destructor(transaction);
        Console.WriteLine("Scene stored and edited: camera 4x3 with a blue backplate");

        // The target size matches the camera's 4 by 3 resolution set above.
        RenderTarget* target = Module1.RenderTargetLDR_Constructor();
        Module1.RenderTarget_SetSize(target, 4, 3);
        using (var renderer = new Renderer("world", "camera_instance", "options", "iray"))
        {
            // The event argument is cast to RenderProgressEventArgs to read the progress fraction,
            // which is printed as a percentage.
            renderer.Event += (sender, e) => Console.WriteLine("  progress {0:P0}", ((RenderProgressEventArgs)e).Value);
            Console.WriteLine("Render result: {0}", renderer.Render((IntPtr)target, true));
        }
        byte* pixels = Module1.RenderTarget_GetData(target, 0, 0);
        // Indices 44 to 47 are the last pixel when each pixel takes four bytes: 4 × 3 pixels × 4
        // bytes = 48, and the last pixel starts at 11 × 4 = 44.
        Console.WriteLine("Pixels: ({0}, {1}, {2}, {3}) ... ({4}, {5}, {6}, {7})", pixels[0], pixels[1], pixels[2], pixels[3], pixels[44], pixels[45], pixels[46], pixels[47]);

        // The buffer is filled from the target and destroyed before that target is disposed.
        RenderTargetBuffer* buffer = Module1.RenderTargetBuffer_Constructor();
        Module1.RenderTargetBuffer_StoreFromRenderTarget(buffer, target);
        Console.WriteLine("Buffer: {0}x{1}, {2} canvas", Module1.RenderTargetBuffer_GetWidth(buffer), Module1.RenderTargetBuffer_GetHeight(buffer), Module1.RenderTargetBuffer_GetCanvasCount(buffer));
        Module1.RenderTargetBuffer_Destructor(buffer);
        Module1.RenderTarget_DisposeTarget(target);

        // The scene is exported to the temporary directory and read back only to count its lines.
        string file = Path.Combine(Path.GetTempPath(), "example-scene.mi");
        transaction = Module1.Api_CreateTransaction();
        Module1.TransactionApi_ExportToMI(transaction, S(file), S("world"), S("camera_instance"), S("options"));
        Module1.TransactionApi_Destructor(transaction);
        Console.WriteLine("Exported {0}: {1} lines", file, File.ReadAllLines(file).Length);

        using (var cluster = Api.GetClusterManager().CreateBridgeConnection(address, "token"))
        {
            cluster.CheckStatus();
            Console.WriteLine("Bridge {0}: {1}", address, cluster.Status);
        }

        // Shutdown comes last and releases the components that InitializeNeuray and Start took.
        Module1.Api_Shutdown();
        Console.WriteLine("Shut down");
    }
}
