/*
 * Exercises PolyDataUtils helpers on small fixed inputs and pins their exact results. The append
 * test feeds two clouds into one vtkPolyData that share a colour buffer passed by ref. The edit
 * test chains translate, extend and perturb on one cloud, so each assertion depends on every
 * earlier step.
 */
using Kitware.VTK;
using VTKLib;
using Xunit;

public class PolyDataUtilsTests
{
    [Fact]
    public void AddPointsToPolyData_AppendsPointsColoursAndVertices()
    {
        vtkPolyData all = vtkPolyData.New();
        // Starts as null, so the first append has to create the colour buffer itself and the
        // second has to grow it.
        byte[] colors = null;

        PolyDataUtils.AddPointsToPolyData(all, PolyDataUtils.CreateTestPoints_ForICP(), ref colors, ColorUtils.SetColorArray(2, 1, 2, 3));
        PolyDataUtils.AddPointsToPolyData(all, PointCloudUtils.CreatePolyDataDepth(new ushort[] { 9 }, 1, 1), ref colors, ColorUtils.SetColorArray(1, 4, 5, 6));

        Assert.Equal(3, all.GetNumberOfPoints());
        Assert.Equal(new double[] { 1, 0, 0 }, all.GetPoint(1));
        Assert.Equal(new double[] { 0, 0, 9 }, all.GetPoint(2));
        // Four bytes per point with a zero fourth byte: the two ICP points carry 1,2,3 and the
        // depth point carries 4,5,6.
        Assert.Equal(new byte[] { 1, 2, 3, 0, 1, 2, 3, 0, 4, 5, 6, 0 }, colors);
        Assert.Equal(3, all.GetNumberOfVerts());
    }

    [Fact]
    public void DemoInputs_HaveTheirPointsAndCells()
    {
        vtkPolyData icpPoints = PolyDataUtils.CreateTestPoints_ForICP();
        Assert.Equal(2, icpPoints.GetNumberOfPoints());
        Assert.Equal(2, icpPoints.GetNumberOfVerts());

        vtkPoints grid = PolyDataUtils.CreateGridOfPoints_ForMeshTest();
        Assert.Equal(100, grid.GetNumberOfPoints());
        Assert.Equal(new double[] { 2, 1, 1 }, grid.GetPoint(21));

        vtkPolyData hexagon = PolyDataUtils.CreatePolygon().GetOutput();
        Assert.Equal(6, hexagon.GetNumberOfPoints());
        Assert.Equal(1, hexagon.GetNumberOfPolys());

        Assert.Equal(94, PolyDataUtils.GenerateData_ForHoleFilling().GetNumberOfCells());
    }

    [Fact]
    public void PointEdits_TranslateExtendAndPerturbThePoints()
    {
        vtkPolyData cloud = PolyDataUtils.CreateTestPoints_ForICP();

        PolyDataUtils.TranslatePolyData(cloud);
        // Point one starts at (1,0,0), so the translation raised z by one.
        Assert.Equal(new double[] { 1, 0, 1 }, cloud.GetPoint(1));

        // Extends in place and returns the same object, adding a point at (0,0,2).
        Assert.Same(cloud, PolyDataUtils.ExtendPoints(cloud));
        Assert.Equal(3, cloud.GetNumberOfPoints());
        Assert.Equal(new double[] { 0, 0, 2 }, cloud.GetPoint(2));

        PolyDataUtils.PerturbPolyData(cloud);
        // Each point moves by 0.1 along a different axis: x for point zero, y for point one and z
        // for point two.
        Assert.Equal(new double[] { 0.1, 0, 1 }, cloud.GetPoint(0), new Tolerance());
        Assert.Equal(new double[] { 1, 0.1, 1 }, cloud.GetPoint(1), new Tolerance());
        Assert.Equal(new double[] { 0, 0, 2.1 }, cloud.GetPoint(2), new Tolerance());
    }
}
