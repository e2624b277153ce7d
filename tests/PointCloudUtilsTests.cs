using System.IO;
using Kitware.VTK;
using VTKLib;
using Xunit;

public class PointCloudUtilsTests
{
    [Fact]
    public void ReadPointCloud_ReadsByFullPathAndByFolderAndName_MirroredOrNot()
    {
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        File.WriteAllLines(Path.Combine(folder, "points.xyz"), new[] { "12 30 800", "1 2 3" });

        vtkPolyData plain = PointCloudUtils.ReadPointCloud(Path.Combine(folder, "points.xyz"), false);
        vtkPolyData mirrored = PointCloudUtils.ReadPointCloud("points.xyz", folder, true);

        Assert.Equal(2, plain.GetNumberOfPoints());
        Assert.Equal(new double[] { 12, 30, 800 }, plain.GetPoint(0));
        Assert.Equal(new double[] { 1, 2, 3 }, plain.GetPoint(1));
        Assert.Equal(2, mirrored.GetNumberOfPoints());
        Assert.Equal(new double[] { 500, 394, 800 }, mirrored.GetPoint(0));
        Assert.Equal(new double[] { 511, 422, 3 }, mirrored.GetPoint(1));
    }
}
