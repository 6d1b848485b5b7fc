using System;
using System.Runtime.InteropServices;
using mi;
using mi.Core;
using mi.neuraylib;

/// <summary>
/// A started engine for one test, and a scene stored through the Iray stand-in.
/// </summary>
public unsafe class Scene : IDisposable
{
    public Scene()
    {
        Module1.Api_InitializeNeuray();
        Module1.Api_Start(true);
        ITransaction* transaction = IScope.create_transaction(Api.m_scope);
        Store(transaction, "Camera", "cam");
        IInstance.attach((IInstance*)Store(transaction, "Instance", "caminst"), S("cam"));
        Store(transaction, "Options", "opt");
        Store(transaction, "Group", "world");
        Store(transaction, "Instance", "inst");
        Store(transaction, "Triangle_mesh", "mesh");
        Store(transaction, "Function_call", "tex");
        Store(transaction, "Function_call", "mat_fn");
        ITransaction.commit(transaction);
        IInterface.release((IInterface*)transaction);
    }

    public void Dispose() => Module1.Api_Shutdown();

    public static sbyte* S(string text) => (sbyte*)Marshal.StringToHGlobalAnsi(text);

    /// <summary>
    /// Stores a new element; the returned pointer is kept for the test's own changes before commit.
    /// </summary>
    public static IInterface* Store(ITransaction* transaction, string type, string name)
    {
        IInterface* element = ITransaction.create(transaction, S(type));
        ITransaction.store(transaction, element, S(name));
        return element;
    }

    /// <summary>
    /// Reads an element's attribute in a new transaction; null when either is missing.
    /// </summary>
    public static IData* Attribute(string element, string attribute)
    {
        ITransaction* transaction = IScope.create_transaction(Api.m_scope);
        IInterface* found = ITransaction.access(transaction, S(element));
        ITransaction.abort(transaction);
        return found == null ? null : IAttribute_set.access_attribute((IAttribute_set*)found, S(attribute));
    }

    public static IInterface* Access(string element)
    {
        ITransaction* transaction = IScope.create_transaction(Api.m_scope);
        IInterface* found = ITransaction.access(transaction, S(element));
        ITransaction.abort(transaction);
        return found;
    }
}
