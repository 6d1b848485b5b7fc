using System;

namespace Daldarix.Raytrace.Iray
{
    public partial class Renderer
    {
        private void kfm()
        {
            throw new NotImplementedException("Render targets, render target buffers and the renderer (jobs 10 to 12)");
        }
    }
}
