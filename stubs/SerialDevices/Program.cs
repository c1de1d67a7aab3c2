// Stand-in serial devices for a user's run of the program: `mono SerialDevices.exe [folder]` serves each device at the
// far end of its own socat pseudo-terminal pair and prints the name the program opens (a link in 'folder', default
// /tmp/serial-devices), to be set as that device's port in the program's dialogs. Ctrl-C ends them.
using System;
using System.IO;
using System.Threading;

namespace SerialDevices
{
    static class Program
    {
        static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : "/tmp/serial-devices";
            Directory.CreateDirectory(folder);
            Func<string, string> link = name => Path.Combine(folder, name);
            var devices = new (string, PtyDevice)[]
            {
                ("nanoTA 6711 controller", new TA6711(link("ta6711"))),
                ("AllMotion stage line", new AllMotionLine(link("allmotion"))),
                ("Coherent power meter", new CoherentPowerMeter(link("powermeter"))),
                ("Daylight QCL laser", new DaylightQCL(link("qcl"))),
                ("IR328 box", new IR328Box(link("ir328"))),
                ("Ekspla laser", new Ekspla(link("ekspla"))),
                ("Prior ProScan III", new PriorProScan(link("prior"))),
                ("Galil DMC-30010", new GalilDMC30010(link("galil"))),
            };
            foreach (var (name, device) in devices) Console.WriteLine(name + ": " + device.PortName);
            Thread.Sleep(Timeout.Infinite); // ended by Ctrl-C: the pty pairs go with the process
        }
    }
}
