/*
 * Managed cluster bound to a bridge address and token, with a status that starts as Error and is
 * changed only by CheckStatus. CheckStatus tests the connection, maps a result of 0 to Online and
 * anything else to Error, and raises StatusChanged only when the status actually changes. Every
 * teardown path calls Disconnect, and GetNodes returns a new empty list on each call.
 */
using Daldarix.Common.Base.Diagnostics;
using Daldarix.Common.Base.Renderer;
using Daldarix.Common.Interfaces.Iray;
using System;
using System.Collections.Generic;

partial class BridgeCluster : ICluster
{
    private static ILog log = LogManager.GetLogger();

    private string _address;
    private string _token;
    private ClusterStatus status;

    public BridgeCluster(string address, string token)
    {
        // The token is masked in the log, and it is written as empty when it is null or empty.
        log.DebugFormat("BridgeCluster({0},{1})", address, string.IsNullOrEmpty(token) ? "" : "***");
        _address = address;
        // A null token is stored as an empty string, so later code never sees null in _token.
        _token = token ?? "";
        status = ClusterStatus.Error;
    }

    private void UnmanagedDisposeofObject()
    {
        Disconnect();

    }

    private void DestroyObject()
    {
        Disconnect();
    }


    public virtual bool IsVca => false;

    public virtual ClusterStatus Status => status;

    public virtual event EventHandler<EventArgs> StatusChanged;
    protected virtual void OnStatusChanged(EventArgs e)
    {
        // Copying the delegate to a local first keeps a concurrent unsubscribe from clearing it
        // between the null check and the call.
        EventHandler<EventArgs> handler = StatusChanged;
        handler?.Invoke(this, e);
    }

 

    public virtual event EventHandler<LogEventArgs> LogMessage;

    protected virtual void OnLogMessage(LogEventArgs e)
    {
        EventHandler<LogEventArgs> handler = LogMessage;
        handler?.Invoke(this, e);
    }

    public virtual IEnumerable<IClusterNode> GetNodes()
    {
        return new List<IClusterNode>();
    }

    public virtual void CheckStatus()
    {
        unsafe
        {
            ClusterStatus value = ClusterStatus.Error;

            uint result = TestAdhocConnection();

            value = result == 0 ? ClusterStatus.Online : ClusterStatus.Error;

            // Two checks in a row that both fail raise no second event, because the handler fires
            // only on a transition.
            if (value != status)
            {
                status = value;
                OnStatusChanged(EventArgs.Empty);
            }
        }

    }

    protected virtual void Dispose(bool disposing)
    {
        Disconnect();
    }
    /// <summary>
    /// Dispose(true) runs Disconnect, and suppressing finalization then stops a second Disconnect
    /// from the finalizer path.
    /// </summary>
    public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
}
