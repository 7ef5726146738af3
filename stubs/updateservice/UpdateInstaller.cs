// Stand-in for the program's update installer, which this machine cannot get. The stand-in update
// service serves it as the update file (stubs/updateservice/start.sh builds it with mcs). It
// installs nothing: it appends the time and the arguments it was started with to installer.log in
// the service's state folder, to show that the program downloaded and started it.
using System;
using System.IO;

class UpdateInstaller
{
    static void Main(string[] args)
    {
        File.AppendAllText("/var/tmp/norrinia-updateservice/installer.log",
            DateTime.Now.ToString("s") + " " + string.Join(" ", args) + Environment.NewLine);
    }
}
