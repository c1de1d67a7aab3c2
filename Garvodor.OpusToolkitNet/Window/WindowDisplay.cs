using System;
using System.Drawing;
using System.Globalization;


namespace Garvodor.OpusToolkitNet.Window
{
    /// <summary>
    /// Class containing methods to open the various OPUS Front-End windows and set their properties.
    /// </summary>
    public class Display
    {
        /// <summary>
        /// OPUS Front-End window type.
        /// </summary>
        public enum OpusWindowType
        {
            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusDisplay,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            Opus3D,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            Opus3DPlus,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusChromPostrun,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusCorrelChart,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusEvalResults,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusFactor3D,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusFpaMeasurement,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusGridReport,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusLibrary,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusLiveFpa,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusLiveOverview,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusLiveVideo,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusMacro,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusMapSpec,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusMapVidSpec,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusOldReport,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusOnline,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusOverview,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusProcessControl,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusQCompResult,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusReport,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusSearchResults,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusSingleReport,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusStructure,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusTextView,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusVideoPostrun,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusTRSPostrun,

            /// <summary>
            /// OPUS <see cref="OpusWindowType"/>.
            /// </summary>
            OpusChemicalImaging
        }
        /// <summary>
        /// OPUS Front-End window Id.
        /// </summary>
        public string WindowId { get; private set; }

        /// <summary>
        /// Method to Close the OPUS Front-End window.
        /// </summary>
        /// <param name="windowId">
        /// The optional windowId paramater, if this parameter is omitted it is assumed that the
        /// currently selected window is the window to be closed.
        /// </param>
        private void CloseTheWindow(string windowId = "")
        {
            // Cleared on entry, so after an exception it is empty unless the id had already been
            // resolved before the failure.
            this.WindowId = string.Empty;
            string cmd = string.Empty;
            try
            {
                // A null or empty id means the currently selected window, which costs an extra
                // GET_DISPLAY round trip.
                if (string.IsNullOrEmpty(windowId))
                {
                    // Inside a new expression, WindowId names the Window.WindowId class, not this
                    // class's property of the same name.
                    var win = new WindowId();
                    this.WindowId = win.GetWindowId();
                }
                else
                {
                    this.WindowId = windowId;
                }

                var dde = new OPUSDde();
                // The resolved id is used as-is; it is not checked for empty here.
                cmd = "CLOSE_WINDOW " + this.WindowId;

                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                // Records the argument as passed, which may be empty; the resolved id appears only
                // inside cmd.
                exception.Data.Add("windowId", windowId);
                exception.Data.Add("Window.Display.CloseTheWindow", cmd);
                throw;
            }
        }
        /// <summary>
        /// Method to close the OPUS Front-End window.
        /// </summary>
        public void CloseWindow()
        {
            // With no id, the currently selected window is closed.
            CloseTheWindow();
        }

        /// <summary>
        /// Method to close the OPUS Front-End window.
        /// </summary>
        ///<param name="windowId">
        ///The optional windowId paramater, if this parameter is omitted it is assumed that the
        ///currently selected window is the window to be closed.
        ///</param>
        public void CloseWindow(string windowId)
        {
            // A null or empty windowId behaves the same as CloseWindow().
            CloseTheWindow(windowId);
        }

