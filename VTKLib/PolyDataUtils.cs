/*
 * Builds small VTK test datasets and edits polydata the caller already holds. The editing methods
 * run a filter or rebuild points, then ShallowCopy the output back into the passed-in object, so
 * the caller's reference sees the change. A vtkVertexGlyphFilter is run where the result must
 * render, as it gives each point a vertex cell. AddPointsToPolyData also keeps a 4-bytes-per-point
 * color buffer aligned with point ids.
 */
using System;
using System.Linq;
using Kitware.mummy.Runtime;
using Kitware.VTK;

namespace VTKLib
{
    public class PolyDataUtils
    {
        /// <summary>
        /// Returns a default sphere surface with cells 2 and 10 removed, which leaves two holes to
        /// fill.
        /// </summary>
        public static vtkPolyData GenerateData_ForHoleFilling()
        {
            // Create something cool

            vtkPolyData source = vtkPolyData.New();

            vtkSphereSource sphereSource = vtkSphereSource.New();
            sphereSource.Update();


            //white-list some indices (this basically does the opposite from other examples)
            vtkIdTypeArray ids = vtkIdTypeArray.New();
            ids.SetNumberOfComponents(1);
            ids.InsertNextValue(2);
            ids.InsertNextValue(10);

            vtkSelectionNode selectionNode = vtkSelectionNode.New();
            selectionNode.SetFieldType((int)vtkSelectionNode.FIELD_TYPES.CELL);
            selectionNode.SetContentType((int)vtkSelectionNode.SELECTIONCONTENT.INDICES);
            selectionNode.SetSelectionList(ids);

            // invert the selection so the listed cells are the ones removed
            selectionNode.GetProperties().Set(vtkSelectionNode.INVERSE(), 1);

            vtkSelection selection = vtkSelection.New();
            selection.AddNode(selectionNode);

            // get de data
            vtkExtractSelection extractorSelection = vtkExtractSelection.New();
            // Port 0 takes the geometry and port 1 the selection; extraction gives an unstructured
            // grid, so the surface filter below turns it back into polydata.
            extractorSelection.SetInputConnection(0, sphereSource.GetOutputPort());
            extractorSelection.SetInput(1, selection);
            extractorSelection.Update();

            // get surface shell of extracted data
            vtkDataSetSurfaceFilter surfaceShellFilter = vtkDataSetSurfaceFilter.New();
            surfaceShellFilter.SetInputConnection(extractorSelection.GetOutputPort());
            surfaceShellFilter.Update();

            // shorten output
            source.ShallowCopy(surfaceShellFilter.GetOutput());
            return source;
        }

        /// <summary>
        /// The source is already updated with default parameters, so its output is ready to use.
        /// </summary>
        public static vtkRegularPolygonSource CreatePolygon()
        {
            vtkRegularPolygonSource polygonSource = vtkRegularPolygonSource.New();
            polygonSource.Update();

            return polygonSource;
        }


        /// <summary>
        /// Makes a 10 by 10 grid of 100 points. z uses unsigned integer division, which truncates:
        /// x=3, y=1 gives 4/2=2, and x=0, y=5 gives 5/6=0.
        /// </summary>
        public static vtkPoints CreateGridOfPoints_ForMeshTest()
        {
            vtkPoints points = vtkPoints.New();

            uint n = 10;

            for (uint x = 0; x < n; x++)
                for (uint y = 0; y < n; y++)
                {
                    points.InsertNextPoint(x, y, (x + y) / (y + 1));
                }

            return points;
        }

        /// <summary>
        /// Two points one unit apart on the x axis.
        /// </summary>
        public static vtkPolyData CreateTestPoints_ForICP()
        {
            vtkPoints points = vtkPoints.New();

            points.InsertNextPoint(0.0, 0.0, 0.0);
            points.InsertNextPoint(1.0, 0.0, 0.0);

            vtkPolyData polydata = vtkPolyData.New();
            polydata.SetPoints(points);

            // Required for rendering
            vtkVertexGlyphFilter vertexGlyphFilter = vtkVertexGlyphFilter.New();
            vertexGlyphFilter.SetInput(polydata);
            vertexGlyphFilter.Update();

            vtkPolyData result = vtkPolyData.New();
            result.ShallowCopy(vertexGlyphFilter.GetOutput());

            return result;
        }


        /// <summary>
        /// Shifts every point by +1 in z and overwrites the input with the result.
        /// </summary>
        public static void TranslatePolyData(vtkPolyData polydata)
        {
            vtkTransform translation = vtkTransform.New();
            translation.Translate(0.0, 0.0, 1.0);

            vtkTransformPolyDataFilter transformFilter = vtkTransformPolyDataFilter.New();
            transformFilter.SetInput(polydata);
            transformFilter.SetTransform(translation);
            transformFilter.Update();
            polydata.ShallowCopy(transformFilter.GetOutput());
        }


