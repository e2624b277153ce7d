/*
 * Runs ICPUtils' three ICP entry points and checks the colours and positions of the actors they
 * return. Tolerance compares coordinates that VTK holds as floats, and Distance compares how near
 * the clouds lie.
 */
using System.Collections.Generic;
using System.Linq;
using Kitware.VTK;
using VTKLib;
using Xunit;

// Compares coordinates that VTK holds as floats.
class Tolerance : IEqualityComparer<double>
{
    public bool Equals(double x, double y) => System.Math.Abs(x - y) < 1e-6;
    /// <summary>
    /// Every value hashes alike, so Equals alone decides. Assert.Equal uses the comparer element by
    /// element on the coordinate arrays.
    /// </summary>
    public int GetHashCode(double x) => 0;
}

public class ICPUtilsTests
{
    /// <summary>
    /// Euclidean distance over paired coordinates, for example 5 from (0, 0, 0) to (3, 4, 0).
    /// </summary>
    static double Distance(double[] a, double[] b) => System.Math.Sqrt(a.Zip(b, (x, y) => (x - y) * (x - y)).Sum());

    [Fact]
    public void ICP_MergesTargetShiftedAndAlignedPointsColouredGreenRedBlue()
    {
        IList<vtkActor> actors = ICPUtils.ICP();

        vtkPolyData cloud = Assert.Single(actors).GetMapper().GetInput();
        double[] green = { 0, 255, 0 }, red = { 255, 0, 0 }, blue = { 0, 0, 255 };
        Assert.Equal(new[] { green, green, red, red, blue, blue }, ColorUtilsTests.Colors(cloud));
        // The blue pair, points 4 and 5, must land within 1e-6 of the green pair, points 0 and 1.
        // That is how the test sees the alignment.
        Assert.Equal(cloud.GetPoint(0), cloud.GetPoint(4), new Tolerance());
        Assert.Equal(cloud.GetPoint(1), cloud.GetPoint(5), new Tolerance());
    }

    [Fact]
    public void ICPTest_ColoursTheActorsGreenRedAndWhite()
    {
        Assert.Equal(new[] { new double[] { 0, 1, 0 }, new double[] { 1, 0, 0 }, new double[] { 1, 1, 1 } },
            ICPUtils.ICPTest().Select(actor => actor.GetProperty().GetColor()));
    }

    [Fact]
    public void ICP_Working_MovesTheBluePointsNearerTheGreenThanTheRed()
    {
        IList<vtkActor> actors = ICPUtils.ICP_Working();

        Assert.Equal(new[] { new double[] { 0, 1, 0 }, new double[] { 1, 0, 0 }, new double[] { 0, 0, 1 } },
            actors.Select(actor => actor.GetProperty().GetColor()));
        vtkPolyData[] clouds = actors.Select(actor => actor.GetMapper().GetInput()).ToArray();
        // Only the first two points of each cloud are compared. Each blue point must lie closer to
        // its green counterpart than the red point with the same index does.
        for (int i = 0; i < 2; i++)
            Assert.True(Distance(clouds[2].GetPoint(i), clouds[0].GetPoint(i)) < Distance(clouds[1].GetPoint(i), clouds[0].GetPoint(i)));
    }
}
