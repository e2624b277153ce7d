/*
 * Tests PointCloudUtils on a few hand-made values: reading XYZ text files, mirroring depth frames
 * row by row, building a cloud from a depth frame and writing it as XML poly data. Files go under
 * the temp path.
 */
using System.IO;
using Kitware.VTK;
using VTKLib;
using Xunit;

public class PointCloudUtilsTests
{
    [Fact]
    public void ReadPointCloud_ReadsByFullPathAndByFolderAndName_MirroredOrNot()
    {
        // A fresh folder, so the overload that takes a name and a folder finds this points.xyz.
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        File.WriteAllLines(Path.Combine(folder, "points.xyz"), new[] { "12 30 800", "1 2 3" });

        vtkPolyData plain = PointCloudUtils.ReadPointCloud(Path.Combine(folder, "points.xyz"), false);
        vtkPolyData mirrored = PointCloudUtils.ReadPointCloud("points.xyz", folder, true);

        Assert.Equal(2, plain.GetNumberOfPoints());
        Assert.Equal(new double[] { 12, 30, 800 }, plain.GetPoint(0));
        Assert.Equal(new double[] { 1, 2, 3 }, plain.GetPoint(1));
        Assert.Equal(2, mirrored.GetNumberOfPoints());
        // Mirroring maps x to 512 minus x and y to 424 minus y and keeps z. So 12, 30 become 500,
        // 394, and 1, 2 become 511, 422.
        Assert.Equal(new double[] { 500, 394, 800 }, mirrored.GetPoint(0));
        Assert.Equal(new double[] { 511, 422, 3 }, mirrored.GetPoint(1));
    }

    [Fact]
    public void ReadListOfPoints_AppendsPointsWithoutGapsForSkippedLines_DecimalsAndRepeatedSpacesToo()
    {
        string file = Path.GetTempFileName();
        // The blank line and the double space between 4.5 and 5 check the parser's handling of
        // gaps.
        File.WriteAllLines(file, new[] { "1 2 3", "", "4.5  5 6" });

        vtkPoints points = PointCloudUtils.ReadListOfPoints(file, false);

        Assert.Equal(2, points.GetNumberOfPoints());
        // The blank line adds no point, so the third line becomes point 1.
        Assert.Equal(new double[] { 4.5, 5, 6 }, points.GetPoint(1));
    }

    [Fact]
    public void RotatePointCloud_MovesRowHToRowHeightMinusHMinusOne()
    {
        // Read as three rows of two, the rows come back in reverse order, each row kept intact.
        Assert.Equal(new ushort[] { 5, 6, 3, 4, 1, 2 }, PointCloudUtils.RotatePointCloud(new ushort[] { 1, 2, 3, 4, 5, 6 }, 2, 3));
    }

    // A 2 x 2 depth frame, row by row; its first pixel has no depth.
    internal static readonly ushort[] Depth = { 0, 7, 8, 9 };

    [Fact]
    public void CreatePolyDataDepth_DropsZeroDepthsAndGoesColumnByColumn()
    {
        vtkPolyData cloud = PointCloudUtils.CreatePolyDataDepth(Depth, 2, 2);

        Assert.Equal(3, cloud.GetNumberOfPoints());
        // Points are (x, y, depth) with x in the outer loop. Pixel (0, 0) is dropped, then come
        // (0, 1) with depth 8, (1, 0) with depth 7 and (1, 1) with depth 9.
        Assert.Equal(new double[] { 0, 1, 8 }, cloud.GetPoint(0));
        Assert.Equal(new double[] { 1, 0, 7 }, cloud.GetPoint(1));
        Assert.Equal(new double[] { 1, 1, 9 }, cloud.GetPoint(2));
    }

    [Fact]
    public void WritePoly_WritesTheCloudToTheFile()
    {
        string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".vtp");

        PointCloudUtils.WritePoly(PointCloudUtils.CreatePolyDataDepth(Depth, 2, 2), file);

        // Only the point count attribute is checked. It is three because the zero depth is
        // dropped.
        Assert.Contains("NumberOfPoints=\"3\"", File.ReadAllText(file));
    }
}
