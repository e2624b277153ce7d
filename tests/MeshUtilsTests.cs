/*
 * Runs MeshUtils' triangulation, hole filling, curvature and elevation colouring on shapes from
 * PolyDataUtils and VTK's sphere source. Each test reads the result through the returned actor's
 * property or its mapper's input.
 */
using System.Linq;
using Kitware.VTK;
using VTKLib;
using Xunit;

public class MeshUtilsTests
{
    [Fact]
    public void Triangulate_GivesAWireframeOfTriangles()
    {
        vtkActor actor = MeshUtils.Triangulate(PolyDataUtils.CreatePolygon().GetOutput());

        Assert.Equal(1, actor.GetProperty().GetRepresentation()); // VTK_WIREFRAME
        Assert.Equal(4, actor.GetMapper().GetInput().GetNumberOfPolys());
    }

    [Fact]
    public void FillHoles_ClosesTheSphereAgain()
    {
        Assert.Equal(96, MeshUtils.FillHoles(PolyDataUtils.GenerateData_ForHoleFilling()).GetMapper().GetInput().GetNumberOfCells());
    }

    [Fact]
    public void Curvature_MapsTheRangeOfTheCurvatureValues()
    {
        vtkSphereSource sphere = vtkSphereSource.New();
        // Update runs the source, so GetOutput holds the sphere's points instead of an empty data
        // set.
        sphere.Update();

        vtkPolyDataMapper mapper = MeshUtils.Curvature(sphere.GetOutput()).GetMapper();

        // VTK's mapper starts with the scalar range 0 to 1. The inequality shows the range was
        // set, and the next line shows it was taken from the curvature values.
        Assert.NotEqual(new double[] { 0, 1 }, mapper.GetScalarRange());
        Assert.Equal(mapper.GetInput().GetScalarRange(), mapper.GetScalarRange());
    }

    [Fact]
    public void SimpleElevationFilter_ColoursThePointsFromRedAtTheLowestZToBlueAtTheHighest()
    {
        vtkPolyData mesh = MeshUtils.SimpleElevationFilter(PolyDataUtils.CreateGridOfPoints_ForMeshTest()).GetMapper().GetInput();

        Assert.Equal("Colors", mesh.GetPointData().GetScalars().GetName());
        double[][] colors = ColorUtilsTests.Colors(mesh);
        // z is read for the first 100 points, the same count asserted for the colours.
        double[] z = Enumerable.Range(0, 100).Select(i => mesh.GetPoint(i)[2]).ToArray();
        Assert.Equal(100, colors.Length);
        // If several points share the extreme z, IndexOf picks the first of them.
        Assert.Equal(new double[] { 255, 0, 0 }, colors[System.Array.IndexOf(z, z.Min())]);
        Assert.Equal(new double[] { 0, 0, 255 }, colors[System.Array.IndexOf(z, z.Max())]);
    }
}
