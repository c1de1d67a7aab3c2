// Stand-in for an Ekspla laser (NT-277, driven by Lorvovia.IRLaserCtrl's Ekspla laser control) on its serial line: it acknowledges each
// bracketed command "[<dev>:<body>\PC]" by sending it back, answers ECHO with its name, and reports DONE after a
// wavelength move (W0/S...).
using System.IO.Ports;

namespace SerialDevices
{
    public sealed class Ekspla : PtyDevice
    {
        public Ekspla(string link = null) : base("]", 19200, link) { }

        protected override void Answer(string cmd, SerialPort far) // "[NL:ECHO\PC"
        {
            var dev = cmd.Substring(1, cmd.IndexOf(':') - 1);
            var body = cmd.Substring(cmd.IndexOf(':') + 1, cmd.LastIndexOf('\\') - cmd.IndexOf(':') - 1);
            far.Write(body == "ECHO" ? $"[PC:ECHO\\{dev}]" : cmd + "]");
            if (body.StartsWith("W0/S")) far.Write($"[PC:DONE\\{dev}]");
        }
    }
}
