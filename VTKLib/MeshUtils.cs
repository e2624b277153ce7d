using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Kitware.VTK;

namespace VTKLib
{
    public class MeshUtils
    {
        /// <summary>
        /// Colours the surface by minimum curvature, mapped across the full range of values.
        /// </summary>
        public static vtkActor Curvature(vtkPolyData polydata)
        {
            vtkCurvatures curvature = vtkCurvatures.New();
            curvature.SetInputConnection(polydata.GetProducerPort());
            curvature.SetCurvatureTypeToMinimum();

            vtkPolyDataMapper mapper = vtkPolyDataMapper.New();
            mapper.SetInputConnection(curvature.GetOutputPort());

            // Update ranges of curvatures mapper, taken from vtkCurvatures example
            curvature.Update();
            double[] minMaxRange = curvature.GetOutput().GetScalarRange();
            mapper.SetScalarRange(minMaxRange[0], minMaxRange[1]);

            vtkActor actor = vtkActor.New();
            actor.SetMapper(mapper);

            return actor;
        }

        /// <summary>
        /// Breaks polygons and strips into triangles and returns only the triangulated wireframe
        /// actor.
        /// </summary>
        public static vtkActor Triangulate(vtkPolyData polydata)
        {
            vtkTriangleFilter meshMaker = vtkTriangleFilter.New();
            meshMaker.SetInputConnection(polydata.GetProducerPort());
            // The filter runs here so its output exists before mapping.
            meshMaker.Update();

            // Show the output with wire frame for no colors
            vtkPolyDataMapper mapper = vtkPolyDataMapper.New();
            mapper.SetInputConnection(polydata.GetProducerPort());
            vtkActor originalActor = vtkActor.New();
            originalActor.SetMapper(mapper);
            originalActor.GetProperty().SetRepresentationToWireframe();

            vtkPolyDataMapper mapper_tri = vtkPolyDataMapper.New();
            mapper_tri.SetInputConnection(meshMaker.GetOutputPort());
            vtkActor actor_tri = vtkActor.New();
            actor_tri.SetMapper(mapper_tri);
            actor_tri.GetProperty().SetRepresentationToWireframe();

            return actor_tri;
        }

        /// <summary>
        /// Triangulates the points in the XY plane, computes elevation along Z, and colours each
        /// point from a lookup table spanning the input Z bounds.
        /// </summary>
        public static vtkActor SimpleElevationFilter(vtkPoints points)
        {
            vtkPolyData transformedPoints = vtkPolyData.New();
            // Bounds are ordered xmin, xmax, ymin, ymax, zmin, zmax, so entries 4 and 5 give the Z
            // range used for the colour table.
            double[] bounds = points.GetBounds();

            // Setup point set for the filter
            vtkPolyData polyPoints = vtkPolyData.New();
            polyPoints.SetPoints(points);

            // Delaunay needed for elevation filter
            vtkDelaunay2D delaunay2 = vtkDelaunay2D.New();
            delaunay2.SetInput(polyPoints);
            delaunay2.Update();

            vtkSimpleElevationFilter colorIt = vtkSimpleElevationFilter.New();
            colorIt.SetInputConnection(delaunay2.GetOutputPort());
            // A vector of (0,0,1) measures elevation along the Z axis.
            colorIt.SetVector(0, 0, 1.0);
            colorIt.Update();

            // Get the output of filter
            transformedPoints.ShallowCopy(vtkPolyData.SafeDownCast(colorIt.GetOutput()));

            // Create a float array tha represents the elevation values
            vtkFloatArray elevationarray = vtkFloatArray.SafeDownCast(transformedPoints.GetPointData().GetArray("Elevation"));
            
            // Now we need to add colors to the point cloud
            vtkLookupTable lookup_table = vtkLookupTable.New();
            lookup_table.SetTableRange(bounds[4], bounds[5]);
            lookup_table.Build();
            vtkUnsignedCharArray charArray = vtkUnsignedCharArray.New();
            charArray.SetNumberOfComponents(3);
            charArray.SetName("Colors");

            // Iterate through each point and find the elevation
            // Set this point to the same point on the lookup table
            for (int i = 0; i < transformedPoints.GetNumberOfPoints(); i++)
            {
                double elevation = elevationarray.GetValue(i);
                System.Diagnostics.Debug.WriteLine("val: " + elevation);
                // Values outside the table range are clamped to the end colours.
                double[] colorTableVal = lookup_table.GetColor(elevation);

                byte[] color = new byte[3];

                // Convert 0-1 double to 0-255 bite
                for (int j = 0; j < 3; j++)
                    color[j] = (byte)(255.0 * colorTableVal[j]);

                charArray.InsertNextTuple3(color[0], color[1], color[2]);
            }
            // The colours are set as the active scalars, so the mapper shows them.
            transformedPoints.GetPointData().SetScalars(charArray);

            // Show point cloud with colors
            vtkPolyDataMapper mapper = vtkPolyDataMapper.New();
            mapper.SetInputConnection(transformedPoints.GetProducerPort());
            vtkActor pointsActor = vtkActor.New();
            pointsActor.SetMapper(mapper);

            return pointsActor;
        }

        /// <summary>
        /// Closes open boundary loops in the mesh and returns only the filled result.
        /// </summary>
        public static vtkActor FillHoles(vtkPolyData input)
        {
            // Create a filter to fill holes
            vtkFillHolesFilter fillHolesFilter = vtkFillHolesFilter.New();
            fillHolesFilter.SetInputConnection(input.GetProducerPort());
            // Uses the default maximum hole size, which limits which holes get closed.
            fillHolesFilter.Update();

            // Show the original cone
            vtkPolyDataMapper originalMapper = vtkPolyDataMapper.New();
            originalMapper.SetInputConnection(input.GetProducerPort());
            vtkActor originalActor = vtkActor.New();
            originalActor.SetMapper(originalMapper);

            // Represent the filled cone
            vtkPolyDataMapper fillHolesMapper = vtkPolyDataMapper.New();
            fillHolesMapper.SetInputConnection(fillHolesFilter.GetOutputPort());

            vtkActor fillHolesActor = vtkActor.New();
            fillHolesActor.SetMapper(fillHolesMapper);

            return fillHolesActor;
        }
    }
}
