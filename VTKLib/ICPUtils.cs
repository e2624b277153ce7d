/*
 * Builds demo scenes for iterative closest point (ICP) alignment in VTK. Each public method
 * creates a point set with PolyDataUtils, copies and translates it (ICPTest and ICP_Working also
 * perturb it), and fits the moved copy back onto the original with a rigid-body ICP transform
 * capped at two iterations. The fitted transform is then applied to the moved copy through a
 * vtkTransformPolyDataFilter. The original, moved and aligned sets come back as actors for a
 * caller to render. ICP_Working colors them green, red and blue, ICPTest draws the aligned set
 * white and swaps the ICP source before applying it, and ICP merges all three into one
 * per-point-colored actor and writes the matrix and a sample point to debug output.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Kitware.VTK;

namespace VTKLib
{
    public class ICPUtils
    {
        /// <summary>
        /// Returns three actors in the order target (green), moved source (red), aligned result
        /// (white).
        /// </summary>
        public static IList<vtkActor> ICPTest()
        {
            IList<vtkActor> actors = new List<vtkActor>();
            vtkIterativeClosestPointTransform icp = new vtkIterativeClosestPointTransform();
            vtkPolyData polydata = PolyDataUtils.CreateTestPoints_ForICP();
            vtkPolyData source = vtkPolyData.New();
            source.ShallowCopy(polydata);
            PolyDataUtils.TranslatePolyData(source);
            PolyDataUtils.PerturbPolyData(source);
            // Now setup a pipeline t print iterative closest points
            icp.SetSource(source);
            // The source is the set that moves and the target stays fixed, so the fitted transform
            // maps source coordinates onto polydata.
            icp.SetTarget(polydata);
            // Rigid-body mode limits each landmark fit to rotation plus translation, with no
            // scaling.
            icp.GetLandmarkTransform().SetModeToRigidBody();
            // At most two closest-point and landmark-fit rounds are run.
            icp.SetMaximumNumberOfIterations(2);
            // Marks the transform as changed so that Update recomputes the fit rather than reusing
            // a cached result.
            icp.Modified();
            icp.Update();
            vtkTransformPolyDataFilter transformer = new vtkTransformPolyDataFilter();
            vtkPolyData polydataLine = PolyDataUtils.ExtendPoints(source);
            // The ICP source is swapped for the extended points after the fit above, and the
            // transformer below receives this same icp object with the new source set.
            icp.SetSource(polydataLine);
            transformer.SetInput(source);
            // The ICP object is itself a transform, so it goes straight to the filter, which
            // applies it to every point of source.
            transformer.SetTransform(icp);
            transformer.Update();
            vtkPolyDataMapper mapper2 = vtkPolyDataMapper.New();
            mapper2.SetInputConnection(polydata.GetProducerPort());
            vtkActor actor2 = new vtkActor();
            actor2.SetMapper(mapper2);
            actor2.GetProperty().SetColor(0.0, 1.0, 0.0);
            actor2.GetProperty().SetPointSize(4);
            actors.Add(actor2);
            vtkPolyDataMapper mapper1 = vtkPolyDataMapper.New();
            mapper1.SetInputConnection(source.GetProducerPort());
            vtkActor actor1 = new vtkActor();
            actor1.SetMapper(mapper1);
            actor1.GetProperty().SetColor(1.0, 0.0, 0.0);
            actor1.GetProperty().SetPointSize(4);
            actors.Add(actor1);
            vtkPolyDataMapper mapper3 = vtkPolyDataMapper.New();
            mapper3.SetInputConnection(transformer.GetOutputPort());
            vtkActor actor3 = new vtkActor();
            actor3.SetMapper(mapper3);
            actor3.GetProperty().SetColor(1, 1, 1);
            actor3.GetProperty().SetPointSize(3);
            actors.Add(actor3);
            return actors;
        }

        /// <summary>
        /// Runs the same pipeline as ICPTest without the source swap and draws the aligned set in
        /// blue; actors come back as target, source, aligned.
        /// </summary>
        public static IList<vtkActor> ICP_Working()
        {
            IList<vtkActor> actors = new List<vtkActor>();
            vtkIterativeClosestPointTransform icp = new vtkIterativeClosestPointTransform();
            vtkPolyData polydata = PolyDataUtils.CreateTestPoints_ForICP();
            vtkPolyData source = vtkPolyData.New();
            source.ShallowCopy(polydata);
            PolyDataUtils.TranslatePolyData(source);
            PolyDataUtils.PerturbPolyData(source);
            // Now setup a pipeline t print iterative closest points
            icp.SetSource(source);
            icp.SetTarget(polydata);
            icp.GetLandmarkTransform().SetModeToRigidBody();
            icp.SetMaximumNumberOfIterations(2);
            icp.Modified();
            icp.Update();
            vtkTransformPolyDataFilter transformer = new vtkTransformPolyDataFilter();
            transformer.SetInput(source);
            transformer.SetTransform(icp);
            transformer.Update();

            vtkPolyDataMapper mapper2 = vtkPolyDataMapper.New();
            mapper2.SetInputConnection(polydata.GetProducerPort());
            vtkActor actor2 = new vtkActor();
            actor2.SetMapper(mapper2);
            actor2.GetProperty().SetColor(0.0, 1.0, 0.0);
            actor2.GetProperty().SetPointSize(4);
            actors.Add(actor2);

            vtkPolyDataMapper mapper1 = vtkPolyDataMapper.New();
            mapper1.SetInputConnection(source.GetProducerPort());
            vtkActor actor1 = new vtkActor();
            actor1.SetMapper(mapper1);
            actor1.GetProperty().SetColor(1.0, 0.0, 0.0);
            actor1.GetProperty().SetPointSize(4);
            actors.Add(actor1);

            vtkPolyDataMapper mapper3 = vtkPolyDataMapper.New();
            mapper3.SetInputConnection(transformer.GetOutputPort());
            vtkActor actor3 = new vtkActor();
            actor3.SetMapper(mapper3);
            actor3.GetProperty().SetColor(0.0, 0.0, 1.0);
            actor3.GetProperty().SetPointSize(3);
            actors.Add(actor3);
            return actors;
        }

        /// <summary>
        /// Translates the source but does not perturb it, and merges all three point sets into a
        /// single actor colored per point.
        /// </summary>
        public static IList<vtkActor> ICP()
        {
            IList<vtkActor> actors = new List<vtkActor>();
            vtkIterativeClosestPointTransform icp = new vtkIterativeClosestPointTransform();
            vtkPolyData polydata = PolyDataUtils.CreateTestPoints_ForICP();
            vtkPolyData source = vtkPolyData.New();
            source.ShallowCopy(polydata);
            PolyDataUtils.TranslatePolyData(source);
            // Now setup a pipeline t print iterative closest points
            icp.SetSource(source);
            icp.SetTarget(polydata);
            icp.GetLandmarkTransform().SetModeToRigidBody();
            icp.SetMaximumNumberOfIterations(2);
            icp.Modified();
            icp.Update();
            // Read after Update, so it holds the fitted 4x4 homogeneous matrix; the loop prints it
            // row by row, four values per line.
            vtkMatrix4x4 matrix = icp.GetMatrix();

            // Just print of the icp matrix
            for (int i = 0; i < 4; i++)
                System.Diagnostics.Debug.WriteLine(matrix.GetElement(i, 0) + " " 
                    + matrix.GetElement(i, 1) + " " 
                    + matrix.GetElement(i, 2) + " " 
                    + matrix.GetElement(i, 3));

            // Transform
            vtkTransformPolyDataFilter transformer = new vtkTransformPolyDataFilter();
            transformer.SetInput(source);
            transformer.SetTransform(icp);
            transformer.Update();
            // The filter transforms points one by one in order, so moved keeps source's point
            // count and ordering, and point 0 of each can be compared at the end.
            vtkPolyData moved = transformer.GetOutput();

            // Now add the points into a single polydata 
            byte[] colorArray = null;
            // colorArray starts null and is passed by ref, so each AddPointsToPolyData call can
            // hand back an updated array as points are appended to polydataLine in the order
            // target, source, moved.
            vtkPolyData polydataLine = vtkPolyData.New();

            // Each color array is sized to the point count of the set it colors, e.g. 0,255,0 for
            // every target point.
            byte[] colorPolyArray = ColorUtils.SetColorArray(polydata.GetPoints().GetNumberOfPoints(), 0, 255, 0);
            PolyDataUtils.AddPointsToPolyData(polydataLine, polydata, ref colorArray, colorPolyArray);

            colorPolyArray = ColorUtils.SetColorArray(source.GetPoints().GetNumberOfPoints(), 255, 0, 0);
            PolyDataUtils.AddPointsToPolyData(polydataLine, source, ref colorArray, colorPolyArray);

            colorPolyArray = ColorUtils.SetColorArray(moved.GetPoints().GetNumberOfPoints(), 0, 0, 255);
            PolyDataUtils.AddPointsToPolyData(polydataLine, moved, ref colorArray, colorPolyArray);

            // Applied once, after all three sets are appended, so the accumulated colors line up
            // with the merged points.
            ColorUtils.SetColorFromArray(polydataLine, colorArray);

            vtkPolyDataMapper mapper = vtkPolyDataMapper.New();
            // One mapper and one actor draw every point; there is no SetColor call because the
            // colors come from the array set on polydataLine.
            mapper.SetInputConnection(polydataLine.GetProducerPort());

            vtkActor pointsActor = vtkActor.New();
            pointsActor.SetMapper(mapper);
            pointsActor.GetProperty().SetPointSize(4);
            actors.Add(pointsActor);

            // Prints the same matrix a second time, this time under a label.
            System.Diagnostics.Debug.WriteLine("Matrix");
            // Just print of the icp matrix
            for (int i = 0; i < 4; i++)
                System.Diagnostics.Debug.WriteLine(matrix.GetElement(i, 0) + " "
                    + matrix.GetElement(i, 1) + " "
                    + matrix.GetElement(i, 2) + " "
                    + matrix.GetElement(i, 3));


            // Prints source point 0 and then its transformed counterpart; the difference between
            // the two lines is the shift ICP applied to that point.
            System.Diagnostics.Debug.WriteLine("Point");
            // Just print the points of interest
            System.Diagnostics.Debug.WriteLine(source.GetPoints().GetPoint(0)[0] + " "
                + source.GetPoints().GetPoint(0)[1] + " "
                + source.GetPoints().GetPoint(0)[2]);
            System.Diagnostics.Debug.WriteLine(moved.GetPoints().GetPoint(0)[0] + " "
                + moved.GetPoints().GetPoint(0)[1] + " "
                + moved.GetPoints().GetPoint(0)[2]);

            // Only the single merged actor is returned.
            return actors;
        }
    }
}
