using System;

unsafe partial class VcaNode
{
    private void UnmanagedDisposeofObject()
    {
        throw new NotImplementedException("Bridge clusters, and the missing parts of the VCA classes (job 13)");
    }
}
