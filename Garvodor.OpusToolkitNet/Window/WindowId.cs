using System;

namespace Garvodor.OpusToolkitNet.Window
{
    /// <summary>
    /// Class containing methods relating to OPUS Front-End window Id.
    /// </summary>
    public class WindowId
    {
        /// <summary>
        /// SetDisplayID, allows user to use a specific open OPUS Front-End window.
        /// </summary>
        /// <param name="windowId">Window Id.</param>
        /// <example> 
        /// This sample invokes and sets the OPUS Front-End the active window returning the number
        /// of open windows.
        /// <code>
        /// using System;
        /// using Garvodor.OpusToolkitNet;
        /// using Garvodor.OpusToolkitNet.Window;
        /// using System.Drawing;
        ///
        /// class Program
        /// {
        ///    static void Main()
        ///    {
        ///          WindowId winId = new WindowId();
        ///          Display win = new Display();
        ///
        ///          //Open a new window 
        ///          win.NewWindow();
        ///
        ///          //Position the new window 
        ///          Point point = new Point(0, 0);
        ///          win.PositionWindow(point, 1000, 500);
        ///
        ///          //Set the window to the active window
        ///          winId.SetWindowId(win.WindowId);
        ///   }
        /// }
        /// </code>
        /// </example>
        public void SetWindowId(string windowId)
        {
            // Validation happens before the try block, so unlike ActivateWindow the
            // ArgumentException leaves without any Data entries.
            string cmd = string.Empty;
            if (string.IsNullOrEmpty(windowId))
                throw new System.ArgumentException(Globals.ERR5, "windowId");

            try
            {
                // The id is appended unquoted and unvalidated beyond the empty check.
                cmd = "SET_WINDOW " + windowId;

                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                exception.Data.Add("windowId", windowId);
                exception.Data.Add("Window.WindowID.SetWindowId", cmd);
                throw;
            }
        }

        /// <summary>
        /// Gets the OPUS Front-End window Id.
        /// </summary>
        /// <returns>The window id.</returns>
        /// <example> 
        /// The sample invokes and sets the OPUS Front-End active window returning the current active
        /// window id.
        /// <code>
        /// using System;
        /// using Garvodor.OpusToolkitNet;
        /// using Garvodor.OpusToolkitNet.Window;
        /// using System.Drawing;
        ///
        /// class Program
        /// {
        ///    static void Main()
        ///    {
        ///          WindowId winId = new WindowId();
        ///          Display win = new Display();
        ///
        ///          //Open a new window 
        ///          win.NewWindow();
        ///
        ///          //Position the new window 
        ///          Point point = new Point(0, 0);
        ///          win.PositionWindow(point, 1000, 500);
        ///
        ///          //Set the new window to the active window
        ///          winId.SetWindowId(win.WindowId);
        ///
        ///          //return the ID of the open windows
        ///          string existingWindows = Convert.ToString(winId.GetWindowId());
        ///   }
        /// }
        /// </code>
        /// </example>
        public string GetWindowId()
        {
            // Declared outside the try block so the catch can attach the raw reply.
            string result = string.Empty;
            try
            {
                var dde = new OPUSDde();
                // GET_DISPLAY takes no argument and refers to the currently selected window.
                result = dde.SendDde("GET_DISPLAY");

                if (!Functions.CheckResult(ref result))
                    throw new OpusException("GET_DISPLAY", result);

                // The returned id is not checked for empty here; callers that fall back to this
                // method use whatever it returns.
                return Functions.ExtractResult(result, 2);
            }
            catch (Exception exception)
            {
                // Only the reply is added; no command key is recorded, unlike the other methods.
                exception.Data.Add("result", result);
                throw;
            }
        }
    }
}