        /// <summary>
        /// Method to Open a new OPUS Front-End window.
        /// </summary>
        /// <param name="windowType">
        /// The optional windowType paramater, if this parameter is omitted it is assumed that the
        /// OPUS Front-End window to be opened is of type <see cref="OpusWindowType.OpusDisplay"/>.
        /// </param>
        public void NewWindow(OpusWindowType windowType = OpusWindowType.OpusDisplay)
        {
            // Cleared first, so WindowId is empty after any failure in this method.
            this.WindowId = string.Empty;
            string cmd = string.Empty;
            try
            {
                // Any value not listed below keeps this default, so an undefined enum value opens
                // a Display window instead of throwing as SetToolbars does.
                string window = "Display";
                switch (windowType)
                {
                    case OpusWindowType.Opus3D:
                        window = "3d";
                        break;
                    case OpusWindowType.Opus3DPlus:
                        window = "3d+";
                        break;
                    case OpusWindowType.OpusChromPostrun:
                        window = "ChromPostrun";
                        break;
                    case OpusWindowType.OpusCorrelChart:
                        window = "CorrelChart";
                        break;
                    case OpusWindowType.OpusDisplay:
                        window = "Display";
                        break;
                    case OpusWindowType.OpusEvalResults:
                        window = "EvalResults";
                        break;
                    case OpusWindowType.OpusFactor3D:
                        window = "Factor3d";
                        break;
                    case OpusWindowType.OpusFpaMeasurement:
                        window = "FPA Measurement";
                        break;
                    case OpusWindowType.OpusGridReport:
                        window = "GridReport";
                        break;
                    case OpusWindowType.OpusLibrary:
                        window = "Library";
                        break;
                    case OpusWindowType.OpusLiveFpa:
                        window = "Live FPA";
                        break;
                    case OpusWindowType.OpusLiveOverview:
                        window = "Live+Overview";
                        break;
                    case OpusWindowType.OpusLiveVideo:
                        window = "LiveVideo";
                        break;
                    case OpusWindowType.OpusMacro:
                        window = "Macro";
                        break;
                    case OpusWindowType.OpusMapSpec:
                        window = "Map+Spec";
                        break;
                    case OpusWindowType.OpusMapVidSpec:
                        window = "Map+Vid+Spec";
                        break;
                    case OpusWindowType.OpusOldReport:
                        window = "OldReport";
                        break;
                    case OpusWindowType.OpusOnline:
                        window = "Online";
                        break;
                    case OpusWindowType.OpusOverview:
                        window = "Overview";
                        break;
                    case OpusWindowType.OpusProcessControl:
                        window = "ProcessControl";
                        break;
                    case OpusWindowType.OpusQCompResult:
                        window = "QCompResult";
                        break;
                    case OpusWindowType.OpusReport:
                        window = "Report";
                        break;
                    case OpusWindowType.OpusSearchResults:
                        window = "SearchResults";
                        break;
                    case OpusWindowType.OpusSingleReport:
                        window = "SingleReport";
                        break;
                    case OpusWindowType.OpusStructure:
                        window = "Structure";
                        break;
                    case OpusWindowType.OpusTextView:
                        window = "TextView";
                        break;
                    case OpusWindowType.OpusVideoPostrun:
                        window = "VideoPostrun";
                        break;
                    case OpusWindowType.OpusTRSPostrun:
                        window = "TRSPostrun";
                        break;
                    case OpusWindowType.OpusChemicalImaging:
                        window = "Chem. Imaging";
                        break;
                }

                // Names containing spaces, dots or '+' are appended unquoted, e.g. "NEW_WINDOW
                // Chem. Imaging".
                cmd = "NEW_WINDOW " + window;
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);

                // The new window's id is the reply part at index 2, the same index GetWindowId
                // reads from a GET_DISPLAY reply.
                this.WindowId = Functions.ExtractResult(result, 2);

                // A reply that passes CheckResult but carries no id still counts as a failure; the
                // message uses the reply after StripBadChars.
                if (string.IsNullOrEmpty(this.WindowId))
                    throw new OpusException(Functions.StripBadChars(result));
            }
            catch (Exception exception)
            {
                // Records the enum value requested, not the window name that was sent.
                exception.Data.Add("windowType", windowType);
                exception.Data.Add("Window.Display.NewWindow", cmd);
                throw;
            }
        }

        /// <summary>
        /// Method to Activate the OPUS Front-End window.
        /// </summary>
        /// <param name="windowId">The required window id.</param>
        /// <example>
        /// This sample finds and activates a displayed OPUS Front-End window previously identified
        /// by its windowId.
        /// <code>
        /// using System;
        /// using Garvodor.OpusToolkitNet;
        /// using Garvodor.OpusToolkitNet.Window;
        /// using System.Text;
        /// 
        /// class Program
        /// {
        ///    static void Main()
        ///    {
        ///          StringBuilder builder = new StringBuilder();
        ///          Display win = new Display();
        ///
        ///          //Use the WindowId property of OpusMethod to determine a Method's
        ///          //open window id.
        ///          var method = new Method.OpusMethod;
        ///          method.LoadMethod(ok.FileName);
        ///          string wid = method.WindowId;
        ///
        ///          win.ActivateWindow(wid);
        ///
        ///          builder.Append(method.FileName + "\nActivated");
        ///      }
        ///   }
        /// </code>
        /// </example>
        public void ActivateWindow(string windowId)
        {
            // Cleared before validation, so an invalid argument also leaves WindowId empty.
            this.WindowId = string.Empty;
            string cmd = string.Empty;
            try
            {
                // Unlike closing and positioning, activation needs an explicit id and never falls
                // back to the current window; the catch below still adds Data, with an empty cmd.
                if (string.IsNullOrEmpty(windowId))
                    throw new System.ArgumentException(Globals.ERR5, "windowId");

                // Set before sending, so WindowId holds this id even when OPUS rejects the
                // command.
                this.WindowId = windowId;
                cmd = "ACTIVATE_DISPLAY " + windowId;
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                exception.Data.Add("windowId", windowId);
                exception.Data.Add("Window.Display.ActivateWindow", cmd);
                throw;
            }
        }

