using System;

partial class BridgeCluster
{
    private uint TestAdhocConnection()
    {
        throw new NotImplementedException("Bridge clusters, and the missing parts of the VCA classes (job 13)");
    }

    private void Disconnect()
    {
        throw new NotImplementedException("Bridge clusters, and the missing parts of the VCA classes (job 13)");
    }
}
