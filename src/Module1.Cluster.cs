using System;

internal unsafe partial class Module1
{
    internal static void gnm(ClusterManager_Unmanaged* self)
    {
        throw new NotImplementedException("Bridge clusters, and the missing parts of the VCA classes (job 13)");
    }

    internal static void gnj(VcaCluster_unmanaged* self)
    {
        throw new NotImplementedException("Bridge clusters, and the missing parts of the VCA classes (job 13)");
    }
}
