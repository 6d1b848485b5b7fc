// Stand-in for the Iray library's bridge client and cluster manager connection, not the renderer:
// a connection test or a connection opens a TCP connection to the address's host and port
// (ws://host:port/...), held until it is released. Its cluster manager lends no nodes.
using System;
using System.Net.Sockets;
using mi.Core;

namespace mi
{
    /// <summary>
    /// An open TCP connection to a server, closed when its last reference is released.
    /// </summary>
    internal sealed unsafe class RemoteConnection : Base
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(2);
        private readonly TcpClient client;

        private RemoteConnection(TcpClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// 0 and the connection; -1 for an address without host and port, -2 when the connection
        /// is refused or not made within the timeout.
        /// </summary>
        public static int Open(sbyte* address, out RemoteConnection connection)
        {
            connection = null;
            if (address == null || !Uri.TryCreate(new string(address), UriKind.Absolute, out Uri uri) || uri.Port < 0)
            {
                return -1;
            }
            TcpClient client = new TcpClient();
            try
            {
                if (client.ConnectAsync(uri.Host, uri.Port).Wait(Timeout))
                {
                    connection = new RemoteConnection(client);
                    return 0;
                }
            }
            catch (AggregateException)
            {
            }
            client.Dispose();
            return -2;
        }

        protected override void Released()
        {
            client.Dispose();
        }
    }
}

namespace mi.bridge
{
    public unsafe partial struct IIray_bridge_client
    {
        /// <summary>
        /// Connects to the bridge server at the address: 0 with the open connection in
        /// *connection, else an error code (see RemoteConnection.Open) and null. The stand-in has
        /// no server that checks the token.
        /// </summary>
        public static int test_connection(IIray_bridge_client* self, sbyte* address, sbyte* token, IBridge_connection** connection)
        {
            int result = RemoteConnection.Open(address, out RemoteConnection opened);
            *connection = opened == null ? null : opened.Pointer<IBridge_connection>();
            return result;
        }
    }
}

namespace mi.neuraylib
{
    public unsafe partial struct ICluster_manager_configuration
    {
        /// <summary>
        /// Connects to the cluster manager at the address: the open connection, or null with the
        /// error code (see RemoteConnection.Open) in *errors. The stand-in checks no credentials.
        /// </summary>
        public static ICluster_manager_connection* connect(ICluster_manager_configuration* self, sbyte* address, sbyte* user, sbyte* password, int* errors)
        {
            *errors = RemoteConnection.Open(address, out RemoteConnection connection);
            return connection == null ? null : connection.Pointer<ICluster_manager_connection>();
        }
    }

    /// <summary>
    /// The stand-in's cluster manager has no render nodes to lend, so a connection has none.
    /// </summary>
    public unsafe partial struct ICluster_manager_connection
    {
        public static ulong get_number_of_nodes(ICluster_manager_connection* self)
        {
            return 0;
        }

        public static ICluster_manager_node* get_node(ICluster_manager_connection* self, ulong index)
        {
            return null;
        }
    }
}
