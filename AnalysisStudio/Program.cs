using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Exceptions;
using Lorvovia.Logger;
using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Plot;
using Lorvovia.Utilities;

using Microsoft.Win32;

using MessageBox = Lorvovia.Utilities.MessageBox;

namespace AnalysisStudio
{
    public static class Program
    {
        #region Public Properties

        /// <summary>
        /// Folder of the running executable; PaletteFolder and every name FilePath does not route
        /// elsewhere resolve against it.
        /// </summary>
        public static string ApplicationFolder
        {
            get
            {
                return Path.GetDirectoryName(Application.ExecutablePath);
            }
        }

        /// <summary>
        /// Per-machine folder under CommonApplicationData; FilePath always sends the logger,
        /// appsettings and configurations files here, whatever the registry says.
        /// </summary>
        public static string DefaultConfigurationFolder
        {
            get
            {
                // Returns: "C:\ProgramData\Garvodor\Analysis Studio"
                string baseConfigurationFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(baseConfigurationFolder, "Bruker", "Analysis Studio");
            }
        }

        /// <summary>
        /// True when the logger records debug messages: the code only builds its debug text then.
        /// </summary>
        public static bool DebugMode
        {
            get
            {
                return Logger.Instance.Config != null && Logger.Instance.Config.VerbosityLevel >= Logger.Severity.Debug;
            }
        }

        public static string PaletteFolder
        {
            get
            {
                return Path.Combine(ApplicationFolder, "Palette");
            }
        }

        #endregion Public Properties

        #region Public Variables

        /// <summary>
        /// Null until Main builds the form; the property-editor helpers below use it without a
        /// check, so they throw if called earlier.
        /// </summary>
        public static MainForm TheMainForm = null;

        #endregion Public Variables

        #region Private Variables

        /// <summary>
        /// Each entry is (temp file path, description), and the last element is the top of the
        /// stack. Both lists stay null until the first push.
        /// </summary>
        static List<Tuple<string, string>> ActionUndoXmlList = null;
        static List<Tuple<string, string>> ActionRedoXmlList = null;

        #endregion Private Variables

        #region Public Variables

        /// <summary>
        /// Lives under HKEY_CURRENT_USER, so these settings are per user.
        /// </summary>
        static public string RegKeyString = @"Software\Garvodor\Analysis Studio";
        /// <summary>
        /// Empty until Initialize runs; FilePath combines .config, .tbl and similar names with it,
        /// so before then such paths come out as bare relative names.
        /// </summary>
        public static string ConfigurationFolder = "";

        #endregion Public Variables

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // The installer makes the configuration folder; where there is none (as under Mono), make it.
                try { System.IO.Directory.CreateDirectory(DefaultConfigurationFolder); } catch (Exception) { }

                // Super class that does all the logging
                string loggerConfigFile = Program.FilePath(LoggerConfiguration.FileName);
                // This runs before Initialize, while ConfigurationFolder is still empty; a name
                // containing logger.config is still placed in DefaultConfigurationFolder, which
                // does not depend on it.
                Logger.Instance.StartLogger(loggerConfigFile);

                // Catch any unhandled exceptions
                AppDomain.CurrentDomain.UnhandledException += Global_UnhandledException;
                // Both handlers only log. Hooking ThreadException stops WinForms from showing its
                // own dialog for UI-thread exceptions, and the process still ends after an
                // UnhandledException.
                Application.ThreadException += Global_ThreadException;

                // Only a single instance of the application is allowed
                const string sOneInstanceGUI = "8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8T";
                // The mutex is created already owned, so in the first instance WaitOne succeeds at
                // once because the owner may re-enter it; in any later instance each 50 ms wait
                // fails while the first instance holds it. The Global\ prefix makes it visible
                // across sessions.
                bool bOne = false;

