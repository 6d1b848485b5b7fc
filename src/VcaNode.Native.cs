using mi.Core;

unsafe partial class VcaNode
{
    /// <summary>
    /// Takes over a reference to the node.
    /// </summary>
    internal VcaNode(mi.neuraylib.ICluster_manager_node* node)
    {
        this.node = node;
    }

    private void UnmanagedDisposeofObject()
    {
        if (node != null)
        {
            IInterface.release((IInterface*)node);
            node = null;
        }
    }
}
