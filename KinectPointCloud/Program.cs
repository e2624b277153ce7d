using System;
using KinectPointCloud.Properties;
using Kitware.VTK;
using VTKLib;

namespace KinectPointCloud
{
    static class Program
    {
        /// <summary>
        /// Reads the XYZ point file named by the settings and prints how many points it holds and
        /// their bounds; a file given as the one argument is saved as that setting first.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 1)
            {
                Settings.Default.FileDepth = args[0];
                Settings.Default.Save();
            }

            vtkPolyData pointCloud = PointCloudUtils.ReadPointCloud(Settings.Default.FileDepth, Settings.Default.VTKRotatePointCloud);

            double[] bounds = pointCloud.GetBounds();
            Console.WriteLine("Read " + pointCloud.GetNumberOfPoints() + " points from " + Settings.Default.FileDepth);
            Console.WriteLine("x: " + bounds[0] + " to " + bounds[1] + ", y: " + bounds[2] + " to " + bounds[3] + ", z: " + bounds[4] + " to " + bounds[5]);
        }
    }
}
