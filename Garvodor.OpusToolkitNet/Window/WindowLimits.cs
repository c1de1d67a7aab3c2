using System;
using System.Drawing;
using System.Globalization;


namespace Garvodor.OpusToolkitNet.Window
{
    /// <summary>
    /// Class containing methods to get the OPUS Front-End window area and display limits.
    /// </summary>
    public class Limits
    {
        private string _mStrWindowId;
        /// <summary>
        /// Rectangle is a struct held in a field, so the methods below can set its members in
        /// place; RectLimits returns a copy.
        /// </summary>
        private Rectangle _mRecLimits;
        private StrucDisplayLimits _mStrDisplayLimits;

        /// <summary>
        /// Window Id.
        /// </summary>
        public string WindowID
        {
            get { return _mStrWindowId; }
        }

        /// <summary>
        /// Window area as a rectangle.
        /// </summary>
        public Rectangle RectLimits
        {
            get { return _mRecLimits; }
        }

        /// <summary>
        /// Method to get the OPUS Front-End window area.
        /// </summary>
        public void GetWindowArea()
        {
            // Reset first so a failed call leaves an empty rectangle, not the previous area. X and
            // Y always stay 0, since only width and height are read.
            _mRecLimits.Height = 0;
            _mRecLimits.Width = 0;
            _mRecLimits.X = 0;
            _mRecLimits.Y = 0;
            string result = string.Empty;
            try
            {
                var dde = new OPUSDde();
                result = dde.SendDde("GET_CLIENTAREA");

                if (!Functions.CheckResult(ref result))
                    throw new OpusException("GET_CLIENTAREA", result);

                // Expects width then height separated by single spaces, e.g. "1200 800" gives
                // Width 1200, Height 800. Fewer than two parts throws IndexOutOfRangeException,
                // handled by the general catch.
                string[] vals = Functions.ExtractResult(result, 2).Trim().Split(new[] { ' ' });
                int i;
                // When parsing fails, TryParse sets i to 0, so an unreadable value becomes 0
                // without an error.
                Int32.TryParse(vals[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out i);
                _mRecLimits.Width = i;
                Int32.TryParse(vals[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out i);
                _mRecLimits.Height = i;

            }
            catch (OpusException)
            {
                _mRecLimits.Height = 0;
                _mRecLimits.Width = 0;
                _mRecLimits.X = 0;
                _mRecLimits.Y = 0;
                throw;
            }
            catch (Exception exception)
            {
                // Zeroed again so a partly parsed reply leaves no stale width or height.
                _mRecLimits.Height = 0;
                _mRecLimits.Width = 0;
                _mRecLimits.X = 0;
                _mRecLimits.Y = 0;
                exception.Data.Add("result", result);
                throw;
            }
        }

        /// <summary>
        /// Structure containing the OPUS Front-End window display limits.
        /// </summary>
        public struct StrucDisplayLimits
        {
            /// <summary>
            /// Amplitude Max.
            /// </summary>
            public double AmplitudeMax;

            /// <summary>
            /// Amplitude Min.
            /// </summary>
            public double AmplitudeMin;

            /// <summary>
            /// Wavenumbers Max.
            /// </summary>
            public double WavenumbersMax;

            /// <summary>
            /// Wavenumbers Min.
            /// </summary>
            public double WavenumbersMin;
        }

        /// <summary>
        /// Method to return the OPUS Front-End window display limits.
        /// </summary>
        public StrucDisplayLimits DisplayLimits
        {
            get { return _mStrDisplayLimits; }
        }

        /// <summary>
        /// Method to get the OPUS Front-End window display limits.
        /// </summary>
        /// <param name="windowID">
        /// The optional Window ID, if this parameter is omitted it is assumed that the
        /// required window is the currently selected window.
        /// </param>
        private void getdisplay(string windowID = "")
        {
            // Zeroed first, so a failure leaves all four limits at 0, while _mStrWindowId keeps
            // any id already resolved.
            _mStrDisplayLimits.AmplitudeMax = 0;
            _mStrDisplayLimits.AmplitudeMin = 0;
            _mStrDisplayLimits.WavenumbersMax = 0;
            _mStrDisplayLimits.WavenumbersMin = 0;
            string cmd = string.Empty;
            try
            {
                // A null or empty id means the currently selected window.
                if (string.IsNullOrEmpty(windowID))
                {
                    var id = new WindowId();
                    _mStrWindowId = id.GetWindowId();
                }
                else
                {
                    _mStrWindowId = windowID;
                }

                cmd = "GET_LIMITS " + _mStrWindowId;
                var dde = new OPUSDde();
                string result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);

                // The reply order is WavenumbersMax, AmplitudeMin, WavenumbersMin, AmplitudeMax;
                // e.g. "4000 0 400 1.5" gives WavenumbersMax 4000, AmplitudeMin 0, WavenumbersMin
                // 400, AmplitudeMax 1.5.
                string[] vals = Functions.ExtractResult(result, 2).Trim().Split(new[] { ' ' });

                // Fewer than four parts is an error; parts beyond the fourth are ignored.
                if (vals.Length < 4)
                    throw new System.ArgumentOutOfRangeException("", Globals.ERR19);

                double d = 0;
                // NumberStyles.Any with the invariant culture expects '.' as the decimal point; an
                // unreadable value becomes 0 silently.
                double.TryParse(vals[0], NumberStyles.Any, CultureInfo.InvariantCulture, out d);
                _mStrDisplayLimits.WavenumbersMax = d;
                d = 0;
                double.TryParse(vals[1], NumberStyles.Any, CultureInfo.InvariantCulture, out d);
                _mStrDisplayLimits.AmplitudeMin = d;
                d = 0;
                double.TryParse(vals[2], NumberStyles.Any, CultureInfo.InvariantCulture, out d);
                _mStrDisplayLimits.WavenumbersMin = d;
                d = 0;
                double.TryParse(vals[3], NumberStyles.Any, CultureInfo.InvariantCulture, out d);
                _mStrDisplayLimits.AmplitudeMax = d;
            }
            catch (Exception exception)
            {
                exception.Data.Add("windowID", windowID);
                exception.Data.Add("Window.Limits.getdisplay", cmd);
                throw;
            }
        }

        /// <summary>
        /// Method to get the OPUS Front-End window display limits.
        /// </summary>
        public void GetDisplayLimits()
        {
            getdisplay();
        }

        /// <summary>
        /// Method to get the OPUS Front-End window display limits.
        /// </summary>
        /// <param name="windowId">
        /// The required window id.
        /// </param>
        public void GetDisplayLimits(string windowId)
        {
            getdisplay(windowId);
        }

        /// <summary>
        /// Method to set the OPUS Front-End window display limits.
        /// </summary>
        /// <param name="limits">The limits <see cref="StrucDisplayLimits"/>.</param>
        /// <param name="windowId">The optional window Id.</param>
        private void Setlimits(StrucDisplayLimits limits, string windowId = "")
        {
            // Stored before sending, so DisplayLimits reports the requested limits even if OPUS
            // rejects them.
            _mStrDisplayLimits = limits;

            string cmd = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(windowId))
                {
                    var id = new WindowId();
                    _mStrWindowId = id.GetWindowId();
                }
                else
                {
                    _mStrWindowId = windowId;
                }
                // The send order differs from the GET_LIMITS reply order: wavenumbers max and min
                // first, then amplitude min and max. The limits above give "SET_LIMITS W 4000 400
                // 0 1.5".
                cmd = string.Format("SET_LIMITS {0} {1} {2} {3} {4}", _mStrWindowId,
                    limits.WavenumbersMax.ToString(CultureInfo.InvariantCulture),
                    limits.WavenumbersMin.ToString(CultureInfo.InvariantCulture),
                    limits.AmplitudeMin.ToString(CultureInfo.InvariantCulture),
                    limits.AmplitudeMax.ToString(CultureInfo.InvariantCulture));
                var dde = new OPUSDde();
                string result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                // The struct is boxed into Data as a copy of the requested limits.
                exception.Data.Add("limits", limits);
                exception.Data.Add("windowId", windowId);
                exception.Data.Add("Window.Limits.Setlimits", cmd);
                throw;
            }
        }

        /// <summary>
        /// Method to set the OPUS Front-End window display limits.
        /// </summary>
        /// <param name="limits">The limits <see cref="StrucDisplayLimits"/>.</param>
        public void SetDisplayLimits(StrucDisplayLimits limits)
        {
            Setlimits(limits);
        }

        /// <summary>
        /// Method to set the OPUS Front-End window display limits.
        /// </summary>
        /// <param name="limits">The limits <see cref="StrucDisplayLimits"/>.</param>
        /// <param name="windowId">The required window id.</param>
        public void SetDisplayLimits(StrucDisplayLimits limits, string windowId)
        {
            Setlimits(limits, windowId);
        }
    }
}
