/*
 * Wraps a native cluster-manager node pointer, and both DestroyObject and Dispose route teardown
 * to UnmanagedDisposeofObject.
 */
using Daldarix.Common.Interfaces.Iray;
using System;

unsafe partial class VcaNode : IClusterNode
{
    mi.neuraylib.ICluster_manager_node* node;

    private void DestroyObject()
    {
        UnmanagedDisposeofObject();
    }

    protected virtual void Dispose(bool disposing)
    {
        UnmanagedDisposeofObject();
    }
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

}
