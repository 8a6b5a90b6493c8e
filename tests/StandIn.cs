using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    /// <summary>
    /// Runs stubs/sensor.sh for one model on its own port while a test class uses it.
    /// </summary>
    public class StandIn : IDisposable
    {
        public readonly string Port;
        readonly Process process;

        public StandIn(string model, string port)
        {
            Port = port;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "sensor.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            process = Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "stubs", "sensor.sh") + " " + model + " " + port) { UseShellExecute = false });
            for (int i = 0; i < 300 && !File.Exists(port); i++)
                Thread.Sleep(100);
            // The stand-in program starts behind the link; give it time to read its first line.
            Thread.Sleep(1500);
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(5000);
        }
    }

    public class StandInALS20 : StandIn { public StandInALS20() : base("ALS20", "/dev/ttyUSB10") { } }
}
