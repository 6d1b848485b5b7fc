using Daldarix.Common.Interfaces.Iray;
using System;
using System.Collections.Generic;

partial class VcaCluster
{
    public virtual IEnumerable<IClusterNode> GetNodes()
    {
        throw new NotImplementedException("Bridge clusters, and the missing parts of the VCA classes (job 13)");
    }

    private uint TestAdhocConnection()
    {
        throw new NotImplementedException("Bridge clusters, and the missing parts of the VCA classes (job 13)");
    }

    private void Disconnect()
    {
        throw new NotImplementedException("Bridge clusters, and the missing parts of the VCA classes (job 13)");
    }
}
