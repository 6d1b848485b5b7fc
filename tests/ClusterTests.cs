/*
 * Checks the bridge cluster connection against a local TCP listener. Each test initializes neuray,
 * connects through the cluster manager with a fixed token, and counts StatusChanged events in the
 * changes field. Repeated checks must go Online only once. Of the two accepted sockets, the first
 * is already closed and the second closes on Dispose. A stopped listener or an empty address must
 * give Error, and no logged event may contain the token.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Daldarix.Common.Base.Renderer;
using Daldarix.Common.Interfaces.Iray;
using Xunit;

public class ClusterTests
{
    private const string Token = "bridge-token-7f3a";
    /// <summary>
    /// Counts StatusChanged events. xUnit builds a new test-class instance for each test, so the
    /// count starts at zero in every test.
    /// </summary>
    private int changes;

    private ICluster Connect(TcpListener listener)
    {
        ICluster cluster = Api.GetClusterManager().CreateBridgeConnection("ws://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/bridge", Token);
        cluster.StatusChanged += (sender, e) => changes++;
        return cluster;
    }

    [Fact]
    public void BridgeConnectionGoesOnlineOnceAndDisposeDisconnects()
    {
        // Port 0 lets the system choose a free port, and Connect reads the bound port back from
        // LocalEndpoint to build the URL.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Module1.Api_InitializeNeuray();
        ICluster cluster = Connect(listener);

        cluster.CheckStatus();
        Assert.Equal((ClusterStatus.Online, 1), (cluster.Status, changes));
        cluster.CheckStatus();
        Assert.Equal((ClusterStatus.Online, 1), (cluster.Status, changes));
        Assert.Empty(cluster.GetNodes());

        using TcpClient dropped = listener.AcceptTcpClient();
        using TcpClient held = listener.AcceptTcpClient();
        // The 2000 ms timeout makes a read that never reaches end of stream throw instead of
        // hanging the test. A read returning 0 bytes means the peer closed the socket.
        dropped.ReceiveTimeout = held.ReceiveTimeout = 2000;
        Assert.Equal(0, dropped.GetStream().Read(new byte[1]));
        cluster.Dispose();
        Assert.Equal(0, held.GetStream().Read(new byte[1]));
        listener.Stop();
        Module1.Api_Shutdown();
    }

    [Fact]
    public void BridgeConnectionErrorsAreReportedAndTheTokenIsNotLogged()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Module1.Api_InitializeNeuray();
        LogCapture.Clear();
        ICluster cluster = Connect(listener);
        cluster.CheckStatus();
        listener.Stop();
        cluster.CheckStatus();
        Assert.Equal((ClusterStatus.Error, 2), (cluster.Status, changes));
        cluster.Dispose();

        ICluster empty = Api.GetClusterManager().CreateBridgeConnection("", Token);
        empty.CheckStatus();
        Assert.Equal(ClusterStatus.Error, empty.Status);
        Module1.Api_Shutdown();

        Assert.NotEmpty(LogCapture.Events());
        Assert.DoesNotContain(LogCapture.Events(), e => e.RenderedMessage.Contains(Token));
    }
}
