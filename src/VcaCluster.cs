/*
 * Cluster that owns an unmanaged VcaCluster_unmanaged pointer and raises StatusChanged,
 * NodePoolChanged and LogMessage events. CheckStatus tests the connection, treats a result of 0 as
 * Online and anything else as Error, and raises StatusChanged only on a change. Teardown
 * disconnects and releases the native object only while the pointer is set, and it always leaves
 * the field null.
 */
using Daldarix.Common.Base.Diagnostics;
using Daldarix.Common.Base.Renderer;
using Daldarix.Common.Interfaces.Iray;
using System;
using System.Runtime.CompilerServices;

partial class VcaCluster : IVcaCluster
{
    unsafe VcaCluster_unmanaged* um;
    private static ILog log = LogManager.GetLogger();

    ClusterStatus status;

    int numReserved;
    protected virtual void Dispose(bool disposing)
    {
        UnmanagedDisposeofObject();
    }
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

    private void DestroyObject()
    {
        UnmanagedDisposeofObject();
    }

    private unsafe void UnmanagedDisposeofObject()
    {
        // Disconnect runs only while a native object exists, so a second dispose neither
        // disconnects nor frees again.
        if (um != null)
        {
            Disconnect();
            VcaCluster_unmanaged* unmanaged = um;
            if (unmanaged != null)
            {
                // The object is released through Module1 before its memory is deleted, and that
                // order must hold.
                Module1.ReleaseVcaClusterUnmanaged(unmanaged);
                Module1.delete(unmanaged, 176ul);
            }
        }
        // The field is nulled even when it was already null, which keeps repeated teardown
        // harmless.
        um = null;
    }
    public virtual bool IsVca => true;

    public virtual ClusterStatus Status => status;

    public virtual event EventHandler<EventArgs> StatusChanged;
    protected virtual void OnStatusChanged(EventArgs e)
    {
        EventHandler<EventArgs> handler = StatusChanged;
        handler?.Invoke(this, e);
    }


    public virtual event EventHandler<EventArgs> NodePoolChanged;

    protected virtual void OnNodePoolChanged(EventArgs e)
    {
        EventHandler<EventArgs> handler = NodePoolChanged;
        handler?.Invoke(this, e);
    }

    public virtual event EventHandler<LogEventArgs> LogMessage;

    protected virtual void OnLogMessage(LogEventArgs e)
    {
        EventHandler<LogEventArgs> handler = LogMessage;
        handler?.Invoke(this, e);
    }


    public virtual void CheckStatus()
    {
        ClusterStatus value = ClusterStatus.Error;

        uint result = TestAdhocConnection();

        value = result == 0 ? ClusterStatus.Online : ClusterStatus.Error;

        // The status is stored before the event fires, so handlers that read Status see the new
        // value.
        if (value != status)
        {
            status = value;
            OnStatusChanged(EventArgs.Empty);
        }


    }

}