                // Single Instance Application stuff.
                using (Mutex newInstanceMutex = new Mutex(true, @"Global\" + sOneInstanceGUI))
                {
                    // Eight shared bytes holding the first instance's main window handle, or zero
                    // when it has none yet or has shut down.
                    const string s_uniqueEventName = "B6B48D0A-6F14-4C37-8C3B-2C04F8B41669";
                    using (var mmf = MemoryMappedFile.CreateOrOpen(s_uniqueEventName, 8, MemoryMappedFileAccess.ReadWrite))
                    {
                        // Determine if this is the only instance being allowed.
                        DateTime stopTime = DateTime.Now + TimeSpan.FromSeconds(30); // if program hangs ... don't try forever to send data to other instance.
                        // Each failed wait is one pass: a later instance either hands off and
                        // leaves, or keeps retrying until the 30-second deadline and then throws
                        // TimeoutException, which the outer catch shows as a fatal error.
                        while (!newInstanceMutex.WaitOne(TimeSpan.FromMilliseconds(50), false))
                        {
                            // If there are no args and this instance is being started again it means the user is trying to bring this application to the top... fine!
                            if (args == null || args.Length == 0)
                            {
                                // With no files to open, just broadcast WM_SHOWME so the running
                                // instance can bring itself forward; PostMessage does not wait for
                                // a reply.
                                Program.NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                                bOne = true;
                                break;
                            }

                            // Try to find the path of Analysis Studio and send it to this instance to process...
                            IntPtr iParentWindowHandle;
                            // Zero here means the first instance has not written its handle yet
                            // because it is still starting, or has cleared it while closing; the
                            // loop then waits again.
                            using (var accessor = mmf.CreateViewAccessor())
                                accessor.Read(0, out iParentWindowHandle);

                            // The parent window handle were retrieved, time to send data to this instance...
                            if (IntPtr.Zero != iParentWindowHandle)
                            {
                                // for each command line argument (file name)
                                foreach (String s in args)
                                {
                                    // setup struct to pass data through; basically copy a char* into a struct that can be copied into other memory and cast back to char*
                                    NativeMethods.COPYDATASTRUCT cds;
                                    cds.dwData = IntPtr.Zero;
                                    // Counts the characters plus the null appended below; the
                                    // LPStr attribute marshals lpData as an ANSI string.
                                    cds.cbData = s.Length + 1;
                                    String s1 = s + "\0";
                                    cds.lpData = s1;
                                    // WM_COPYDATA must be sent, not posted: SendMessage blocks
                                    // until the receiver has handled it, so the marshalled string
                                    // stays valid throughout. One message goes out per argument,
                                    // in argument order.
                                    NativeMethods.SendMessage(iParentWindowHandle, NativeMethods.WM_COPYDATA, 0, ref cds);
                                }
                                bOne = true;
                                break;
                            }

                            // If waiting too long terminated the loop
                            if (DateTime.Now > stopTime)
                                throw new TimeoutException();
                        }
                        // Leaving here disposes the map and the mutex; this instance never creates
                        // a window.
                        if (bOne) return; // exit... this instance has just sent data to the first instance of Analysis Studio and is done!

                        try
                        {
                            // Both calls must come before any window is created;
                            // SetCompatibleTextRenderingDefault throws once one exists.
                            Application.EnableVisualStyles();
                            Application.SetCompatibleTextRenderingDefault(false);

                            // Initialize user defined things
                            Initialize();

                            // Initialize has already set ConfigurationFolder, so from here on
                            // FilePath resolves configuration names against it.
                            TheMainForm = new MainForm(args);

                            // Write out the handle for this instance for the other instances that find it
                            using (var accessor = mmf.CreateViewAccessor())
                            {
                                // Reading Handle forces the window to be created, so the handle is
                                // published before the message loop starts and later instances can
                                // send to it at once.
                                var tempPtr = TheMainForm.Handle;
                                accessor.Write(0, ref tempPtr);
                            }

                            Application.Run(TheMainForm);
                        }
                        catch (Exception ex)
                        {
                            // Wrapped and rethrown to the outer catch, which reports it; the
                            // finally block below runs first.
                            throw new Exception("Unable to run Analysis Studio.", ex);
                        }
                        finally
                        {
                            // Clear out the Main Form's handle
                            try
                            {
                                // Reset to zero so later instances stop sending to a window that
                                // no longer exists and wait for the mutex instead.
                                using (var accessor = mmf.CreateViewAccessor())
                                {
                                    var tempPtr = IntPtr.Zero;
                                    accessor.Write(0, ref tempPtr);
                                }
                            }
                            catch { }

                            // Delete any temporary undo files
                            if (ActionUndoXmlList != null)
                            {
                                // The temp files outlive the process unless removed here; each
                                // deletion has its own try, so one locked file does not stop the
                                // rest.
                                foreach (Tuple<string, string> xmlInfo in ActionUndoXmlList)
                                {
                                    try
                                    {
                                        if (File.Exists(xmlInfo.Item1))
                                            File.Delete(xmlInfo.Item1);
                                    }
                                    catch { }
                                }
                            }

                            // Delete any temporary redo files
                            if (ActionRedoXmlList != null)
                            {
                                foreach (Tuple<string, string> xmlInfo in ActionRedoXmlList)
                                {
                                    try
                                    {
                                        if (File.Exists(xmlInfo.Item1))
                                            File.Delete(xmlInfo.Item1);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the startup timeout, ends here. ShowErrorMessage logs it
                // and shows a dialog, unless IgnoreHardware suppresses a hardware exception.
                ShowErrorMessage(ex, "Fatal Error");
            }
        }

        /// <summary>
        /// Sets ConfigurationFolder from the per-user registry value. It falls back to
        /// DefaultConfigurationFolder when the key or value is missing or empty, or when the value
        /// names a folder that does not exist.
        /// </summary>
        public static void Initialize()
        {
            // Initialize static things
            try
            {
                // OpenSubKey returns null for a missing key; RegGet then throws on it and the
                // catch below supplies the default.
                using (var regKey = Registry.CurrentUser.OpenSubKey(RegKeyString))
                {
                    ConfigurationFolder = RegGet(regKey, "Configuration Folder", DefaultConfigurationFolder);
                }
            }
            catch
            {
                ConfigurationFolder = DefaultConfigurationFolder;
            }

            // Reset bogus variables...
            if (String.IsNullOrWhiteSpace(ConfigurationFolder) || !System.IO.Directory.Exists(ConfigurationFolder))
                ConfigurationFolder = DefaultConfigurationFolder;
        }

        #region Public Function(s)

        public static void LoadObjectIntoPropertyEditor(object theObject)
        {
            TheMainForm.LoadObjectIntoPropertyEditor(theObject);
        }

        public static void ClearObjectFromPropertyEditor(object theObject)
        {
            TheMainForm.ClearObjectFromPropertyEditor(theObject);
        }

        public static void ClearPropertyEditor()
        {
            TheMainForm.ClearPropertyEditor();
        }

        #endregion Public Function(s)

        /// <summary>
        /// Returns the full path of the given filename in the proper directory.
        /// 
        /// The configuration folders: appsettings.config, configurations.config,
        /// zi configuration files (*.ZIXML, *.ZICFG) and hardware configuration
        /// files (default.tbl)and patterns.xml are located inC:\ProgramData\Garvodor\Analysis Studio,
        /// everything else is in executable (APPLICATION) directory.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string FilePath(string filename)
        {
            string basePath = Program.ApplicationFolder;            
            // The checks below are substring matches on the lowercased name, so a name that merely
            // contains ".xml" anywhere counts.
            string sLowerFilename = filename.ToLower();

            // These three names also contain ".config", so they must be tested before the general
            // branch. Example: "AppSettings.config" goes to DefaultConfigurationFolder,
            // "default.tbl" to ConfigurationFolder, and "plugin.dll" stays in ApplicationFolder.
            if (sLowerFilename.Contains("configurations.config") ||
                sLowerFilename.Contains("appsettings.config") ||
                sLowerFilename.Contains("logger.config"))
            {
                basePath = Program.DefaultConfigurationFolder;
            }
            else if (sLowerFilename.Contains(".config") ||
                sLowerFilename.Contains(".tbl") ||       // hardware configuration files
                sLowerFilename.Contains(".irb") ||
                sLowerFilename.Contains(".zicfg") ||     // ZI lockin device configuration files
                sLowerFilename.Contains(".xml") ||       // Tip width calibration file is xml
                sLowerFilename.Contains(".bscal"))       // Also not tip width vs. speed properties files
            {
                basePath = Program.ConfigurationFolder;
            }

            // A rooted filename makes Path.Combine return it unchanged, ignoring basePath.
            return Path.Combine(basePath, filename);
        }

        #region Logging Functions

        public static void ShowErrorMessage(string msg, string caption = "Error", IWin32Window owner = null, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogError(msg, null, memberName, fileName, lineNumber);
            MessageBox.Forms.ShowErrorMessage(owner, msg, caption);
        }
        /// <summary>
        /// The exception is always logged; when hardware exceptions are ignored, only the dialog is
        /// skipped.
        /// </summary>
        public static void ShowErrorMessage(Exception ex, string caption = "Error", IWin32Window owner = null, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogError(ex, null, memberName, fileName, lineNumber);

            // If the user requested hardware exceptions to be ignored, do so here...
            if (ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware)
            {
                if (Exceptions.ContainsExceptionType<HardwareException>(ex))
                    return;
            }

            string msgNested = Exceptions.GetExceptionMessages(ex);
            MessageBox.Forms.ShowErrorMessage(owner, msgNested, caption);
        }

        public static void ShowWarningMessage(string msg, string caption, IWin32Window owner = null, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogInfo(msg, null, memberName, fileName, lineNumber);
            MessageBox.Forms.ShowWarningMessage(owner, msg, caption);
        }

        public static void ShowInfoMessage(string msg, string caption, IWin32Window owner = null, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogInfo(msg, null, memberName, fileName, lineNumber);
            MessageBox.Forms.ShowMessage(owner, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public static void WriteToErrorLog(string s, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogError(s, null, memberName, fileName, lineNumber);
        }

        public static void WriteToErrorLog(Exception ex, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogError(ex, null, memberName, fileName, lineNumber);
        }

        public static void WriteWarningToLog(string s, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogWarning(s, null, memberName, fileName, lineNumber);
        }

        public static void WriteInfoToLog(string s, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogInfo(s, null, memberName, fileName, lineNumber);
        }

        public static void WriteDebugToLog(string s, [CallerMemberName] string memberName = "", [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            Logger.Instance.LogInfo(s, null, memberName, fileName, lineNumber);
        }

        #endregion Logging Functions

        #region Finders

        /// <summary>
        /// Returns the first type whose name matches, searching loaded assemblies in the order the
        /// runtime lists them, so a type with the same name in a later assembly is never reached.
        /// Returns null when nothing matches.
        /// </summary>
        public static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                foreach (Module module in assembly.GetModules())
                {
                    try
                    {
                        Type[] types = module.FindTypes(Module.FilterTypeName, name);
                        if (types.Length > 0)
                            return types[0];
                    }
                    catch (FileNotFoundException) when (Type.GetType("Mono.Runtime") != null)
                    {
                        // Mono can't filter the types of a module that uses WPF (not there), but lists them
                        Type found = System.Linq.Enumerable.FirstOrDefault(module.GetTypes(), t => t.Name == name);
                        if (found != null)
                            return found;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure ends the whole search with an error dialog and null,
                        // even if a later module holds the type. Outside Mono, a
                        // FileNotFoundException also lands here, because the filter above is
                        // false.
                        ShowErrorMessage(ex, "Unable to locate object type '" + name + "'");
                        return null;
                    }
                }

            return null;
        }

        #endregion Finders

        #region Action History... that goes OUTSIDE the document

        /// <summary>
        /// Stores the snapshot in a temp file rather than in memory. Any failure is swallowed and
        /// that push is lost.
        /// </summary>
        public static void ActionUndoPush(string xml, string description)
        {
            try
            {
                // Create a temporary file and dump out the xml as its contents
                string tempXmlFilename = Path.GetTempFileName();
                File.WriteAllText(tempXmlFilename, xml);

                // Add this temp info to the top of the undo list
                if (ActionUndoXmlList == null)
                    ActionUndoXmlList = new List<Tuple<string, string>>();
                ActionUndoXmlList.Add(new Tuple<string, string>(tempXmlFilename, description));

                // Keep it to only 40 items... remote the oldest item above 40 (first)
                if (ActionUndoXmlList.Count > 40)
                {
                    // Caps the stack at 40: the 41st push drops the oldest entry, at index 0, and
                    // deletes its file.
                    string removeTempFilename = ActionUndoXmlList[0].Item1;
                    ActionUndoXmlList.RemoveAt(0);
                    if (File.Exists(removeTempFilename))
                        File.Delete(removeTempFilename);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns null when the stack is empty. The entry is removed before the read, so if the
        /// read throws, the exception reaches the caller and the snapshot is gone; the file is
        /// deleted either way.
        /// </summary>
        public static string ActionUndoPop()
        {
            // If there is something in the list of items to undo, pop the item off the list, read the
            // file contents and return it to the caller.  Delete the temporary file in the process.
            if (ActionUndoXmlList != null && ActionUndoXmlList.Count > 0)
            {
                Tuple<string, string> tempXmlFilenameTuple = ActionUndoXmlList[ActionUndoXmlList.Count - 1];
                ActionUndoXmlList.Remove(tempXmlFilenameTuple);
                try
                {
                    return File.ReadAllText(tempXmlFilenameTuple.Item1);
                }
                catch { throw; }
                finally
                {
                    try
                    {
                        if (File.Exists(tempXmlFilenameTuple.Item1))
                            File.Delete(tempXmlFilenameTuple.Item1);
                    }
                    catch { }
                }
            }

            return null;
        }

        /// <summary>
        /// Peeks without removing; returns null when the stack is empty.
        /// </summary>
        public static string ActionUndoDescription()
        {
            // If there is something in the list of items to undo, return the description of the last item
            if (ActionUndoXmlList != null && ActionUndoXmlList.Count > 0)
            {
                try
                {
                    return ActionUndoXmlList[ActionUndoXmlList.Count - 1].Item2;
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// Unlike the undo stack, the redo stack has no size cap.
        /// </summary>
        public static void ActionRedoPush(string xml, string description)
        {
            try
            {
                // Create a temporary file and dump out the xml as its contents
                string tempXmlFilename = Path.GetTempFileName();
                File.WriteAllText(tempXmlFilename, xml);

                // Add this temp info to the top of the redo list
                if (ActionRedoXmlList == null)
                    ActionRedoXmlList = new List<Tuple<string, string>>();
                ActionRedoXmlList.Add(new Tuple<string, string>(tempXmlFilename, description));
            }
            catch { }
        }

        public static string ActionRedoPop()
        {
            // If there is something in the list of items to redo, pop the item off the list, read the
            // file contents and return it to the caller.  Delete the temporary file in the process.
            if (ActionRedoXmlList != null && ActionRedoXmlList.Count > 0)
            {
                Tuple<string, string> tempXmlFilenameTuple = ActionRedoXmlList[ActionRedoXmlList.Count - 1];
                ActionRedoXmlList.Remove(tempXmlFilenameTuple);
                try
                {
                    return File.ReadAllText(tempXmlFilenameTuple.Item1);
                }
                catch { throw; }
                finally
                {
                    try
                    {
                        if (File.Exists(tempXmlFilenameTuple.Item1))
                            File.Delete(tempXmlFilenameTuple.Item1);
                    }
                    catch { }
                }
            }

            return null;
        }

        public static string ActionRedoDescription()
        {
            // If there is something in the list of items to redo, return the description of the last item
            if (ActionRedoXmlList != null && ActionRedoXmlList.Count > 0)
            {
                try
                {
                    return ActionRedoXmlList[ActionRedoXmlList.Count - 1].Item2;
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// Deletes every redo file, then empties the list even if some deletions failed.
        /// </summary>
        public static void ActionRedoClear()
        {
            // Remove any temporary redo files
            if (ActionRedoXmlList != null)
            {
                try
                {
                    foreach (Tuple<string, string> xmlInfo in ActionRedoXmlList)
                    {
                        try
                        {
                            if (File.Exists(xmlInfo.Item1))
                                File.Delete(xmlInfo.Item1);
                        }
                        catch { }
                    }
                }
                catch { }
                finally
                {
                    try
                    {
                        ActionRedoXmlList.Clear();
                    }
                    catch { }
                }
            }
        }

        #endregion Action History... that goes OUTSIDE the document

        #region Directory/File Parsing... store full path in single global variable

        /// <summary>
        /// Removes the filename portion of a full path
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string Directory(string fullPath)
        {
            // Only backslash separators are recognised. With none, Substring(0, -1) throws and ""
            // is returned; a null path also gives "". Example: "C:\data\scan.txt" gives "C:\data".
            try
            {
                int i = fullPath.LastIndexOf("\\");

                return fullPath.Substring(0, i);
            }
            catch { return ""; }
        }

        /// <summary>
        /// Removes the directory portion of a full path
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string FileName(string fullPath)
        {
            // With no backslash, i is -1 and the whole string comes back. Example:
            // "C:\data\scan.txt" gives "scan.txt".
            try
            {
                int i = fullPath.LastIndexOf("\\");

                return fullPath.Substring(i + 1);
            }
            catch { return ""; }
        }

        /// <summary>
        /// Extracts the extension from a full path
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string Ext(string fullPath)
        {
            // Takes the text after the last dot; with no dot, the whole string is returned.
            // Example: "scan.txt" gives "txt".
            try
            {
                int i = fullPath.LastIndexOf(".");

                return fullPath.Substring(i + 1);
            }
            catch { return ""; }
        }

        #endregion Directory/File Parsing... store path in single global variable

        #region static parsers

        #region static parsers - string to primitive data type

        /// <summary>
        /// String to double tries to be culture independant.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static double Double(string val)
        {
            // Uses the current culture's separators and throws on null or unparsable text. Values
            // written by RegSet use en-US formatting, so read those with RegGetDouble instead.
            return double.Parse(val, NumberStyles.Float, CultureInfo.CurrentCulture.NumberFormat);
        }

        /// <summary>
        /// String to bool.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool Bool(string val)
        {
            try
            {
                // Accepts "true" or "false" in any letter case; anything else, including null,
                // gives false.
                return Boolean.Parse(val);
            }
            catch { return false; }
        }

        #endregion static parsers - string to primitive data type

        #region static parsers - registry get/set

        /// <summary>
        /// Registry set for double, int, and bool types (use ToString() for other values)
        /// </summary>
        /// <param name="regKey"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void RegSet(RegistryKey regKey, string name, object value)
        {
            // A null value throws here. Doubles, floats, ints and bools are written with en-US
            // formatting, so the decimal mark is always '.' whatever the user's culture; every
            // value is stored as a string.
            string str = value.ToString();

            if (value is double)
            {
                str = ((double)value).ToString(m_cultureUSEnglish);
            }
            else if (value is float)
            {
                str = ((float)value).ToString(m_cultureUSEnglish);
            }
            else if (value is int)
            {
                str = ((int)value).ToString(m_cultureUSEnglish);
            }
            else if (value is bool)
            {
                str = ((bool)value).ToString(m_cultureUSEnglish);
            }

            // regKey must be writable; a key opened read-only throws.
            regKey.SetValue(name, str);
        }

        /// <summary>
        /// Created once; the Reg* helpers use it to write and read numbers in one fixed format.
        /// </summary>
        static CultureInfo m_cultureUSEnglish = CultureInfo.CreateSpecificCulture("en-US");

        /// <summary>
        /// Registry get
        /// </summary>
        /// <param name="regKey"></param>
        /// <param name="name"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string RegGet(RegistryKey regKey, string name, string defaultValue)
        {
            // Throws when regKey is null, or when the value is missing and defaultValue is null;
            // non-string values come back through ToString.
            string str = regKey.GetValue(name, defaultValue).ToString();

            return str;
        }

        public static double RegGetDouble(RegistryKey regKey, string name, double defaultValue)
        {
            try
            {
                double val;
                string str = RegGet(regKey, name, defaultValue.ToString(m_cultureUSEnglish));

                // Parses as en-US, matching RegSet; AllowThousands makes "1,234.5" read as 1234.5.
                // Unparsable text, a missing key or any exception gives defaultValue.
                return double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, m_cultureUSEnglish, out val) ? val : defaultValue;
            }
            catch { return defaultValue; }
        }

        public static int RegGetInt(RegistryKey regKey, string name, int defaultValue)
        {
            try
            {
                int val;
                string str = RegGet(regKey, name, defaultValue.ToString(m_cultureUSEnglish));

                // Parses with the current culture, unlike the double reader.
                return Int32.TryParse(str, out val) ? val : defaultValue;
            }
            catch { return defaultValue; }
        }

        public static bool RegGetBool(RegistryKey regKey, string name, bool defaultValue)
        {
            try
            {
                bool val;
                string str = RegGet(regKey, name, defaultValue.ToString(m_cultureUSEnglish));

                return Boolean.TryParse(str, out val) ? val : defaultValue;
            }
            catch { return defaultValue; }
        }

        /// <summary>
        /// Selects item in combo box at a given index position.  If neither the index stored in registry nor the default value is a valid index, selects the first index in box.
        /// NOTE: Index refers to selection index and NOT to the value of the item
        /// </summary>
        /// <param name="box"></param>
        /// <param name="regKey"></param>
        /// <param name="name"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static void RegGetCB(ComboBox box, RegistryKey regKey, string name, int defaultValue)
        {
            // An empty box returns without touching the selection. Otherwise the stored index is
            // tried, then defaultValue, then 0. Example: with 5 items, a stored 7 and a default of
            // 2, item 2 is selected.
            try
            {
                if (box.Items.Count == 0)
                    return;

                int index = RegGetInt(regKey, name, defaultValue);

                if (index >= 0 && index < box.Items.Count)
                {
                    box.SelectedIndex = index;
                }
                else if (defaultValue >= 0 && defaultValue < box.Items.Count)
                {
                    box.SelectedIndex = defaultValue;
                }
                else
                {
                    box.SelectedIndex = 0;
                }
            }
            catch
            {
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same fallback order as the ComboBox overload.
        /// </summary>
        public static void RegGetCB(ToolStripComboBox box, RegistryKey regKey, string name, int defaultValue)
        {
            try
            {
                if (box.Items.Count == 0)
                    return;

                int index = RegGetInt(regKey, name, defaultValue);

                if (index >= 0 && index < box.Items.Count)
                {
                    box.SelectedIndex = index;
                }
                else if (defaultValue >= 0 && defaultValue < box.Items.Count)
                {
                    box.SelectedIndex = defaultValue;
                }
                else
                {
                    box.SelectedIndex = 0;
                }
            }
            catch
            {
                box.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Selects item in combo box at a given text value.  If text stored in registry is not found, default value is used and if default value isn't found, selects the first index in box.
        /// NOTE: This function may not preserves the combo box's last index that was selected before calling this function. If this function is called by a form during it load, use if only if the user had !!!!!!!!!!NOT!!!!!!!!!! selected the last index item in the list. Otherwise, use any of the other RegGetCB() functions that restores the combo box's index selection changed index accordingly.
        /// </summary>
        /// <param name="box"></param>
        /// <param name="regKey"></param>
        /// <param name="name"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static void RegGetCBText(ComboBox box, RegistryKey regKey, string name, string defaultValue)
        {
            // Tries the stored text, then defaultValue's text, then index 0; an empty box gets -1,
            // which clears the selection.
            try
            {
                int index;

                try { index = box.FindStringExact(RegGet(regKey, name, defaultValue)); }
                catch { index = -1; }

                if (index < 0 && box.Items.Count > 0)
                {
                    try { index = box.FindStringExact(defaultValue); }
                    catch { index = -1; }

                    if (index < 0 && box.Items.Count > 0)
                        index = 0;
                }

                box.SelectedIndex = index;
            }
            catch { }
        }

        /// <summary>
        /// Selects item in combo box at a given text value.  If text stored in registry is not found, default value is used and if default value isn't found, selects the first index in box.
        /// NOTE: This function may not preserves the combo box's last index that was selected before calling this function. If this function is called by a form during it load, use if only if the user had !!!!!!!!!!NOT!!!!!!!!!! selected the last index item in the list. Otherwise, use any of the other RegGetCB() functions that restores the combo box's index selection changed index accordingly.
        /// </summary>
        /// <param name="box"></param>
        /// <param name="regKey"></param>
        /// <param name="name"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static void RegGetCBText(ToolStripComboBox box, RegistryKey regKey, string name, string defaultValue)
        {
            try
            {
                int index;

                try { index = box.FindStringExact(RegGet(regKey, name, defaultValue)); }
                catch { index = -1; }

                if (index < 0 && box.Items.Count > 0)
                {
                    try { index = box.FindStringExact(defaultValue); }
                    catch { index = -1; }

                    if (index < 0 && box.Items.Count > 0)
                        index = 0;
                }

                box.SelectedIndex = index;
            }
            catch { }
        }

        /// <summary>
        /// CreateSubKey opens or creates the key, so RegGet never sees null here; returns "" when
        /// nothing is stored for fileType.
        /// </summary>
        public static string RegGetInitialDirectory(string fileType)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(RegKeyString + @"\InitialDirectory"))
                return RegGet(regKey, fileType, "");
        }

        public static void RegSetInitialDirectory(string fileType, string dir)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(RegKeyString + @"\InitialDirectory"))
                RegSet(regKey, fileType, dir);
        }

        #endregion static parsers - registry get/set

        #endregion static parsers

        #region AssureInvoke

        /// <summary>
        /// Runs func on owner's thread and waits for it to finish. An exception from func is caught
        /// on that thread and rethrown here, on the calling thread.
        /// </summary>
        public static void AssureInvoke(System.Windows.Forms.Control owner, Action func)
        {
            if (owner.InvokeRequired)
            {
                Exception exObj = null;

                owner.Invoke(
                    (Action)(() =>
                    {
                        try
                        {
                            func();
                        }
                        catch (Exception ex)
                        {
                            exObj = ex;
                        }
                    })
                    );

                if (exObj != null)
                    throw exObj;
            }
            else
            {
                func();
            }
        }

        /// <summary>
        /// Same as above, but returns func's result, which passes through Invoke as object and is
        /// cast back to T.
        /// </summary>
        public static T AssureInvoke<T>(System.Windows.Forms.Control owner, Func<T> func)
        {
            if (owner.InvokeRequired)
            {
                Exception exObj = null;

                T retVal = (T)owner.Invoke(
                    (Func<object>)(() =>
                    {
                        object retParam = null;
                        try { retParam = func(); }
                        catch (Exception ex) { exObj = ex; }
                        return retParam;
                    })
                    );

                if (exObj != null)
                    throw exObj;

                return retVal;
            }
            else
            {
                return func();
            }
        }

        #endregion AssureInvoke

        #region Instance Control Classes

        /// <summary>
        /// user32 imports and constants for handing command-line files to the running instance.
        /// </summary>
        internal class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

            // Send a message to the specified window displaying a form on top
            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

            // struct to store the path... in this case I am using a pointer to a char
            public struct COPYDATASTRUCT
            {
                public IntPtr dwData;
                public int cbData;
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
                public string lpData;
            }

            // Register the message that will be used to process messages on the previous/current instance
            // Setup the SHOWME name - didn't find a consistant way of getting a user defined constant into a messages struct
            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            public static extern int RegisterWindowMessage(string message);
            /// <summary>
            /// Registered by name, so every instance that registers the same string gets the same
            /// message number.
            /// </summary>
            public static readonly int WM_SHOWME = RegisterShowMe();

            // Where there is no user32 (Mono), no message is ever WM_SHOWME.
            static int RegisterShowMe()
            {
                try { return RegisterWindowMessage("WM_SHOWME"); }
                catch (DllNotFoundException) { return -1; }
                catch (EntryPointNotFoundException) { return -1; }
            }

            // broadcast the root window of the system to find existing Analysis Studio application!
            public const int HWND_BROADCAST = 0xffff;

            public const int WM_NULL = 0;
            /// <summary>
            /// The payload of WM_COPYDATA is copied into the receiving process, which is how a
            /// string from this process can cross over.
            /// </summary>
            public const int WM_COPYDATA = 74;
            public const int WM_QUERYENDSESSION = 17;
        }
        #endregion Instance Control Classes

        /// <summary>
        /// Logs and returns; the application keeps running after a UI-thread exception.
        /// </summary>
        private static void Global_ThreadException(object sender, ThreadExceptionEventArgs args)
        {
            Logger.Instance.LogError(args.Exception);

            Logger.Instance.LogApplicationState(Logger.ApplicationState.Runtime);
        }

        /// <summary>
        /// Logging only; the runtime still ends the process after this event.
        /// </summary>
        private static void Global_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;
            Logger.Instance.LogError(e);

            Logger.Instance.LogApplicationState(Logger.ApplicationState.Runtime);
        }
    }


    /// <summary>
    /// One process-wide lock object; all code that locks on SpectraLock waits on every other holder
    /// of it.
    /// </summary>
    public static class HyperSpectralDataLock
    {
        // One per application           
        [NonSerialized]
        public static readonly object SpectraLock = new Object();
    }
}
