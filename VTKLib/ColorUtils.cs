/*
 * Builds per-point RGB scalars named "Colors" for VTK polydata, either from packed
 * 4-byte-per-pixel image buffers, from depth-filtered frames, or from a lookup table over each
 * point's Z. SetColorArray produces a buffer in the same 4-byte layout that SetColorFromArray
 * reads, so the two can be chained. Each colouring method replaces the polydata's point scalars.
 */
using System;
using Kitware.VTK;

namespace VTKLib
{
    public class ColorUtils
    {
        public static void SetColorFromArray(vtkPolyData polydata, byte[] colorData)
        {
            // Bgr32 has 32 bits per pixel, so this is (32 + 7) / 8 = 4 bytes per point.
            var bytesPerPixel = (System.Windows.Media
                .PixelFormats.Bgr32.BitsPerPixel + 7) / 8;

            vtkUnsignedCharArray colors = vtkUnsignedCharArray.New();
            colors.SetNumberOfComponents(3);
            colors.SetName("Colors");

            vtkPoints points = polydata.GetPoints();
            long numPoints = points.GetNumberOfPoints();

            // colorData must hold at least numPoints * 4 bytes; the first three bytes of each
            // 4-byte group are copied in their stored order and the fourth is skipped.
            for (long i = 0; i < numPoints; i++)
            {
                var color = new Byte[3];

                long index = i * bytesPerPixel;

                color[0] = colorData[index];
                color[1] = colorData[index + 1];
                color[2] = colorData[index + 2];

                colors.InsertNextTuple3(color[0], color[1], color[2]);
            }

            polydata.GetPointData().SetScalars(colors);
        }

        public static void SetColorFromColorArray2Dim(
            byte[] colorData,
            ushort[] depthData,
            int width, int height,
            vtkPolyData polydata)
        {
            var bytesPerPixel = (System.Windows.Media
                .PixelFormats.Bgr32.BitsPerPixel + 7) / 8;

            vtkUnsignedCharArray colors = vtkUnsignedCharArray.New();
            colors.SetNumberOfComponents(3);
            colors.SetName("Colors");

            int pimg = -1;
            int pdata = -1;

            // The scan goes column by column, so colours are appended in that order. For width 2,
            // height 2 and nonzero depth at indices 0 and 2, tuples come from pixel 0 then pixel
            // 2, and the polydata points must follow the same order.
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    int index = j * width + i;
                    int indexr8 = index * bytesPerPixel;

                    var depth = depthData[index];

                    // Zero-depth pixels add no tuple, so the colour count equals the number of
                    // nonzero depth samples.
                    if (depth > 0)
                    {
                        pimg++;
                        var point = polydata.GetPoint(pimg);

                        var color = new Byte[3];
                        color[0] = colorData[indexr8];
                        color[1] = colorData[indexr8 + 1];
                        color[2] = colorData[indexr8 + 2];
                        colors.InsertNextTuple3(color[0], color[1], color[2]);

                        pdata++;
                    }
                }
            }

            polydata.GetPointData().SetScalars(colors);
        }

        public static void ColorizeByZDistance(
            vtkPolyData polydata)
        {
            vtkLookupTable lut = vtkLookupTable.New();
            // Z values from 500 to 1000 map across the table; values outside that range use the
            // end colours.
            lut.SetTableRange(500.0, 1000.0);
            lut.Build();

            vtkUnsignedCharArray colors = vtkUnsignedCharArray.New();
            colors.SetNumberOfComponents(3);
            colors.SetName("Colors");

            for (var i = 0; i < polydata.GetNumberOfPoints(); i++)
            {
                double[] dcolor = lut.GetColor(polydata.GetPoint(i)[2]);
                var color = new Byte[3];

                for (uint c = 0; c < 3; c++)
                {
                    // GetColor returns components in 0..1, scaled here to 0..255 bytes.
                    color[c] = (Byte)(255.0 * dcolor[c]);
                }

                colors.InsertNextTuple3(color[0], color[1], color[2]);
            }

            polydata.GetPointData().SetScalars(colors);
        }

        public static Byte[] SetColorArray(
            long nPoints, Byte colorR, Byte colorG, Byte colorB)
        {
            var bytesPerPixel = (System.Windows.Media
                .PixelFormats.Bgr32.BitsPerPixel + 7) / 8;

            // Each point takes 4 bytes, so 2 points give 8 bytes; the fourth byte of each group
            // stays 0.
            Byte[] colorArray = new byte[nPoints * bytesPerPixel];

            for (long i = 0; i < nPoints; i++)
            {
                long idx = i * bytesPerPixel;
                colorArray[idx] = colorR;
                colorArray[idx + 1] = colorG;
                colorArray[idx + 2] = colorB;
            }

            return colorArray;
        }
    }
}
