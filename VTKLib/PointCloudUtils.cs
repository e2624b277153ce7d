/*
 * Turns text files of XYZ triples and Kinect-style depth frames into VTK point sets, and writes
 * polydata out as VTK XML. Both public ReadListOfPoints overloads read the whole file, then hand
 * the lines to ReadLines, which parses each line and can mirror the result through
 * RotatePointCloud. The two ReadPointCloud methods wrap those points in a vtkPolyData.
 * CreatePolyDataDepth and the ushort[] RotatePointCloud work on a row-major depth buffer. The
 * static Width and Height fields are shared frame dimensions that the vtkPoints RotatePointCloud
 * reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media;
using Kitware.VTK;


namespace VTKLib
{
public class PointCloudUtils // XYZ coordinate reading
{
    
    /// <summary>
    /// Frame size read by the vtkPoints overload of RotatePointCloud; changing it moves the mirror
    /// centre for every later call.
    /// </summary>
    public static ushort Height = 424;
    public static ushort Width = 512;
        

    /// <summary>
    /// Points are appended in file order, so skipped or short lines leave no gaps in the ids.
    /// </summary>
    private static vtkPoints ReadLines(string[] lines, bool rotatePoints)
    {
        vtkPoints points = vtkPoints.New();
        for (int i = 0; i < lines.GetLength(0); i++)
        {
            string extracted = lines[i];
            string[] splittedLine = extracted.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // A parse failure shows one message box per bad line, naming its zero-based index, and
            // that line adds no point.
            try
            {
                // Lines with fewer than three fields are skipped silently; any extra fields after
                // the third are ignored. Values may be decimals in invariant culture.
                if (splittedLine.GetLength(0) > 2)
                    points.InsertNextPoint(double.Parse(splittedLine[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(splittedLine[1], System.Globalization.CultureInfo.InvariantCulture), double.Parse(splittedLine[2], System.Globalization.CultureInfo.InvariantCulture));
            }
            catch
            {
                MessageBox.Show("Error parsing file at line: " + i);
                continue;
            }
        }
        // Rotation runs once, after every line is parsed, and RotatePointCloud keeps each point's
        // id, so file order survives.
        if (rotatePoints)
        {
            points = RotatePointCloud(points);
        }
        return points;
    }


    /// <summary>
    /// Takes a full path; any read failure shows a message and returns null instead of throwing.
    /// </summary>
    public static vtkPoints ReadListOfPoints(string fileNameLong, bool rotatePoints)
    {
        string[] lines;
        try
        {
            lines = File.ReadAllLines(fileNameLong);
        }
        catch
        {
            MessageBox.Show("File read error - e.g. cannot be found:  " + fileNameLong);
            return null;

        }

        return ReadLines(lines, rotatePoints);

    }

    public static vtkPoints ReadListOfPoints(string fileName, string path, bool rotatePoints)
    {
        string[] lines;
        try
        {
            // Path and name are joined with one backslash, so "data" and "a.xyz" become
            // "data\a.xyz".
            lines = File.ReadAllLines(path + "\\" + fileName);
        }
        catch
        {
            MessageBox.Show("File read error - e.g. cannot be found:  " + fileName);
            return null;

        }

        return ReadLines(lines, rotatePoints);

    }

    public static vtkPolyData ReadPointCloud(string fileNameShort, string path, bool rotatePoints)
    {
        // The polydata gets points only and no vertex cells; a failed read leaves it with the null
        // points returned above.
        vtkPoints points = ReadListOfPoints(fileNameShort, path, rotatePoints);
        vtkPolyData polydata = vtkPolyData.New();
        polydata.SetPoints(points);
        return polydata;
    }

    public static vtkPolyData ReadPointCloud(string fileNameLong, bool rotatePoints)
    {
        vtkPoints points = ReadListOfPoints(fileNameLong, rotatePoints);
        vtkPolyData polydata = vtkPolyData.New();
        polydata.SetPoints(points);
        return polydata;
    }


    /// <summary>
    /// Reads from a Models folder beside the running assembly, splitting on space, tab or
    /// semicolon, unlike ReadLines, which splits on spaces only.
    /// </summary>
    private static vtkPoints ReadListOfPoints_New(string fileName)
    {
        vtkPoints points = vtkPoints.New();
        string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Models";

        string FullName = Path.Combine(directory + "\\" + fileName);
        FileStream KinectDataFileStream = null;
        StreamReader KinectDataStream = null;

        string line;
        char[] delimiterChars = { ' ', '\t', ';' };
        double[] parsedNumbers = new double[3];

        int counter = 0;
        // FileShare.ReadWrite lets the file be opened while another process still has it open for
        // writing; disposing the reader at the end also closes this stream.
        KinectDataFileStream = new FileStream(FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        using (KinectDataStream = new StreamReader(KinectDataFileStream))
        while (!KinectDataStream.EndOfStream)
        {
            line = KinectDataStream.ReadLine();
            counter++;

            string[] Values = line.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            // Only lines with exactly three values are used; others trigger a message with the
            // one-based line count and are skipped. A value that does not parse makes double.Parse
            // throw out of the method.
            if (Values == null || Values.Length != 3)
            {
                MessageBox.Show("data seems to be in wrong format at line " + counter, "Format Exception", MessageBoxButtons.OK);
                continue;
            }
            parsedNumbers[0] = double.Parse(Values[0], System.Globalization.CultureInfo.InvariantCulture);
            parsedNumbers[1] = double.Parse(Values[1], System.Globalization.CultureInfo.InvariantCulture);
            parsedNumbers[2] = double.Parse(Values[2], System.Globalization.CultureInfo.InvariantCulture);

            points.InsertNextPoint(parsedNumbers[0], parsedNumbers[1], parsedNumbers[2]);
        } // while

        return points;
    }
   


    public static void WritePoly(vtkPolyData polydata, string fileName)
    {
        // Writes the VTK XML polydata format; the writer runs the pipeline from the polydata's
        // producer port.
        vtkXMLPolyDataWriter writer = vtkXMLPolyDataWriter.New();
        writer.SetInputConnection(polydata.GetProducerPort());
        writer.SetFileName(fileName);
        writer.Write();
    }

    /// <summary>
    /// Collects the first seven space-separated integers of each line that has at least seven
    /// fields; extra fields are ignored.
    /// </summary>
    private static List<int[]> ReadLinesNew(string[] lines)
    {
        List<int[]> returnValues = new List<int[]>();
        int[] tmpArray = new int[7];
        for (int i = 0; i < lines.GetLength(0); i++)
        {
            string extracted = lines[i];
            string[] splittedLine = extracted.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                if (splittedLine.GetLength(0) > 6)
                {
                    // A new array per line is needed because the list stores references; reusing
                    // one array would make every entry hold the last line.
                    tmpArray = new int[7];
                    for (int j = 0; j < tmpArray.Length; j++)
                    {
                        tmpArray[j] = Convert.ToInt32(splittedLine[j]);
                    }
                    returnValues.Add(tmpArray);
                }
            }
            catch
            {
                MessageBox.Show("Error parsing file at line: " + i);
                continue;
            }
        }
        return returnValues;
    }


    /// <summary>
    /// Builds one point per pixel with depth above zero: x is the column, y the row, z the raw
    /// depth value. The buffer is row-major, so pixel (w=3, h=2) in a 512-wide frame is index
    /// 2*512+3=1027.
    /// </summary>
    public static vtkPolyData CreatePolyDataDepth(ushort[] depthData, int width, int height)
    {
        vtkPolyData data = vtkPolyData.New();
        vtkPoints points = vtkPoints.New();
        // Starts at -1 so the first kept pixel gets id 0; zero-depth pixels are skipped, so ids
        // stay contiguous and follow column order, since w is the outer loop.
        int insertIdx = -1;

        for (int w = 0; w < width; ++w)
        {
            for (int h = 0; h < height; ++h)
            {
                int colorIdx = ((h * width) + w);

                int depth = depthData[colorIdx];

                if (depth > 0)
                {
                    insertIdx++;
                    points.InsertPoint(insertIdx, w, h, depth);
                }
            }

        }
        data.SetPoints(points);
        return data;
    }


    private static void CheckData(byte[] colorData, ushort[] depthData, int width, int height) 
    {
        // Bgr32 has 32 bits per pixel, so (32+7)/8 gives 4 bytes; color index is the depth index
        // times 4.
        int bytePerPixel = (PixelFormats.Bgr32.BitsPerPixel + 7) / 8;
        int counter = -1;

        for(int w = 0; w < width; w++)
        {
            for( int h = 0; h < height; h++)
            {
                int idx = ((h * width) + w);
                int colorIdx = idx * bytePerPixel;

                // A pixel counts only when its first three color bytes are all nonzero and its
                // depth is positive.
                if( colorData[colorIdx] != 0
                    && colorData[colorIdx+1] != 0
                    && colorData[colorIdx+2] != 0)
                {
                  if(depthData[idx] > 0)
                    {
                        counter++;
                    }
                }

            }
        }

    }



    /// <summary>
    /// Flips the frame upside down: row h moves to row height-h-1, columns stay. With height 424,
    /// row 0 lands in row 423. The input needs at least width*height entries; the output has the
    /// input's length.
    /// </summary>
    public static ushort[] RotatePointCloud(ushort[] points, int width, int height)
    {
        ushort[] returnPoints = new ushort[points.GetLength(0)];

        for(ushort w = 0; w < width; w++)
        {
            for(ushort h = 0; h < height; h++)
            {
                int idx = ((h * width) + w);
                int rotIdx = (((height - h - 1) * width) + w);

                ushort tmp = points[idx];
                returnPoints[rotIdx] = tmp;
            }
        }
        return returnPoints;
    }

    /// <summary>
    /// Mirrors x and y against the static Width and Height and keeps z, a half turn about the z
    /// axis: with 512 by 424, (10, 20, z) becomes (502, 404, z). Ids keep their order.
    /// </summary>
    public static vtkPoints RotatePointCloud(vtkPoints points)
    {
        vtkPoints returnPoints = vtkPoints.New();

        for(int i = 0; i < points.GetNumberOfPoints(); i++)
        {
            double[] curPoint = points.GetPoint(i);
            double x =  Width - curPoint[0];
            double y =  Height - curPoint[1];
            returnPoints.InsertPoint(i, x, y, curPoint[2]);
        }

        return returnPoints;
    }
}
}
