using System;
using System.IO;

namespace AnalysisStudio.AFM
{
    // The sample stage's position log (the stage configuration's positionLogging element): an older log is
    // deleted when logging starts, then each stage move appends a line "time, X µm, Y µm".
    public class StageLogFile
    {
        private readonly bool enabled;
        private readonly string path;
        private double x_um;
        private double y_um;

        public StageLogFile() : this(false, null) { }

        public StageLogFile(bool enabled, string path)
        {
            // Logging is on only when it is enabled and a path is given.
            this.enabled = enabled && !string.IsNullOrEmpty(path);
            this.path = path;
            // The previous log is deleted when logging starts, so each file holds one run only.
            if (this.enabled && File.Exists(path))
                File.Delete(path);
        }

        public double PositionX_um
        {
            get { return x_um; }
            // Each setter appends a line, so setting X and then Y writes two lines, the first with
            // the old Y.
            set { x_um = value; Write(); }
        }

        public double PositionY_um
        {
            get { return y_um; }
            set { y_um = value; Write(); }
        }

        private void Write()
        {
            if (!enabled) { return; }
            // The lock keeps appends from several threads from interleaving.
            lock (this)
                File.AppendAllText(path, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}, {1:0.###}, {2:0.###}{3}", DateTime.Now, x_um, y_um, Environment.NewLine));
        }
    }
}
