/*
 * Holds the laser configurations that are persisted as XML, keeps track of which one is selected
 * by name, and maps a laser type to its display name, configuration class and driver object.
 * Deserialize reads the file, or falls back to a one-entry default, then validates the result and
 * writes it straight back. Each Select call sets the selected name and then runs Validate.
 * Validate adds a default entry when the array is empty, falls back to the first entry when the
 * name matches none, and checks every entry. Serialize writes to a temporary file first and then
 * swaps it into place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Laser configuration.
    /// /// <remarks>
    /// Creates a list of configurable IR Lasers. A laser instance is retireved from the
    /// created list using either <see cref="Select(string)"/> or <see cref="Select(LaserType)"/>.
    /// </remarks>
    /// </summary>
    public class ConfigFileLaser
    {
        /// <summary>
        /// The type of device the laser is.
        /// </summary>
        public enum LaserType
        {
            /// <summary>
            /// Members after this one take the following integers in declaration order, so
            /// inserting a member in the middle renumbers every member after it.
            /// </summary>
            EKSPLA_NT277 = 0,

            EKSPLA_NT277_XIR3,

            EKSPLA_NT242,

            EKSPLA_NT242_1k,

            EKSPLA_PG711_DFG,

            DAYLIGHT_QCL,

            DAYLIGHT_MIRCAT,

            VIRTUAL,

            DIRECTDRIVE,

            BLOCK_IXROTOR15,

            BLOCK_SELDERO,

            /// <summary>
            /// M2, Firefly laser device
            /// </summary>
            M2_FIREFLY,

            /// <summary>
            /// Synchrotron
            /// </summary>
            SYNCHROTRON,

            /// <summary>
            /// Laser is run externally (Fiber Coupled)
            /// </summary>
            FIBER_COUPLED,

            DAYLIGHT_SIDEKICK,

            PRANALYTICA_MONOLUX,

            APE_CARMINA,

            /// <summary>
            /// A calibration laser
            /// </summary>
            UNTUNABLE_CW,

            NSRL_FEL,

            /// <summary>
            /// Has no entry in LaserDefinitionList and no case in CreateLaserInstance or
            /// IsLaserSerialCommunicator, so it yields null, null and false there.
            /// </summary>
            UNKNOWN,
        }

        public class LaserDefinitionList
        {
            /// <summary>
            /// Returns the first entry whose Type matches, or null when none does, as for UNKNOWN.
            /// </summary>
            public static LaserDefinition Get(LaserType type) => Items.Find(v => type == v.Type);

            /// <summary>
            /// Two entries share DAYLIGHT_MIRCAT; Get returns the earlier one, whose ConfigType is
            /// LaserConfig. The list is a public static mutable field shared by every caller.
            /// </summary>
            public static List<LaserDefinition> Items = new List<LaserDefinition>()
            {
                new LaserDefinition("EKSPLA NT-277-DG-XIR1", LaserType.EKSPLA_NT277,        typeof(LaserConfig)),
                new LaserDefinition("EKSPLA NT-277-DG-XIR3", LaserType.EKSPLA_NT277_XIR3,   typeof(LaserConfig)),
                new LaserDefinition("Daylight QCL", LaserType.DAYLIGHT_QCL,        typeof(LaserConfig)),
                new LaserDefinition("EKSPLA NT-242", LaserType.EKSPLA_NT242,        typeof(LaserConfig)),
                new LaserDefinition("EKSPLA NT-242-1k", LaserType.EKSPLA_NT242_1k,     typeof(LaserConfig)),
                new LaserDefinition("EKSPLA PG-711-DFG",  LaserType.EKSPLA_PG711_DFG,    typeof(LaserConfig)),
                new LaserDefinition("Daylight MIRcat", LaserType.DAYLIGHT_MIRCAT,     typeof(LaserConfig)),
                new LaserDefinition("Daylight MIRcat", LaserType.DAYLIGHT_MIRCAT,     typeof(IRLaserCtrlMIRcat.Configuration)),
                new LaserDefinition("Direct Drive", LaserType.DIRECTDRIVE,        typeof(IRLaserCtrlDirectDrive.Configuration)),
                new LaserDefinition("Virtual", LaserType.VIRTUAL,           typeof(IRLaserCtrlVirtual.Configuration)),
                new LaserDefinition("Block Eng. IXROTOR-15", LaserType.BLOCK_IXROTOR15,      typeof(IRLaserCtrlBlockIXROTOR15.Configuration)),
                new LaserDefinition("Block QCL", LaserType.BLOCK_SELDERO,     typeof(IRLaserCtrlBlockSELDERO.Configuration)),
                new LaserDefinition("M2 Firefly", LaserType.M2_FIREFLY,        typeof(IRLaserCtrlM2Firefly.Configuration)),
                new LaserDefinition("Synchrotron", LaserType.SYNCHROTRON,        typeof(IRLaserCtrlSynchrotron.Configuration)),
                new LaserDefinition("Daylight Sidekick", LaserType.DAYLIGHT_SIDEKICK,     typeof(IRLaserCtrlDaylightSidekick.Configuration)),
                new LaserDefinition("Pranalytica MonoLux", LaserType.PRANALYTICA_MONOLUX,     typeof(IRLaserCtrlMonoLux.Configuration)),
                new LaserDefinition("APE Carmina", LaserType.APE_CARMINA,     typeof(IRLaserCtrlAPECarmina.Configuration)),
                new LaserDefinition("UntunableCW", LaserType.UNTUNABLE_CW,     typeof(IRLaserCtrlUntunableCW.Configuration)),
                new LaserDefinition("NSRL FEL", LaserType.NSRL_FEL,     typeof(IRLaserCtrlNSRL_FEL.Configuration)),
            };
        }

        /// <summary>
        /// Pairs a display name with a laser type and the configuration class used for it; the
        /// properties can be set only through the constructor.
        /// </summary>
        public class LaserDefinition
        {
            public LaserDefinition(string name, LaserType type, Type configType)
            {
                Name = name;
                Type = type;
                ConfigType = configType;
            }

            public string Name { get; private set; }

            public LaserType Type { get; private set; }

            public Type ConfigType { get; private set; }

            /// <inheritdoc/>
            public override string ToString()
            {
                // Falls back to the enum name when Name is null, empty or whitespace.
                if (string.IsNullOrWhiteSpace(Name))
                {
                    return Type.ToString();
                }

                return Name;
            }
        }

        /// <summary>
        /// XmlSerializer handles only public members, so this is never written or read. A freshly
        /// loaded instance starts with null here, and Validate then selects the first laser.
        /// </summary>
        private string SelectedName;

        /// <summary>
        /// The default is one virtual laser with the name from its definition entry, a single stage
        /// from 0 to int.MaxValue, and narrowband only. XmlSerializer also constructs through here,
        /// so a file without a Lasers element keeps this array.
        /// </summary>
        public ConfigFileLaser()
        {
            Lasers = new LaserConfig[1] { new IRLaserCtrlVirtual.Configuration()
                    {
                        Name = LaserDefinitionList.Get(LaserType.VIRTUAL).Name,
                        Stage = new LaserStage[1] { new LaserStage(0, 2147483647, 0)},
                        SupportedBandwidths = new HashSet<Bandwidth>() { Bandwidth.Narrowband }
                    }
            };
        }

        [XmlIgnore]
        public static string FileName => "IRLaser.config";

        /// <summary>
        /// Written as a Lasers element that contains one Laser element per configuration.
        /// </summary>
        [XmlArray("Lasers")]
        [XmlArrayItem("Laser")]
        public LaserConfig[] Lasers;

        [XmlIgnore]
        public LaserConfig Laser
        {
            get
            {
                // Copies the array and searches it on every access; it returns the first
                // configuration whose Name equals SelectedName, or null when none does, which
                // Validate relies on.
                return new List<LaserConfig>(Lasers).Find(laser => laser.Name == SelectedName);
            }
        }

        /// <summary>
        /// Validate can replace SelectedName with the first entry's name when no configuration
        /// carries the requested name, so the returned configuration may belong to a different
        /// laser. Validation failures propagate as wrapped exceptions.
        /// </summary>
        public LaserConfig Select(LaserType type)
        {
            var definition = LaserDefinitionList.Get(type);
            SelectedName = definition.Name;

            Validate(this);
            return Laser;
        }

        public LaserConfig Select(string name)
        {
            // Same flow as the overload above, with the name taken as given.
            SelectedName = name;
            Validate(this);
            return Laser;
        }

        public LaserConfig Select(LaserConfig config)
        {
            // Only the name is used; the passed object itself is not stored, and the match is made
            // by name in Lasers.
            SelectedName = config.Name;
            Validate(this);
            return Laser;
        }

        public void Serialize(string filename)
        {
            string path = filename;
            // The backup (path + "#") and temporary (path + "~") files sit beside the target in
            // the same folder.
            string backup = path + "#";
            string temp = path + "~";
            try
            {
                using (FileStream stream = new FileStream(temp, FileMode.Create, FileAccess.Write))
                {
                    // Written as Unicode (UTF-16) text.
                    using (StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.Unicode))
                    {
                        XmlSerializer serializer = new XmlSerializer(this.GetType());
                        serializer.Serialize(writer, this);
                    }
                }
                if (File.Exists(path))
                {
                    // File.Replace moves the old file to the backup name while the new one takes
                    // its place; the backup is removed just below. File.Move is used the first
                    // time, when no target exists yet.
                    File.Replace(temp, path, backup);
                }
                else
                {
                    File.Move(temp, path);
                }
                if (File.Exists(backup))
                {
                    File.Delete(backup);
                }
            }
            catch (Exception e)
            {
                // Any failure during writing or swapping is rethrown with the file name, keeping
                // the original exception as the inner one.
                throw new Exception($@"Error writing to '{filename}'", e);
            }
            finally
            {
                try
                {
                    // Removes a temporary file left behind by a failed write. Errors here are
                    // swallowed so they cannot replace the exception from the try block.
                    if (File.Exists(temp))
                    {
                        File.Delete(temp);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// A missing file yields the default configuration; a readable file yields its contents. In
        /// both cases the result is validated and written back.
        /// </summary>
        public static ConfigFileLaser Deserialize(string filename)
        {
            ConfigFileLaser cfg = null;

            if (File.Exists(filename))
            {
                try
                {
                    using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ConfigFileLaser));
                        cfg = (ConfigFileLaser)serializer.Deserialize(stream);
                    }
                }
                catch (Exception e)
                {
                    // A read error is shown to the user and a default configuration is built
                    // instead. That default is returned early below and is not written back, so
                    // the unreadable file stays on disk unchanged.
                    Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Lorvovia.Utilities.Exceptions.GetExceptionMessages(new Exception($@"Error reading '{filename}'", e)), "Configuration Error");
                    try
                    {
                        cfg = new ConfigFileLaser();
                        ConfigFileLaser.Validate(cfg);
                    }
                    catch (Exception e1)
                    {
                        // A validation failure of the default is only shown; cfg is still
                        // returned.
                        Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(Lorvovia.Utilities.Exceptions.GetExceptionMessages(e1), "Configuration Error");
                    }
                    return cfg;
                }
            }
            else
            {
                cfg = new ConfigFileLaser();
            }
            if (cfg != null)
            {
                // Exceptions from Validate or Serialize are not caught here and reach the caller.
                // Writing back creates a missing file and rewrites an existing one in the
                // serializer's own format.
                ConfigFileLaser.Validate(cfg);
                cfg.Serialize(filename);
            }
            return cfg;
        }

        /// <summary>
        /// Each call builds a new driver for the type and wraps it. Types on the
        /// AsyncLaserWrapperSweepable lines get that wrapper; all others get AsyncLaserWrapper.
        /// </summary>
        public static ILaser CreateLaserInstance(LaserType type)
        {
            switch (type)
            {
                case LaserType.EKSPLA_NT277:
                    return new AsyncLaserWrapper(new IRLaserCtrlEkspla());
                case LaserType.EKSPLA_NT277_XIR3:
                    return new AsyncLaserWrapper(new IRLaserCtrlEksplaXIR3());
                case LaserType.DAYLIGHT_QCL:
                    return new AsyncLaserWrapper(new IRLaserCtrlDaylightQCL());
                case LaserType.EKSPLA_NT242:
                    return new AsyncLaserWrapper(new IRLaserCtrlEksplaNT242());
                case LaserType.EKSPLA_NT242_1k:
                    return new AsyncLaserWrapper(new IRLaserCtrlEksplaNT242_1k());
                case LaserType.EKSPLA_PG711_DFG:
                    return new AsyncLaserWrapper(new IRLaserCtrlEksplaPG711_DFG());
                case LaserType.DAYLIGHT_MIRCAT:
                    return new AsyncLaserWrapperSweepable(new IRLaserCtrlMIRcat());
                case LaserType.DIRECTDRIVE:
                    return new AsyncLaserWrapper(new IRLaserCtrlDirectDrive());
                case LaserType.VIRTUAL:
                    return new AsyncLaserWrapperSweepable(new IRLaserCtrlVirtual());
                case LaserType.BLOCK_IXROTOR15:
                    return new AsyncLaserWrapper(new IRLaserCtrlBlockIXROTOR15());
                case LaserType.BLOCK_SELDERO:
                    return new AsyncLaserWrapperSweepable(new IRLaserCtrlBlockSELDERO());
                case LaserType.M2_FIREFLY:
                    return new AsyncLaserWrapperSweepable(new IRLaserCtrlM2Firefly());
                case LaserType.SYNCHROTRON:
                    return new AsyncLaserWrapper(new IRLaserCtrlSynchrotron());
                case LaserType.DAYLIGHT_SIDEKICK:
                    return new AsyncLaserWrapperSweepable(new IRLaserCtrlDaylightSidekick());
                case LaserType.PRANALYTICA_MONOLUX:
                    return new AsyncLaserWrapper(new IRLaserCtrlMonoLux());
                case LaserType.APE_CARMINA:
                   return new AsyncLaserWrapperSweepable(new IRLaserCtrlAPECarmina());
                case LaserType.UNTUNABLE_CW:
                    return new AsyncLaserWrapper(new IRLaserCtrlUntunableCW());
                case LaserType.NSRL_FEL:
                    return new AsyncLaserWrapper(new IRLaserCtrlNSRL_FEL());
                default:
                    // UNKNOWN, and any integer cast to LaserType that is not a named member, gives
                    // null.
                    return null; // Not available.
            }
        }

        /// <summary>
        /// Maps the type to the same driver class as CreateLaserInstance without constructing it,
        /// and reports whether that class implements ISerialCom.
        /// </summary>
        public static bool IsLaserSerialCommunicator(LaserType type)
        {
            Type laserTypeForProperty = null;
            switch (type)
            {
                case LaserType.EKSPLA_NT277:
                    laserTypeForProperty = typeof(IRLaserCtrlEkspla);
                    break;
                case LaserType.EKSPLA_NT277_XIR3:
                    laserTypeForProperty = typeof(IRLaserCtrlEksplaXIR3);
                    break;
                case LaserType.DAYLIGHT_QCL:
                    laserTypeForProperty = typeof(IRLaserCtrlDaylightQCL);
                    break;
                case LaserType.EKSPLA_NT242:
                    laserTypeForProperty = typeof(IRLaserCtrlEksplaNT242);
                    break;
                case LaserType.EKSPLA_NT242_1k:
                    laserTypeForProperty = typeof(IRLaserCtrlEksplaNT242_1k);
                    break;
                case LaserType.EKSPLA_PG711_DFG:
                    laserTypeForProperty = typeof(IRLaserCtrlEksplaPG711_DFG);
                    break;
                case LaserType.DAYLIGHT_MIRCAT:
                    laserTypeForProperty = typeof(IRLaserCtrlMIRcat);
                    break;
                case LaserType.DIRECTDRIVE:
                    laserTypeForProperty = typeof(IRLaserCtrlDirectDrive);
                    break;
                case LaserType.VIRTUAL:
                    laserTypeForProperty = typeof(IRLaserCtrlVirtual);
                    break;
                case LaserType.BLOCK_IXROTOR15:
                    laserTypeForProperty = typeof(IRLaserCtrlBlockIXROTOR15);
                    break;
                case LaserType.BLOCK_SELDERO:
                    laserTypeForProperty = typeof(IRLaserCtrlBlockSELDERO);
                    break;
                case LaserType.M2_FIREFLY:
                    laserTypeForProperty = typeof(IRLaserCtrlM2Firefly);
                    break;
                case LaserType.SYNCHROTRON:
                    laserTypeForProperty = typeof(IRLaserCtrlSynchrotron);
                    break;
                case LaserType.DAYLIGHT_SIDEKICK:
                    laserTypeForProperty = typeof(IRLaserCtrlDaylightSidekick);
                    break;
                case LaserType.PRANALYTICA_MONOLUX:
                    laserTypeForProperty = typeof(IRLaserCtrlMonoLux);
                    break;
                case LaserType.APE_CARMINA:
                    laserTypeForProperty = typeof(IRLaserCtrlAPECarmina);
                    break;
                case LaserType.UNTUNABLE_CW:
                    laserTypeForProperty = typeof(IRLaserCtrlUntunableCW);
                    break;
                case LaserType.NSRL_FEL:
                    laserTypeForProperty = typeof(IRLaserCtrlNSRL_FEL);
                    break;
            }
            // An unmatched type leaves the variable null, so the ?. yields null and the method
            // returns false. GetInterfaces also includes interfaces inherited from base classes.
            var laserInterfaces = laserTypeForProperty?.GetInterfaces();
            return laserInterfaces != null && laserInterfaces.Contains(typeof(ISerialCom));
        }

        private static void Validate(ConfigFileLaser cfg)
        {
            try
            {
                // A null Lasers array throws here, and the outer catch reports it as a validation
                // failure.
                if (cfg.Lasers.Length < 1)
                {
                    cfg.Lasers = new LaserConfig[1];
                    cfg.Lasers[0] = new LaserConfig();
                    cfg.Lasers[0].Name = "EKSPLA NT-277-DG-XIR1";
                    cfg.Lasers[0].Stage = new LaserStage[3];
                    // The stages chain together: each stage's upper bound is the next stage's
                    // lower bound.
                    cfg.Lasers[0].Stage[0] = new LaserStage(1000, 1598.465, 0);
                    cfg.Lasers[0].Stage[1] = new LaserStage(1598.465, 2234.63637, 0);
                    cfg.Lasers[0].Stage[2] = new LaserStage(2234.63637, 3600, 0);
                    cfg.SelectedName = cfg.Lasers[0].Name;
                }
                // Covers a loaded file, whose SelectedName starts null, and any name that no entry
                // carries.
                if (cfg.Laser == null)
                {
                    cfg.SelectedName = cfg.Lasers[0].Name;
                }
                foreach (LaserConfig laser in cfg.Lasers)
                {
                    try
                    {
                        laser.Validate();
                    }
                    catch (Exception e)
                    {
                        // The first failing entry stops the loop and is wrapped with its name,
                        // then wrapped again by the outer catch, giving two levels of inner
                        // exceptions.
                        throw new Exception($@"Unable to validate {laser.Name}", e);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Failed to validate laser configuration file.", e);
            }
        }
    }
}
