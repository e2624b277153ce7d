// Stand-in for WPF's PresentationCore, which Mono lacks (see README): VTKLib reads only
// PixelFormats.Bgr32.BitsPerPixel (32 bits, 4 bytes a pixel) from it.
namespace System.Windows.Media
{
    public struct PixelFormat
    {
        public int BitsPerPixel { get; }

        internal PixelFormat(int bitsPerPixel)
        {
            BitsPerPixel = bitsPerPixel;
        }
    }

    public static class PixelFormats
    {
        public static PixelFormat Bgr32 => new PixelFormat(32);
    }
}
