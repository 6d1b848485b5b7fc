using mi.Core;

internal unsafe partial class Module1
{
    /// <summary>
    /// ClusterManager_Unmanaged: the cluster manager configuration handle (ClusterConfigurationHandle) at 0,
    /// the connection handle (ClusterConnectionHandle) at 8.
    /// </summary>
    internal static void ReleaseClusterManagerUnmanaged(ClusterManager_Unmanaged* self)
    {
        ReleaseClusterConnection((ClusterConnectionHandle*)((byte*)self + 8));
        IInterface* configuration = *(IInterface**)self;
        if (configuration != null)
        {
            IInterface.release(configuration);
            AssignClusterConfiguration((ClusterConfigurationHandle*)self, null);
        }
    }

    internal static void ReleaseClusterConnection(ClusterConnectionHandle* handle)
    {
        IInterface* connection = *(IInterface**)handle;
        if (connection != null)
        {
            IInterface.release(connection);
            AssignClusterConnection(handle, null);
        }
    }

    /// <summary>
    /// VcaCluster_unmanaged: a ClusterManager_Unmanaged at 0, then the cluster manager's address,
    /// user and password as char* at 16, 24 and 32; the bytes from 40 on are not used.
    /// </summary>
    internal static void ReleaseVcaClusterUnmanaged(VcaCluster_unmanaged* self)
    {
        ReleaseClusterManagerUnmanaged((ClusterManager_Unmanaged*)self);
        free(*(sbyte**)((byte*)self + 16));
        free(*(sbyte**)((byte*)self + 24));
        free(*(sbyte**)((byte*)self + 32));
    }
}
