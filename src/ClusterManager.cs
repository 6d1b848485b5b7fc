/*
 * Factory for bridge clusters that also owns an optional unmanaged ClusterManager_Unmanaged
 * pointer. Dispose and DestroyObject both release that pointer through Module1, free it, and null
 * the field, so a repeated call finds null and does nothing.
 */
using Daldarix.Common.Base.Diagnostics;
using Daldarix.Common.Base.Renderer;
using Daldarix.Common.Interfaces.Iray;
using System;
using System.Runtime.CompilerServices;

class ClusterManager : IClusterManager
{
    public static ILog Log = LogManager.GetLogger();

    public virtual event EventHandler<LogEventArgs> LogMessage;

    protected virtual void OnLogMessage(LogEventArgs e)
    {
        EventHandler<LogEventArgs> handler = LogMessage;
        handler?.Invoke(this, e);
    }

    unsafe ClusterManager_Unmanaged* um;

    protected virtual void Dispose(bool disposing)
    {

        UnmanagedDisposeofObject();

    }
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

    void DestroyObject()
    {
        UnmanagedDisposeofObject();
    }
    void UnmanagedDisposeofObject()
    {
        unsafe {
            // The field is copied to a local, released, deleted, and only then nulled, so it never
            // points at freed memory after this block.
            ClusterManager_Unmanaged* unmanaged = um;
            if (unmanaged != null)
            {
                Module1.ReleaseClusterManagerUnmanaged(unmanaged);
                Module1.delete(unmanaged, 16ul);
                um = null;
            } }
    }

    public virtual ICluster CreateBridgeConnection(string address, string token)
    {
        // Each call returns a fresh cluster that is not connected and reports Error until its
        // CheckStatus succeeds.
        return new BridgeCluster(address, token);
    }
}
