// Stand-in for the program's installer package, which the update location publishes beside
// update.xml. It installs nothing: it notes that it ran, with its arguments, in
// update-installs.log beside update.xml's copy in /tmp/weldanor-stubs, and starts the program
// again when given "--relaunch <program> <arguments>".
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

public static class Setup
{
    public static void Main(string[] args)
    {
        Directory.CreateDirectory("/tmp/weldanor-stubs");
        File.AppendAllText("/tmp/weldanor-stubs/update-installs.log", DateTime.Now.ToString("o") + " installed; arguments: " + string.Join(" ", args) + Environment.NewLine);
        var relaunch = Array.IndexOf(args, "--relaunch");
        if (relaunch >= 0)
        {
            Process.Start(new ProcessStartInfo(args[relaunch + 1], string.Join(" ", args.Skip(relaunch + 2))) { UseShellExecute = false });
        }
    }
}
