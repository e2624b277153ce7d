/*
 * Tests ColorUtils' colouring helpers on small clouds that PointCloudUtils.CreatePolyDataDepth
 * builds from 2 x 2 depth frames. Colors reads each point's colour back, and the ICP and mesh
 * tests reuse it.
 */
using System.Linq;
using Kitware.VTK;
using VTKLib;
using Xunit;

public class ColorUtilsTests
{
    // The colour tuples of the cloud's point scalars.
    internal static double[][] Colors(vtkPolyData cloud)
    {
        vtkDataArray scalars = cloud.GetPointData().GetScalars();
        // Tuple i is point i's colour. GetTuple3 gives doubles, so every expected colour is
        // written as a double array.
        return Enumerable.Range(0, (int)scalars.GetNumberOfTuples()).Select(i => scalars.GetTuple3(i)).ToArray();
    }

    static vtkPolyData DepthCloud() => PointCloudUtils.CreatePolyDataDepth(PointCloudUtilsTests.Depth, 2, 2);

    [Fact]
    public void SetColorFromArray_PointITakesBytes4ITo4IPlus2()
    {
        vtkPolyData cloud = DepthCloud();

        ColorUtils.SetColorFromArray(cloud, Enumerable.Range(0, 12).Select(i => (byte)i).ToArray());

        // Only three points exist because the zero depth is dropped. Point i takes bytes 4i to
        // 4i+2, for example 8, 9, 10 for point 2, so bytes 3, 7 and 11 are skipped.
        Assert.Equal(new[] { new double[] { 0, 1, 2 }, new double[] { 4, 5, 6 }, new double[] { 8, 9, 10 } }, Colors(cloud));
    }

    [Fact]
    public void SetColorFromColorArray2Dim_GivesEachPixelWithDepthItsColourInTheCloudsOrder()
    {
        vtkPolyData cloud = DepthCloud();

        ColorUtils.SetColorFromColorArray2Dim(Enumerable.Range(0, 16).Select(i => (byte)i).ToArray(), PointCloudUtilsTests.Depth, 2, 2, cloud);

        // The 16 bytes give four bytes to each pixel, row by row. Cloud point 0 is the pixel at x
        // 0, y 1, which is pixel 2 of the frame, so it takes bytes 8 to 10. Points 1 and 2 are
        // pixels 1 and 3.
        Assert.Equal(new[] { new double[] { 8, 9, 10 }, new double[] { 4, 5, 6 }, new double[] { 12, 13, 14 } }, Colors(cloud));
    }

    [Fact]
    public void ColorizeByZDistance_ColoursNearPointsRedAndFarPointsBlue()
    {
        vtkPolyData cloud = PointCloudUtils.CreatePolyDataDepth(new ushort[] { 400, 500, 1000, 1200 }, 2, 2);

        ColorUtils.ColorizeByZDistance(cloud);

        double[] red = { 255, 0, 0 }, blue = { 0, 0, 255 };
        // Taken column by column, the depths come out as 400, 1000, 500 and 1200, so the red
        // points are 400 and 500 and the blue ones are 1000 and 1200.
        Assert.Equal(new[] { red, blue, red, blue }, Colors(cloud));
    }

    [Fact]
    public void SetColorArray_FillsFourBytesAPointLeavingTheFourthZero()
    {
        // Two points of colour 1, 2, 3 give eight bytes.
        Assert.Equal(new byte[] { 1, 2, 3, 0, 1, 2, 3, 0 }, ColorUtils.SetColorArray(2, 1, 2, 3));
    }
}
