// Stand-in for the OPUS program: its DDE command interpreter. It holds what OPUS holds (loaded spectrum files
// with their clone numbers and data blocks, the selected file and block, OPUS's own parameters) and answers in
// the reply layout the toolkit parses: "OK", a blank line, then one line per result, each ending in "\n";
// COMMAND_LINE replies put the command's return code (0) before the results; errors carry no "OK".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace OpusStandIn
{
    internal class OpusSession
    {
        /// <summary>The version this stand-in reports, in the build-date form the toolkit reads.</summary>
        private const string Version = "20200527";

        private readonly object _lock = new object();
        private readonly List<SpectrumFile> _loaded = new List<SpectrumFile>();
        private readonly Dictionary<string, string> _opusParameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly StringBuilder _advised = new StringBuilder();
        private SpectrumFile _file;
        private SpectrumBlock _block;
        private bool _fileParameters;

        /// <summary>An advise link on an item runs the item as a command; "|" ends a part of a longer command.</summary>
        public void Advise(string item)
        {
            lock (_lock)
            {
                if (item.EndsWith("|"))
                {
                    _advised.Append(item, 0, item.Length - 1);
                    return;
                }
                _advised.Append(item);
                string command = _advised.ToString();
                _advised.Clear();
                Run(command);
            }
        }

        public string Execute(string command)
        {
            lock (_lock)
                return Run(command);
        }

        private string Run(string command)
        {
            try
            {
                Match m = Regex.Match(command.Trim(), @"^(\w+)\s*(.*)$", RegexOptions.Singleline);
                string name = m.Groups[1].Value.ToUpperInvariant(), arg = m.Groups[2].Value.Trim();
                switch (name)
                {
                    case "COMMAND_SAY": return Ok(arg);
                    case "GET_VERSION": return Version + "\n";
                    // The Windows account name answers here, not the user logged in to OPUS
                    // itself, as real OPUS reports.
                    case "GET_USERNAME": return Ok(Environment.UserName);
                    case "COMMAND_LINE": return CommandLine(arg);
                    case "READ_FROM_FILE":
                    case "WRITE_TO_FILE": return Ok(Select(arg).Reference);
                    case "LIST_BLOCKS": return Ok(new[] { File().Blocks.Count.ToString(CultureInfo.InvariantCulture) }.Concat(File().Blocks.Select(b => b.Name)).ToArray());
                    case "READ_FROM_BLOCK":
                    case "WRITE_TO_BLOCK": return SelectBlock(arg);
                    case "FILE_PARAMETERS": _fileParameters = true; return Ok();
                    case "OPUS_PARAMETERS": _fileParameters = false; return Ok();
                    case "READ_PARAMETER": return ReadParameters(new[] { arg }, false);
                    case "READ_MULTIPLE_PARAMETERS": return ReadParameters(arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), true);
                    case "WRITE_PARAMETER": return WriteParameters(new[] { Regex.Replace(arg, @"^(\w+)\s+", "$1=") });
                    case "WRITE_MULTIPLE_PARAMETERS": return WriteParameters(arg.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                    case "DATA_VALUES": return Ok();
                    case "READ_DATA": return ReadData(arg);
                    case "UNLOAD_FILE": return Unload(arg);
                    default: return "Unknown command: " + name + "\n";
                }
            }
            catch (OpusError e)
            {
                return e.Message + "\n";
            }
        }

        private static string Ok(params string[] lines)
        {
            return "OK\n\n" + string.Concat(lines.Select(l => l + "\n"));
        }

        /// <summary>COMMAND_LINE Name (arguments); : the OPUS commands Load and Save.</summary>
        private string CommandLine(string arg)
        {
            Match m = Regex.Match(arg, @"^(\w+)\s*\((.*)\);?$", RegexOptions.Singleline);
            var options = Regex.Matches(m.Groups[2].Value, @"(\w{3})\s*=\s*'([^']*)'").Cast<Match>()
                .ToDictionary(o => o.Groups[1].Value.ToUpperInvariant(), o => o.Groups[2].Value);
            // Only Load and Save are understood, while real OPUS runs its whole command set
            // through COMMAND_LINE; Load reads just the DAP and DAF options, and Save ignores
            // every option and writes the file as it is.
            switch (m.Groups[1].Value.ToUpperInvariant())
            {
                case "LOAD":
                    SpectrumFile loaded = Load(Path.Combine(options["DAP"], options["DAF"]));
                    return Ok("0", loaded.Reference);
                case "SAVE":
                    SpectrumFile saved = Find(Regex.Match(m.Groups[2].Value, @"\[(.*?)\]").Groups[1].Value);
                    saved.Save();
                    return Ok("0", saved.Reference);
                default:
                    return "Unknown command: " + m.Groups[1].Value + "\n";
            }
        }

        private SpectrumFile File()
        {
            return _file ?? throw new OpusError("No file selected");
        }

        private SpectrumFile Load(string path)
        {
            path = Path.GetFullPath(path);
            if (!System.IO.File.Exists(path)) throw new OpusError("Error ID: 8 File not found: " + path);
            int clone = _loaded.Where(f => f.Path == path).Select(f => f.Clone).DefaultIfEmpty(0).Max() + 1;
            var file = new SpectrumFile(path, clone);
            _loaded.Add(file);
            _file = file;
            _block = file.Blocks.FirstOrDefault();
            return file;
        }

        /// <summary>A file reference: path, "path", "path""clone, each optionally followed by :BLOCK.</summary>
        private SpectrumFile Find(string reference, bool load = false)
        {
            Match m = Regex.Match(reference.Trim(), "^\"(?<path>[^\"]*)\"(?:\"?\\s*(?<clone>\\d+))?(?::(?<block>\\w+))?$");
            string path = Path.GetFullPath(m.Success ? m.Groups["path"].Value : reference.Trim());
            int clone = m.Groups["clone"].Success ? int.Parse(m.Groups["clone"].Value, CultureInfo.InvariantCulture) : 0;
            SpectrumFile file = _loaded.LastOrDefault(f => f.Path == path && (clone == 0 || f.Clone == clone));
            if (file == null)
            {
                if (!load) throw new OpusError("File not loaded");
                file = Load(path);
            }
            _file = file;
            _block = file.Blocks.FirstOrDefault();
            if (m.Groups["block"].Success) SelectBlock(m.Groups["block"].Value);
            return file;
        }

        private SpectrumFile Select(string reference)
        {
            return Find(reference, true);
        }

        private string SelectBlock(string name)
        {
            _block = File().Blocks.FirstOrDefault(b => string.Equals(b.Name, name.Trim(), StringComparison.OrdinalIgnoreCase))
                     ?? throw new OpusError("Block not found");
            return Ok(_block.Name);
        }

        private Dictionary<string, string> Parameters()
        {
            if (!_fileParameters) return _opusParameters;
            return (_block ?? throw new OpusError("No block selected")).Parameters;
        }

        private string ReadParameters(string[] names, bool named)
        {
            var values = new List<string>();
            foreach (string name in names)
            {
                if (!Parameters().TryGetValue(name, out string value)) throw new OpusError("Parameter not found: " + name);
                values.Add(named ? name + "=" + value : value);
            }
            return Ok(values.ToArray());
        }

        private string WriteParameters(IEnumerable<string> assignments)
        {
            foreach (string assignment in assignments)
            {
                int i = assignment.IndexOf('=');
                if (i < 1) throw new OpusError("Syntax: NAME=value");
                Parameters()[assignment.Substring(0, i).Trim()] = assignment.Substring(i + 1);
            }
            return Ok();
        }

        /// <summary>READ_DATA high-low: the selected block's y values in that x range, after NPT, FXV, LXV, CSF.</summary>
        private string ReadData(string arg)
        {
            Match m = Regex.Match(arg, @"^\s*(-?[\d.Ee+]+)\s*-\s*(-?[\d.Ee+]+)\s*$");
            if (!m.Success || _block == null) throw new OpusError("Syntax: READ_DATA high-low");
            double a = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), b = double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            var points = _block.Points.Where(p => p.Key >= Math.Min(a, b) && p.Key <= Math.Max(a, b)).ToList();
            if (points.Count == 0) throw new OpusError("No data points in range");
            var lines = new List<string>
            {
                points.Count.ToString(CultureInfo.InvariantCulture),
                points[0].Key.ToString("R", CultureInfo.InvariantCulture),
                points[points.Count - 1].Key.ToString("R", CultureInfo.InvariantCulture),
                _block.Parameters.TryGetValue("CSF", out string csf) ? csf : "1"
            };
            lines.AddRange(points.Select(p => p.Value.ToString("R", CultureInfo.InvariantCulture)));
            lines.Add(""); // the values close with a blank line: the toolkit reads them up to the line before it
            return Ok(lines.ToArray());
        }

        private string Unload(string reference)
        {
            SpectrumFile file = Find(reference);
            _loaded.Remove(file);
            _file = null;
            _block = null;
            return Ok();
        }

        private class OpusError : Exception
        {
            public OpusError(string message) : base(message) { }
        }
    }
}
