using System;

namespace Garvodor.OpusToolkitNet.Window
{
    /// <summary>
    /// Class containing methods to manipulate the OPUS Front-End window layout.
    /// </summary>
    public class Layout
    {
        /// <summary>
        /// Method to display or hide the OPUS Front-End window tabs.
        /// </summary>
        /// <param name="displayTabs">
        /// To display the tabs this should be set to true, to turn off the tabs set this option to
        /// false.
        /// </param>
        public void WindowTabsVisible(bool displayTabs)
        {
            // Starts as the OFF command so the catch block always has a command to record;
            // displayTabs only switches it to ON.
            string cmd = "WORKBOOK_MODE OFF";
            try
            {
                if (displayTabs) 
                    cmd = "WORKBOOK_MODE ON";
                // A new OPUSDde is created on every call; no connection object is kept between
                // calls.
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                // result is passed by ref, so the text placed in the OpusException is whatever
                // CheckResult leaves in it.
                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                // Exception.Data.Add throws on a duplicate key, so these keys must not clash with
                // keys an inner call already added.
                exception.Data.Add("displayTabs", displayTabs);
                exception.Data.Add("Window.Layout.WindowTabsVisible", cmd);
                // A bare throw keeps the original stack trace while carrying the added Data
                // entries.
                throw;
            }
        }
        /// <summary>
        /// Method to enable or disable the specified OPUS Front-End window toolbar.
        /// </summary>
        /// <param name="toolbar">The <see cref="EnumToolbars"/> to be changed.</param>
        /// <param name="enableToolbar">
        /// To enable the specified toolbar set this option to true, to disable the toolbar set this
        /// option to false.
        /// </param>
        public void SetToolbars(EnumToolbars toolbar, bool enableToolbar)
        {
            // Stays empty until the switch succeeds, so an out-of-range toolbar is reported with
            // an empty command.
            string cmd = string.Empty;
            try
            {
                string strToolbar;
                // Maps each toolbar to the name sent to OPUS; a value cast from an integer outside
                // the enum reaches the default branch.
                switch (toolbar)
                {
                    case EnumToolbars.stBrowser:
                        strToolbar = "BROWSER";
                        break;
                    case EnumToolbars.stCommandLine:
                        strToolbar = "COMMANDLINE";
                        break;
                    case EnumToolbars.stDisplay:
                        strToolbar = "DISPLAY";
                        break;
                    case EnumToolbars.stEvaluate:
                        strToolbar = "EVALUATE";
                        break;
                    case EnumToolbars.stFile:
                        strToolbar = "FILE";
                        break;
                    case EnumToolbars.stInfo:
                        strToolbar = "INFO";
                        break;
                    case EnumToolbars.stMacro:
                        strToolbar = "MACRO";
                        break;
                    case EnumToolbars.stManipulate:
                        strToolbar = "MANIPULATE";
                        break;
                    case EnumToolbars.stMDisplay:
                        strToolbar = "MDISPLAY";
                        break;
                    case EnumToolbars.stMeasure:
                        strToolbar = "MEASURE";
                        break;
                    case EnumToolbars.stMenu:
                        strToolbar = "MENU";
                        break;
                    case EnumToolbars.stPlotPrint:
                        strToolbar = "PLOT_PRINT";
                        break;
                    case EnumToolbars.stPrintLayoutEditor:
                        strToolbar = "PLE";
                        break;
                    case EnumToolbars.stSetup:
                        strToolbar = "SETUP";
                        break;
                    case EnumToolbars.stStandard:
                        strToolbar = "STANDARD";
                        break;
                    case EnumToolbars.stStatusBar:
                        strToolbar = "STATUSBAR";
                        break;
                    // stValidation is sent as USER, not VALIDATION; the enum's own doc calls it
                    // the User toolbar.
                    case EnumToolbars.stValidation:
                        strToolbar = "USER";
                        break;
                    default:
                        // The enum starts at 1, so (EnumToolbars)0 or any value above 17 ends
                        // here, and the catch below still adds its Data entries.
                        throw new System.ArgumentOutOfRangeException("toolbar", Globals.ERR5);
                }

                // For example, stPlotPrint with enableToolbar false gives "HIDE_TOOLBAR
                // PLOT_PRINT".
                cmd = "HIDE_TOOLBAR " + strToolbar;
                if (enableToolbar)
                    cmd = "SHOW_TOOLBAR " + strToolbar;
                var dde = new OPUSDde();
                string result = dde.SendDde(cmd);

                // A reply saying the toolbar is already in the requested state returns early as
                // success, so it never reaches CheckResult and is never raised as an error.
                if (enableToolbar)
                {
                    if (result.ToUpper().Contains("ALREADY VISIBLE"))
                        return;
                }
                else
                {
                    if (result.ToUpper().Contains("NOT VISIBLE"))
                        return;
                }



                // Only replies other than the two state messages above are checked here.
                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                exception.Data.Add("toolbar", toolbar);
                exception.Data.Add("enableToolbar", enableToolbar);
                exception.Data.Add("Window.Layout.SetToolbars", cmd);
                throw;
            }
        }

        /// <summary>
        /// OPUS Front-End toolbars available to hide or display.
        /// </summary>
        public enum EnumToolbars
        {
            /// <summary>
            /// OPUS Front-End Menu Toolbar.
            /// </summary>
            stMenu = 1, 

            /// <summary>
            /// OPUS Front-End Standard Toolbar.
            /// </summary>
            stStandard = 2,

            /// <summary>
            /// OPUS Front-End CommandLine Toolbar.
            /// </summary>
            stCommandLine = 3,

            /// <summary>
            /// OPUS Front-End PrintLayoutEditor Toolbar.
            /// </summary>
            stPrintLayoutEditor = 4,

            /// <summary>
            /// OPUS Front-End Display Toolbar.
            /// </summary>
            stDisplay = 5,

            /// <summary>
            /// OPUS Front-End Measure Toolbar.
            /// </summary>
            stMeasure = 6,

            /// <summary>
            /// OPUS Front-End Manipulate Toolbar.
            /// </summary>
            stManipulate = 7,

            /// <summary>
            /// OPUS Front-End Evaluate Toolbar.
            /// </summary>
            stEvaluate = 8,

            /// <summary>
            /// OPUS Front-End MDisplay Toolbar.
            /// </summary>
            stMDisplay = 9,

            /// <summary>
            /// OPUS Front-End PlotPrint Toolbar.
            /// </summary>
            stPlotPrint = 10,

            /// <summary>
            /// OPUS Front-End Macro Toolbar.
            /// </summary>
            stMacro = 11,

            /// <summary>
            /// OPUS Front-End Info Toolbar.
            /// </summary>
            stInfo = 12,

            /// <summary>
            /// OPUS Front-End User Toolbar.
            /// </summary>
            stValidation = 13,

            /// <summary>
            /// OPUS Front-End Setup Toolbar.
            /// </summary>
            stSetup = 14,

            /// <summary>
            /// OPUS Front-End File Toolbar.
            /// </summary>
            stFile = 15,

            /// <summary>
            /// OPUS Front-End Browser Toolbar.
            /// </summary>
            stBrowser = 16,

            /// <summary>
            /// OPUS Front-End StatusBar Toolbar.
            /// </summary>
            stStatusBar = 17,
        }
    }
}
