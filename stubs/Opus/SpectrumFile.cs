// Stand-in for the OPUS program: a spectrum file as it holds it loaded. Real OPUS files are binary; the stand-in
// reads and writes its own plain text form: a "[BLOCK]" line starts each data block (e.g. [AB]), "NAME=value"
// lines are the block's parameters, other lines an x y pair. FXV, LXV and NPT are worked out from the pairs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace OpusStandIn
{
    internal class SpectrumBlock
    {
        public string Name;
        public readonly Dictionary<string, string> Parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<KeyValuePair<double, double>> Points = new List<KeyValuePair<double, double>>();
    }

    internal class SpectrumFile
    {
        private static readonly string[] Derived = { "FXV", "LXV", "NPT" };

        public readonly string Path;
        public readonly int Clone;
        public readonly List<SpectrumBlock> Blocks = new List<SpectrumBlock>();

        public SpectrumFile(string path, int clone)
        {
            Path = path;
            Clone = clone;
            SpectrumBlock block = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                    Blocks.Add(block = new SpectrumBlock { Name = line.Substring(1, line.Length - 2).Trim() });
                else if (block == null)
                    throw new InvalidDataException("Data before the first [BLOCK] line in " + path);
                else if (line.Contains("="))
                    block.Parameters[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                else
                {
                    string[] xy = line.Split(new[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    block.Points.Add(new KeyValuePair<double, double>(
                        double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture)));
                }
            }
            foreach (SpectrumBlock b in Blocks.Where(b => b.Points.Count > 0))
            {
                b.Parameters["FXV"] = b.Points[0].Key.ToString("R", CultureInfo.InvariantCulture);
                b.Parameters["LXV"] = b.Points[b.Points.Count - 1].Key.ToString("R", CultureInfo.InvariantCulture);
                b.Parameters["NPT"] = b.Points.Count.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>How OPUS names a loaded file in its replies: "path" clone.</summary>
        public string Reference => $"\"{Path}\" {Clone}";

        public void Save()
        {
            var text = new StringBuilder();
            foreach (SpectrumBlock b in Blocks)
            {
                text.Append('[').Append(b.Name).Append("]\n");
                foreach (var p in b.Parameters.Where(p => !Derived.Contains(p.Key.ToUpperInvariant())))
                    text.Append(p.Key).Append('=').Append(p.Value).Append('\n');
                foreach (var p in b.Points)
                    text.Append(p.Key.ToString("R", CultureInfo.InvariantCulture)).Append(' ')
                        .Append(p.Value.ToString("R", CultureInfo.InvariantCulture)).Append('\n');
            }
            File.WriteAllText(Path, text.ToString());
        }
    }
}
