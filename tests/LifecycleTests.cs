/*
 * Drives the neuray lifecycle: initialize, add an MDL folder and a resource folder, start, load
 * shaders, and shut down. The tests check the log level of each renderer message and that the MDL
 * importer shares the API's handles. They also check that both written modules are in the
 * database, that the paths reach the MDL configuration, that starting too early is refused, and
 * that a scope still held at shutdown is logged unless leaks are allowed.
 */
using System;
using System.IO;
using System.Reflection;
using log4net.Core;
using mi;
using mi.Core;
using mi.neuraylib;
using Xunit;

public unsafe class LifecycleTests
{
    private static string MdlFolder()
    {
        // Makes a fresh temp folder per call holding two minimal modules, which load as
        // mdl::plastic and mdl::metal.
        string folder = Directory.CreateTempSubdirectory("mdl").FullName;
        File.WriteAllText(Path.Combine(folder, "plastic.mdl"), "mdl 1.0;");
        File.WriteAllText(Path.Combine(folder, "metal.mdl"), "mdl 1.0;");
        return folder;
    }

    private static void AddPaths(string mdlFolder, string resourceFolder)
    {
        // Passes both folders as null-terminated UTF-8 bytes, pinned only for the two calls.
        fixed (byte* mdl = System.Text.Encoding.UTF8.GetBytes(mdlFolder + "\0"), resource = System.Text.Encoding.UTF8.GetBytes(resourceFolder + "\0"))
        {
            Module1.Api_AddShaderPath((sbyte*)mdl);
            Module1.Api_AddResourcePath((sbyte*)resource);
        }
    }

    [Fact]
    public void RendererMessagesReachTheLogBySeverity()
    {
        Module1.Api_InitializeNeuray();
        AddPaths(MdlFolder(), Path.GetTempPath());
        LogCapture.Clear();
        Module1.Api_Start(true);
        Module1.Api_LoadShaders();
        // This second Api_Start comes while neuray is already started, so it must be refused with
        // an error rather than restart anything.
        Module1.Api_Start(true);
        Module1.Api_Shutdown();

        Assert.Equal(Level.Info, LogCapture.LevelOf("Iray stand-in started."));
        Assert.Equal(Level.Debug, LogCapture.LevelOf("Loaded MDL module mdl::plastic."));
        Assert.Equal(Level.Error, LogCapture.LevelOf("Start refused: neuray is STARTED."));
        Assert.Equal(Level.Info, LogCapture.LevelOf("Iray stand-in shut down."));
    }

    /// <summary>
    /// Reads a private static pointer field of MdlImporter by reflection; Pointer.Unbox turns the
    /// boxed pointer back into a void*.
    /// </summary>
    private static void* Field(string name) => Pointer.Unbox(typeof(MdlImporter).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));

    [Fact]
    public void LifecycleLoadsModulesAndReleasesHandles()
    {
        string resources = Directory.CreateTempSubdirectory("resources").FullName;
        Module1.Api_InitializeNeuray();
        Assert.True(Api.Handle() != null && Api.ImageApi() != null && Api.Factory() != null && Api.BridgeClient() != null && Api.NonIrayBridgeClient() != null);
        AddPaths(MdlFolder(), resources);
        Module1.Api_Start(true);
        Module1.Api_LoadShaders();

        // GetMdlImporter fills MdlImporter's private fields, which must then equal the API's own
        // neuray handle, scope, MDL factory and import API.
        Api.GetMdlImporter();
        Assert.True(Field("neuray") == Api.Handle() && Field("m_scope") == Api.m_scope && Field("m_mdlFactory") == Api.m_mdlFactory && Field("m_importApi") == Api.m_importApi);
        Assert.True(Api.m_scope != null && Api.m_mdlFactory != null && Api.m_importApi != null);

        // The transaction exists only to look up both modules. It is aborted and released so that
        // the scope holds no extra reference at shutdown.
        ITransaction* transaction = IScope.create_transaction(Api.m_scope);
        fixed (byte* plastic = "mdl::plastic\0"u8, metal = "mdl::metal\0"u8)
        {
            Assert.Equal("Module", new string(ITransaction.get_element_type_name(transaction, (sbyte*)plastic)));
            Assert.Equal("Module", new string(ITransaction.get_element_type_name(transaction, (sbyte*)metal)));
        }
        ITransaction.abort(transaction);
        IInterface.release((IInterface*)transaction);

        IMdl_configuration* configuration = INeuray.get_api_component<IMdl_configuration>(Api.Handle());
        // Expects exactly one path of each kind, because this test added one. The resource path
        // reads back as the full folder name.
        Assert.Equal(1ul, IMdl_configuration.get_resource_paths_length(configuration));
        Assert.Equal(1ul, IMdl_configuration.get_mdl_paths_length(configuration));
        IString* resource = IMdl_configuration.get_resource_path(configuration, 0);
        Assert.Equal(resources, new string(IString.get_c_str(resource)));
        IInterface.release((IInterface*)resource);
        IInterface.release((IInterface*)configuration);

        Module1.Api_Shutdown();
        Assert.True(Api.Handle() == null && Api.ImageApi() == null && Api.Factory() == null && Api.m_scope == null && Api.m_importApi == null);
    }

    [Fact]
    public void StartBeforeInitializeLogsAnErrorAndTakesNothing()
    {
        LogCapture.Clear();
        Module1.Api_Start(true);
        Assert.Equal(Level.Error, LogCapture.LevelOf("Iray cannot start before InitializeNeuray."));
        Assert.True(Api.m_scope == null && Api.m_importApi == null);
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    public void HandlesStillHeldAtShutdownAreLoggedUnlessLeaksAreAllowed(bool allowLeaks, int errors)
    {
        Module1.Api_InitializeNeuray();
        Module1.Api_Start(true);
        // The extra retain keeps the global scope referenced at shutdown, which must log one
        // error, or none when leaks are allowed.
        IInterface.retain((IInterface*)Api.m_scope);
        Module1.Api_SetAllowLeaks(allowLeaks);
        LogCapture.Clear();
        Module1.Api_Shutdown();
        Module1.Api_SetAllowLeaks(false);
        Assert.Equal(errors, Array.FindAll(LogCapture.Events(), e => e.RenderedMessage == "The global scope is still held at shutdown.").Length);
    }
}