        /// <summary>
        /// Adds 0.1 to one axis of each point, cycling by id: id 0 gets x, id 1 y, id 2 z, id 3 x
        /// again. The edited points are then set back on the polydata, replacing its points object.
        /// </summary>
        public static void PerturbPolyData(vtkPolyData polydata)
        {
            vtkPoints points = vtkPoints.New();
            points.ShallowCopy(polydata.GetPoints());

            for (long i = 0; i < points.GetNumberOfPoints(); i++)
            {
                double[] p = points.GetPoint(i);

                double[] noise = new double[3];
                if (i % 3 == 0)
                {
                    noise[0] = 0.1;
                    noise[1] = 0.0;
                    noise[2] = 0.0;
                }
                else if (i % 3 == 1)
                {
                    noise[0] = 0.0;
                    noise[1] = 0.1;
                    noise[2] = 0.0;
                }
                else
                {
                    noise[0] = 0.0;
                    noise[1] = 0.0;
                    noise[2] = 0.1;
                }
                for (uint j = 0; j < 3; j++) { p[j] += noise[j]; }

                points.SetPoint(id: i, x: p[0], y: p[1], z: p[2]);
            }
            polydata.SetPoints(points);
        }

        /// <summary>
        /// Appends (0, 0, 2) as a new last point, rebuilds vertex cells, and overwrites the input;
        /// the same object is returned.
        /// </summary>
        public static vtkPolyData ExtendPoints(vtkPolyData polydata)
        {
            vtkPoints points2 = vtkPoints.New();
            points2.ShallowCopy(polydata.GetPoints());
            points2.InsertNextPoint(0.0, 0.0, 2.0);


            vtkPolyData polydata2 = vtkPolyData.New();
            polydata2.SetPoints(points2);

            // Required for rendering
            vtkVertexGlyphFilter vertexGlyphFilter2 = vtkVertexGlyphFilter.New();
            vertexGlyphFilter2.SetInput(polydata2);
            vertexGlyphFilter2.Update();

            polydata.ShallowCopy(vertexGlyphFilter2.GetOutput());

            return polydata;
        }


        /// <summary>
        /// Appends the second polydata's points after the first's and merges colors into a fresh
        /// buffer with 4 bytes per point. colorArrayToAdd needs at least 4 bytes per added point,
        /// and colorArray, when non-empty, at least 4 per existing point.
        /// </summary>
        public static void AddPointsToPolyData(vtkPolyData allPointsPolyData, vtkPolyData pointsToAddPolyData,ref byte[] colorArray, byte[] colorArrayToAdd)
        {
            int bytePerPixel = (System.Windows.Media.PixelFormats.Bgr32.BitsPerPixel + 7) / 8;
            vtkPoints allPoints = allPointsPolyData.GetPoints();
            // With no points yet, a new points object is used, so the first call starts from an
            // empty set.
            if (allPoints == null) allPoints = vtkPoints.New();

            vtkPoints pointsToAdd = pointsToAddPolyData.GetPoints();

           

            long numberOfAllPointsBefore = allPoints.GetNumberOfPoints();
            long numberOfPointsToAdd = pointsToAdd.GetNumberOfPoints();


            // Sized for old plus new points, so adding 3 points to 2 gives 20 bytes.
            byte[] tmpColorArray = new byte[(numberOfAllPointsBefore + numberOfPointsToAdd) * bytePerPixel ];

            //keep color array
            if (colorArray == null || colorArray.Length == 0)
            {
                colorArray = new byte[0];
            }
            else
                Array.Copy(colorArray, tmpColorArray, (numberOfAllPointsBefore * bytePerPixel));

            
            for(long i = 0; i < numberOfPointsToAdd; i++)
            {
                double[] point = pointsToAddPolyData.GetPoint(i);
                // New points take ids right after the existing ones: with 2 existing points, added
                // point 0 becomes id 2.
                allPoints.InsertPoint(i + numberOfAllPointsBefore, point[0], point[1], point[2]);

                // Color array
                long colIdx = i * bytePerPixel;
                long colIdxSum = (i + numberOfAllPointsBefore) * bytePerPixel;
                tmpColorArray[colIdxSum] =  colorArrayToAdd[colIdx];
                tmpColorArray[colIdxSum+1] = colorArrayToAdd[colIdx+1];
                tmpColorArray[colIdxSum+2] = colorArrayToAdd[colIdx+2];
            }


            vtkPolyData newPointsPolyData = vtkPolyData.New();
            newPointsPolyData.SetPoints(allPoints);

            vtkVertexGlyphFilter vertexGlyphFilter = vtkVertexGlyphFilter.New();
            vertexGlyphFilter.SetInput(newPointsPolyData);
            vertexGlyphFilter.Update();

            // The caller's buffer is swapped only after all points are added, so it matches the
            // new point count.
            colorArray = tmpColorArray;

            allPointsPolyData.ShallowCopy(vertexGlyphFilter.GetOutput());
        }


    }




}
