// Stand-in for the Iray library's rendering, not the renderer: a scene names its root group, camera
// instance and options; its render context fills every canvas of the caller's render target, row
// by row, with the camera's backplate_color (black without one), reporting progress to the
// caller's callback, until it is done or cancelled.
using System.Runtime.InteropServices;
using mi.Core;

namespace mi.neuraylib
{
    /// <summary>
    /// Implemented by the caller: its block starts with a pointer to a Vtbl.
    /// </summary>
    public unsafe partial struct IRender_target
    {
        public static readonly InterfaceId IID = new InterfaceId(0x2d4d7b0c, 0x1c2e, 0x4a7f, 0x8d3a0003);

        [StructLayout(LayoutKind.Sequential)]
        public struct Vtbl
        {
            public delegate*<IRender_target*, uint> retain;
            public delegate*<IRender_target*, uint> release;
            public delegate*<IRender_target*, InterfaceId*, IInterface*> get_interface_const;
            public delegate*<IRender_target*, InterfaceId*, IInterface*> get_interface;
            public delegate*<IRender_target*, uint> get_canvas_count;
            public delegate*<IRender_target*, uint, sbyte*> get_canvas_name;
            public delegate*<IRender_target*, uint, ICanvas*> get_canvas;
        }

        public static Vtbl* Table(IRender_target* self) => *(Vtbl**)self;
    }

    /// <summary>
    /// Implemented by the caller: its block starts with a pointer to a Vtbl. A layer's pixels are a
    /// tile that the image API made.
    /// </summary>
    public unsafe partial struct ICanvas
    {
        public static readonly InterfaceId IID = new InterfaceId(0x6b0a35b1, 0x3d6e, 0x4f0c, 0x9b2e0004);

        [StructLayout(LayoutKind.Sequential)]
        public struct Vtbl
        {
            public delegate*<ICanvas*, uint> retain;
            public delegate*<ICanvas*, uint> release;
            public delegate*<ICanvas*, InterfaceId*, IInterface*> get_interface_const;
            public delegate*<ICanvas*, InterfaceId*, IInterface*> get_interface;
            public delegate*<ICanvas*, uint> get_resolution_x;
            public delegate*<ICanvas*, uint> get_resolution_y;
            public delegate*<ICanvas*, uint> get_layers_size;
            public delegate*<ICanvas*, uint, ITile*> get_tile;
            public delegate*<ICanvas*, sbyte*> get_type;
        }

        public static Vtbl* Table(ICanvas* self) => *(Vtbl**)self;
    }

    /// <summary>
    /// Implemented by the caller: its block starts with a pointer to a Vtbl.
    /// </summary>
    public unsafe partial struct IProgress_callback
    {
        public static readonly InterfaceId IID = new InterfaceId(0x7e2f1d3a, 0x5b4c, 0x4e8d, 0xa1f20005);

        [StructLayout(LayoutKind.Sequential)]
        public struct Vtbl
        {
            public delegate*<IProgress_callback*, uint> retain;
            public delegate*<IProgress_callback*, uint> release;
            public delegate*<IProgress_callback*, InterfaceId*, IInterface*> get_interface_const;
            public delegate*<IProgress_callback*, InterfaceId*, IInterface*> get_interface;
            public delegate*<IProgress_callback*, double, sbyte*, void> progress;
        }

        public static Vtbl* Table(IProgress_callback* self) => *(Vtbl**)self;
    }

    public partial struct ICanvas_parameters
    {
        public static readonly InterfaceId IID = new InterfaceId(0x1a9c6e42, 0x7f13, 0x4b5d, 0xb6c40006);
    }

    internal sealed class RenderContext : Base
    {
        public Element Scene;
        public volatile bool Cancelled;
    }

    public unsafe partial struct IScene
    {
        public static void set_rootgroup(IScene* self, sbyte* name) => Base.From<Element>(self).SetAttribute("rootgroup", "Ref", new string(name));

        public static void set_camera_instance(IScene* self, sbyte* name) => Base.From<Element>(self).SetAttribute("camera_instance", "Ref", new string(name));

        public static void set_options(IScene* self, sbyte* name) => Base.From<Element>(self).SetAttribute("options", "Ref", new string(name));

        public static IRender_context* create_render_context(IScene* self, ITransaction* transaction, sbyte* renderer)
        {
            // The renderer name is ignored, so any name, known or not, gives a render context.
            // Real Iray gives null for a renderer it does not know.
            return new RenderContext { Scene = Base.From<Element>(self) }.Pointer<IRender_context>();
        }
    }

    public unsafe partial struct IRender_context
    {
        /// <summary>
        /// 0 when every canvas is rendered, -1 when the scene has no camera instance, -6 when
        /// cancel_render stopped it.
        /// </summary>
        public static int render(IRender_context* self, ITransaction* transaction, IRender_target* target, IProgress_callback* callback)
        {
            RenderContext context = Base.From<RenderContext>(self);
            context.Cancelled = false;
            Transaction scene = Base.From<Transaction>(transaction);
            Element instance = context.Scene.Attributes.TryGetValue("camera_instance", out Data name) ? scene.Find((string)name.Value) : null;
            if (instance == null || instance.Items.Count == 0)
            {
                return -1;
            }
            Element camera = scene.Find(instance.Items[0]);
            float[] color = camera != null && camera.Attributes.TryGetValue("backplate_color", out Data backplate) ? (float[])backplate.Value : new float[4];
            IRender_target.Vtbl* targetTable = IRender_target.Table(target);
            uint canvases = targetTable->get_canvas_count(target);
            sbyte* area = CStrings.Intern("rendering");
            for (uint i = 0; i < canvases; i++)
            {
                ICanvas* canvas = targetTable->get_canvas(target, i);
                ICanvas.Vtbl* canvasTable = ICanvas.Table(canvas);
                uint layers = canvasTable->get_layers_size(canvas);
                for (uint layer = 0; layer < layers && !context.Cancelled; layer++)
                {
                    ITile* tile = canvasTable->get_tile(canvas, layer);
                    Tile pixels = Base.From<Tile>(tile);
                    for (uint y = 0; y < pixels.Height && !context.Cancelled; y++)
                    {
                        for (uint x = 0; x < pixels.Width; x++)
                        {
                            byte* pixel = pixels.Pixels + (y * pixels.Width + x) * pixels.BytesPerPixel;
                            for (int c = 0; c < 4; c++)
                            {
                                if (pixels.BytesPerPixel == 16)
                                {
                                    ((float*)pixel)[c] = color[c];
                                }
                                else
                                {
                                    pixel[c] = (byte)(System.Math.Clamp(color[c], 0f, 1f) * 255f + 0.5f);
                                }
                            }
                        }
                        double done = ((double)i + (layer + (y + 1.0) / pixels.Height) / layers) / canvases;
                        // The callback is called for every row with no null check. Real Iray
                        // accepts a null progress callback.
                        IProgress_callback.Table(callback)->progress(callback, done, area);
                    }
                    IInterface.release((IInterface*)tile);
                }
                canvasTable->release(canvas);
                if (context.Cancelled)
                {
                    return -6;
                }
            }
            return 0;
        }

        public static int cancel_render(IRender_context* self, int cancel_level)
        {
            // cancel_level is ignored: any level stops rendering after the current row, and render
            // then returns -6.
            Base.From<RenderContext>(self).Cancelled = true;
            return 0;
        }
    }
}
