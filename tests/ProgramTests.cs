/*
 * Runs the built KinectPointCloud executable twice under mono with a throwaway home folder. It
 * checks that a file path given on the first run is remembered and read again on the second, and
 * that settings are written to a user.config inside that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

public class ProgramTests
{
    // Runs the built KinectPointCloud.exe with its settings folder in home.
    static string Run(string home, string args)
    {
        string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        // Takes the configuration folder name above the test's base directory, such as Debug, so
        // the test runs the matching build of the program.
        string configuration = new DirectoryInfo(baseDirectory).Parent.Name;
        string exe = Path.Combine(baseDirectory, "..", "..", "..", "..", "KinectPointCloud", "bin", configuration, "net48", "KinectPointCloud.exe");
        var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true };
        start.EnvironmentVariables["HOME"] = home;
        start.EnvironmentVariables["XDG_DATA_HOME"] = home;
        using (Process program = Process.Start(start))
        {
            // Reads all output before WaitForExit so that a full pipe cannot block the child
            // process.
            string output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            return output;
        }
    }

    [Fact]
    public void Program_SavesTheFileArgumentAndReadsItAgainOnTheNextRun()
    {
        string home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        string file = Path.Combine(home, "points.xyz");
        File.WriteAllLines(file, new[] { "12 30 800", "1 2 3", "100 200 900" });

        Assert.Contains("Read 3 points from " + file, Run(home, "\"" + file + "\""));
        // No argument is given here, so the file can only come from the saved settings.
        string second = Run(home, "");
        Assert.Contains("Read 3 points from " + file, second);
        Assert.Contains("x: 412 to 511, y: 224 to 422, z: 3 to 900", second);

        // Single fails unless exactly one user.config was written under the temporary home.
        string userConfig = Directory.GetFiles(home, "user.config", SearchOption.AllDirectories).Single();
        XElement kinectMode = XDocument.Load(userConfig).Descendants("setting").Single(s => (string)s.Attribute("name") == "KinectMode");
        Assert.Equal("Color", kinectMode.Value.Trim());
    }
}
