/*
 * Base form that saves and restores its position and size under a per-name key in the current
 * user's registry. On restore it falls back to defaults for any value it cannot read, then moves
 * and if needed shrinks the window so that it lies within a screen's working area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Lorvovia.PlugIns
{
    public class PlugInForm : Form
    {
        public const string RegistryBasePath = @"Software\Garvodor\Analysis Studio\PlugIns\";

        /// <summary>
        /// Any registry failure is ignored, so saving never throws.
        /// </summary>
        protected void RegistrySaveState(string name)
        {
            try
            {
                RegistryKey rkSettings = Registry.CurrentUser.CreateSubKey(RegistryBasePath + name);
                rkSettings.SetValue("X", this.Location.X);
                rkSettings.SetValue("Y", this.Location.Y);
                rkSettings.SetValue("Width", this.Width);
                rkSettings.SetValue("Height", this.Height);
                rkSettings.Close();
            }
            catch { 
            };

        }

        /// <summary>
        /// Must run before the form is shown, because the Manual start position is what lets the
        /// Location set here take effect.
        /// </summary>
        protected void RegistryRestoreState(string name)
        {
            this.StartPosition = FormStartPosition.Manual;
            int x;
            int y;
            int width;
            int height;
            x = 0;
            y = 0;
            width = 800;
            height = 600;
            // Values are read in order and each is kept once read. If only Width is missing, x and
            // y come from the registry while width and height stay at 800 by 600; a missing key
            // leaves every default in place.
            try
            {
                RegistryKey rkSettings = Registry.CurrentUser.OpenSubKey(RegistryBasePath + name);
                x = int.Parse(rkSettings.GetValue("X").ToString());
                y = int.Parse(rkSettings.GetValue("Y").ToString());
                width = int.Parse(rkSettings.GetValue("Width").ToString());
                height = int.Parse(rkSettings.GetValue("Height").ToString());
                rkSettings.Close();
            }
            catch
            { }

            this.Location = new Point(x, y);
            this.Size = new Size(width, height);


            // check if location is inside of any available screens
            bool found = false;
            // A location off every screen is replaced by (0, 0), which only affects which screen
            // FromRectangle picks next.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(this.Location))
                    found = true;
            }
            if (!found)
                this.Location = new Point(0, 0);


            // check if window fits into the current screen
            Rectangle rect = Screen.FromRectangle(new Rectangle(this.Location, this.Size)).WorkingArea;
            // The saved position is restored; if it lies outside that working area, the window
            // moves to the area's top-left corner.
            this.Location = new Point(x, y);
            if (!rect.Contains(this.Location))
                this.Location = rect.Location;
            // If the bottom-right corner sticks out, the window shifts left by the overflow, but
            // never past the area's left edge. For an area from 0 to 1920 with Left 1500 and Width
            // 800, Right is 2300 and Left becomes 1120.
            if (rect.Contains(this.Right, this.Bottom))
                return;
            else
                this.Left -= Math.Min(Math.Max(this.Right - rect.Right, 0), this.Left - rect.Left);

            // Applies the same shift upward; if the window still does not fit, its size is cut to
            // the working area.
            this.Top -= Math.Min(Math.Max(this.Bottom - rect.Bottom, 0), this.Top - rect.Top);
            if (rect.Contains(this.Right, this.Bottom))
                return;
            else
                this.Size = new Size(Math.Min(this.Width, rect.Width), Math.Min(this.Height, rect.Height));
        }
    }
}
