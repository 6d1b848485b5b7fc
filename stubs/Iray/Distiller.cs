// Stand-in for the Iray library's MDL distiller and tiles, not the renderer: compiling keeps a
// material's arguments, distilling keeps them too, and a baker fills a tile with the constant of
// the asked argument.
using System.Runtime.InteropServices;
using mi.Core;

namespace mi.neuraylib
{
    /// <summary>
    /// Pixels of "Rgba" (4 bytes) or "Color" (4 floats) in native memory.
    /// </summary>
    internal sealed unsafe class Tile : Base
    {
        public readonly uint Width;
        public readonly uint Height;
        public readonly uint BytesPerPixel;
        public readonly byte* Pixels;

        public Tile(string pixelType, uint width, uint height)
        {
            Width = width;
            Height = height;
            BytesPerPixel = pixelType == "Color" ? 16u : 4u;
            Pixels = (byte*)NativeMemory.AllocZeroed((nuint)(width * height * BytesPerPixel));
        }

        protected override void Released()
        {
            NativeMemory.Free(Pixels);
        }
    }

    internal sealed class Baker : Base
    {
        public Data Constant;
    }

    public unsafe partial struct IImage_api
    {
        public static ITile* create_tile(IImage_api* self, sbyte* pixel_type, uint width, uint height)
        {
            return new Tile(new string(pixel_type), width, height).Pointer<ITile>();
        }
    }

    public unsafe partial struct ITile
    {
        public static void* get_data(ITile* self) => Base.From<Tile>(self).Pixels;

        public static uint get_resolution_x(ITile* self) => Base.From<Tile>(self).Width;

        public static uint get_resolution_y(ITile* self) => Base.From<Tile>(self).Height;
    }

    public unsafe partial struct IMaterial_instance
    {
        public static ICompiled_material* create_compiled_material(IMaterial_instance* self)
        {
            return Base.From<Element>(self).Copy().Pointer<ICompiled_material>();
        }
    }

    public unsafe partial struct IMdl_distiller_api
    {
        public static ICompiled_material* distill_material(IMdl_distiller_api* self, ICompiled_material* material, sbyte* target)
        {
            return Base.From<Element>(material).Copy().Pointer<ICompiled_material>();
        }

        /// <summary>
        /// A baker for the material's argument at the path, or null when it has no constant there.
        /// </summary>
        public static IBaker* create_baker(IMdl_distiller_api* self, ICompiled_material* material, sbyte* path)
        {
            Base.From<Element>(material).Arguments.TryGetValue(new string(path), out Expression argument);
            return argument?.Constant == null ? null : new Baker { Constant = argument.Constant }.Pointer<IBaker>();
        }
    }

    public unsafe partial struct IBaker
    {
        /// <summary>
        /// Fills a "Color" tile with the constant: a float as grey, a color as it is. 0 on
        /// success, -1 for another tile.
        /// </summary>
        public static int bake_texture(IBaker* self, ITile* tile)
        {
            Tile target = Base.From<Tile>(tile);
            if (target.BytesPerPixel != 16)
            {
                return -1;
            }
            object value = Base.From<Baker>(self).Constant.Value;
            float[] color = value is float[] components ? components : new[] { (float)value, (float)value, (float)value, 1f };
            float* pixel = (float*)target.Pixels;
            for (uint i = 0; i < target.Width * target.Height; i++, pixel += 4)
            {
                pixel[0] = color[0];
                pixel[1] = color[1];
                pixel[2] = color[2];
                pixel[3] = color[3];
            }
            return 0;
        }
    }
}
