using System;
using System.IO;
using Garvodor.OpusToolkitNet.Files;

namespace OpusExample
{
    /// <summary>
    /// Loads a spectrum file into the running OPUS program and prints its spectral data as x/y pairs.
    /// Usage: OpusExample [spectrum file] (default: sample.0 beside the program).
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // A relative argument is resolved against the current directory, while the default
            // file is resolved against the program's own directory.
            string file = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.0"));
            var load = new LoadFiles();
            load.LoadFile(file);
            // Passes on the clone count from the load, so the read addresses the file just loaded.
            var reader = new ReadSpectralData { CloneCount = load.CloneCount };
            foreach (var xy in reader.ReadData(file, true))
                Console.WriteLine("{0}\t{1}", xy.Key, xy.Value);
            Console.WriteLine("{0} points, {1} / {2}", reader.NumberDataPoints, reader.XUnits, reader.YUnits);
        }
    }
}
