/*
 * Reads and replaces the cluster manager connection stored at offset 8 of the unmanaged block um.
 * GetNodes wraps each node of that connection, TestAdhocConnection releases the old connection and
 * stores a new one, and Disconnect releases it.
 */
using Daldarix.Common.Interfaces.Iray;
using mi.Core;
using mi.neuraylib;
using System.Collections.Generic;

unsafe partial class VcaCluster
{
    public virtual IEnumerable<IClusterNode> GetNodes()
    {
        List<IClusterNode> nodes = new List<IClusterNode>();
        ICluster_manager_connection* connection = *(ICluster_manager_connection**)((byte*)um + 8);
        // A null connection, as after a failed connect, gives an empty list. The node count is
        // queried again on each pass.
        for (ulong i = 0; connection != null && i < ICluster_manager_connection.get_number_of_nodes(connection); i++)
        {
            nodes.Add(new VcaNode(ICluster_manager_connection.get_node(connection, i)));
        }
        return nodes;
    }

    /// <summary>
    /// Connects anew through the configuration with the block's address, user and password and
    /// keeps the connection; 0 when connected, an error code otherwise.
    /// </summary>
    private uint TestAdhocConnection()
    {
        Disconnect();
        int errors;
        // The configuration sits at offset 0 of um, and the address, user and password strings sit
        // at 16, 24 and 32.
        ICluster_manager_connection* connection = ICluster_manager_configuration.connect(*(ICluster_manager_configuration**)um, *(sbyte**)((byte*)um + 16), *(sbyte**)((byte*)um + 24), *(sbyte**)((byte*)um + 32), &errors);
        Module1.AssignClusterConnection((ClusterConnectionHandle*)((byte*)um + 8), connection);
        return (uint)errors;
    }

    private void Disconnect()
    {
        Module1.ReleaseClusterConnection((ClusterConnectionHandle*)((byte*)um + 8));
    }
}