        /// <summary>
        /// Method to Position the OPUS Front-End window in the defined location and size.
        /// </summary>
        /// <param name="windowId">The optional window id.</param>
        /// <param name="xPos">X position.</param>
        /// <param name="yPos">Y position.</param>
        /// <param name="xSize">X size.</param>
        /// <param name="ySize">Y size.</param>
        private void positionWindow(int xPos, int yPos, int xSize, int ySize, string windowId = "")
        {
            // Cleared on entry, as in CloseTheWindow.
            this.WindowId = string.Empty;
            string cmd = string.Empty;
            try
            {
                // A null or empty id means the currently selected window, resolved through
                // GET_DISPLAY.
                if (string.IsNullOrEmpty(windowId))
                {
                    var win = new WindowId();
                    this.WindowId = win.GetWindowId();
                }
                else
                {
                    this.WindowId = windowId;
                }
                // Invariant culture keeps the sign and digits independent of the thread culture;
                // for example, window W at 0,0 sized 1000x500 gives "POSITION_WINDOW W 0 0 1000
                // 500".
                cmd = string.Format("POSITION_WINDOW {0} {1} {2} {3} {4}", this.WindowId,
                    xPos.ToString(CultureInfo.InvariantCulture),
                    yPos.ToString(CultureInfo.InvariantCulture),
                    xSize.ToString(CultureInfo.InvariantCulture),
                    ySize.ToString(CultureInfo.InvariantCulture));

                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                exception.Data.Add("xPos", xPos);
                exception.Data.Add("yPos", yPos);
                exception.Data.Add("xSize", xSize);
                exception.Data.Add("ySize", ySize);
                // Records the argument as given, which may be empty; the resolved id is only in
                // cmd.
                exception.Data.Add("windowId", windowId);
                exception.Data.Add("Window.Display.positionWindow", cmd);
                throw;
            }
        }

        /// <summary>
        /// Method to Position the OPUS Front-End window in the defined location and size.
        /// </summary>
        ///<param name="xStart">The X Position.</param>
        /// <param name="yStart">The Y Position.</param>
        /// <param name="width">The window width.</param>
        /// <param name="height">The window height.</param>
        public void PositionWindow(int xStart, int yStart, int width, int height)
        {
            // No windowId is passed, so the currently selected window is moved.
            positionWindow(xStart, yStart, width, height);
        }

        /// <summary>
        /// Method to Position the OPUS Front-End window in the defined location and size.
        /// </summary>
        /// <param name="xStart">The X Position.</param>
        /// <param name="yStart">The Y Position.</param>
        /// <param name="width">The window width.</param>
        /// <param name="height">The window height.</param>
        /// <param name="windowId">The window id.</param>
        public void PositionWindow(int xStart, int yStart, int width, int height, string windowId)
        {
            positionWindow(xStart, yStart, width, height, windowId);
        }

        /// <summary>
        /// Method to Position the OPUS Front-End window in the defined location and size
        /// using a <see cref="Rectangle"/>.
        /// </summary>
        /// <param name="rect">The window <see cref="Rectangle"/>.</param>
        public void PositionWindow(Rectangle rect)
        {
            // Rectangle members are passed through as they are, with no check for negative width
            // or height.
            positionWindow(rect.X, rect.Y, rect.Width, rect.Height);
        }
        /// <summary>
        /// Method to Position the OPUS Front-End window in the defined location and size.
        /// using a <see cref="Rectangle"/>.
        /// </summary>
        /// <param name="rect">The window <see cref="Rectangle"/>.</param>
        /// <param name="windowId">The window id.</param>
        public void PositionWindow(Rectangle rect, string windowId)
        {
            // A null or empty windowId falls back to the currently selected window.
            positionWindow(rect.X, rect.Y, rect.Width, rect.Height, windowId);
        }
    }
}
