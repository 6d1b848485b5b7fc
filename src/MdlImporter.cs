/*
 * Holds the native handle, scope, MDL factory and import API pointers passed to its constructor.
 * They are stored in static fields, so the most recent construction overwrites them for every
 * instance. Disposal does nothing to these pointers.
 */
using Daldarix.Common.Base.Diagnostics;
using Daldarix.Common.Interfaces.Iray;

using System;

using System.Runtime.CompilerServices;


class MdlImporter : IMdlImporter
{

    private static ILog Log = LogManager.GetLogger();

    /// <summary>
    /// All of these are static, so separate importers cannot hold different pointer sets at the
    /// same time.
    /// </summary>
    static Uri PathToDirectory;
    static unsafe mi.neuraylib.IScope* m_scope;
    static unsafe mi.neuraylib.IMdl_factory* m_mdlFactory;
   static unsafe mi.neuraylib.IImport_api* m_importApi;
    static unsafe mi.neuraylib.INeuray* neuray;


    public unsafe MdlImporter(mi.neuraylib.INeuray* neuray, mi.neuraylib.IScope* m_scope, mi.neuraylib.IMdl_factory* m_mdlFactory, mi.neuraylib.IImport_api* m_importApi)
    {
        MdlImporter.neuray = neuray;
        MdlImporter.m_scope = m_scope;
        MdlImporter.m_mdlFactory = m_mdlFactory;
        MdlImporter.m_importApi = m_importApi;
    }

    void UnmanagedDisposeofObject()
    {
    }
    protected virtual void Dispose(bool disposing)
    {
    }
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }



}
