/*
 * Data text box that drops a track bar below itself when hovered, clicked or focused, and keeps
 * the box's Value and the bar's position in step. ExpandPopup opens the popup. CollapsePopup
 * closes it when the pointer leaves the bar, when the bar loses focus, or when the box loses focus
 * while the popup does not hold it. A 500 ms timer also closes it if the pointer leaves the box
 * before ever reaching the bar. m_updating guards the two-way value sync so a change made by one
 * side is not echoed back by the other.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


using System.ComponentModel;

namespace Lorvovia.Controls
{
    public class DataTextPopupSliderBox : Lorvovia.Metric.DataTextBox
    {
        private PopupControl.Popup popup;
        private PopupSlider slider;
        private TrackBar trackBar;

        /// <summary>
        /// Set once the pointer has entered the track bar during the current opening; it decides
        /// whether leaving the box closes at once or after the timer.
        /// </summary>
        private bool m_rolledOverTBarYet = false;

        /// <summary>
        /// True while one side of the value sync is writing the other side.
        /// </summary>
        private bool m_updating = false;

        private System.Windows.Forms.Timer m_collapseTimer = new System.Windows.Forms.Timer();

        #region constructors
        public DataTextPopupSliderBox()
        {
            // The slider is created and wrapped in one step. Because AutoClose is off, the
            // handlers below decide when the popup closes.
            popup = new PopupControl.Popup(slider = new PopupSlider());
            popup.FocusOnOpen = false;
            popup.AutoClose = false;

            // The slide animation follows the system's combo-box animation setting; with that
            // setting off, no animation is used.
            if (SystemInformation.IsComboBoxAnimationEnabled)
            {
                popup.ShowingAnimation = PopupControl.PopupAnimations.TopToBottom | PopupControl.PopupAnimations.Slide;
                popup.HidingAnimation = PopupControl.PopupAnimations.BottomToTop | PopupControl.PopupAnimations.Slide;
            }
            else
            {
                popup.ShowingAnimation = popup.HidingAnimation = PopupControl.PopupAnimations.None;
            }

            this.trackBar = slider.TrackBar;
            this.GotFocus += new System.EventHandler(DataTextPopupSliderBox_GotFocus);
            this.LostFocus += new System.EventHandler(DataTextPopupSliderBox_LostFocus);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(DataTextPopupSliderBox_MouseClick);
            this.MouseEnter += new System.EventHandler(DataTextPopupSliderBox_MouseEnter);
            this.MouseLeave += new System.EventHandler(DataTextPopupSliderBox_MouseLeave);
            // Values typed or set through the box are pushed onto the track bar.
            base.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(DataTextPopupSliderBox_ValueUpdated);

            trackBar.GotFocus += new System.EventHandler(trackBar_GotFocus);
            trackBar.LostFocus += new System.EventHandler(trackBar_LostFocus);
            trackBar.MouseEnter += new System.EventHandler(trackBar_MouseEnter);
            trackBar.MouseLeave += new System.EventHandler(trackBar_MouseLeave);
            trackBar.ValueChanged += new System.EventHandler(trackBar_ValueChanged);

            m_collapseTimer.Tick += new System.EventHandler(m_collapseTimer_Tick);
            // A 500 ms grace period gives the pointer time to travel from the box down into the
            // popup.
            m_collapseTimer.Interval = 500;
        }
        #endregion

        #region custom functions

        /// <summary>
        /// Show the popup dialog
        /// </summary>
        private void ExpandPopup()
        {
            // Reset so each opening tracks whether the bar was reached anew.
            m_rolledOverTBarYet = false;

            popup.Width = Width;
            // The popup matches the box's width and sits at (-2, Height - 2) from the box,
            // overlapping its bottom edge by 2 pixels.
            popup.Show(this, new Point(-2, Height - 2));
        }

        /// <summary>
        /// Closes the popup dialog
        /// </summary>
        private void CollapsePopup()
        {
            popup.Close();
        }
        #endregion

        #region track bar event handlers

        /// <summary>
        /// If mouse leaves track bar, close the window
        /// </summary>

        private void trackBar_MouseLeave(object sender, EventArgs e)
        {
            CollapsePopup();
        }

        private void trackBar_MouseEnter(object sender, EventArgs e)
        {
            m_rolledOverTBarYet = true;
            // Reaching the bar cancels any pending timed close.
            m_collapseTimer.Stop();
        }

        private void trackBar_LostFocus(object sender, EventArgs e)
        {
            CollapsePopup();
        }

        private void trackBar_GotFocus(object sender, EventArgs e)
        {
            if (!popup.Visible)
                ExpandPopup();
        }
        #endregion

        #region textbox event handlers

        private void DataTextPopupSliderBox_MouseLeave(object sender, EventArgs e)
        {
            // After the bar has been used, leaving the box closes the popup at once. Otherwise the
            // timer gives the pointer time to reach the bar.
            if (m_rolledOverTBarYet)
            {
                CollapsePopup();
                return;
            }

            m_collapseTimer.Start();
        }

        private void DataTextPopupSliderBox_MouseEnter(object sender, EventArgs e)
        {
            if (!popup.Visible)
                ExpandPopup();
        }

        private void DataTextPopupSliderBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (!popup.Visible)
                ExpandPopup();
        }

        private void DataTextPopupSliderBox_LostFocus(object sender, EventArgs e)
        {
            // Focus moving into the popup must not close it.
            if (!popup.Focused)
                CollapsePopup();
        }

        private void DataTextPopupSliderBox_GotFocus(object sender, EventArgs e)
        {
            if (!popup.Visible)
                ExpandPopup();
        }
        #endregion

        #region timer event handlers

        private void m_collapseTimer_Tick(object sender, EventArgs e)
        {
            CollapsePopup();
            // Stopped after the first tick, so the timer acts as a one-shot delay.
            m_collapseTimer.Stop();
        }
        #endregion

        #region data event handlers

        private void DataTextPopupSliderBox_ValueUpdated()
        {
            if (!m_updating)
            {
                m_updating = true;
                // Maps the box value onto the bar's range, truncating toward zero. Example:
                // RangeMin 0, RangeMax 50 and Value 25 give pct 0.5, which is position 5 on a 0 to
                // 10 bar. The bar's own ValueChanged then finds m_updating set and does nothing.
                double pct = (this.Value - this.RangeMin) / (this.RangeMax - this.RangeMin);
                trackBar.Value = trackBar.Minimum + (int)(pct * (trackBar.Maximum - trackBar.Minimum));
            }
            // Cleared outside the if, so the flag is always released when this handler returns.
            m_updating = false;
        }

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            if (!m_updating)
            {
                m_updating = true;
                // Reverse mapping. Example: position 3 on a 0 to 10 bar with a range of 0 to 50
                // gives 15. Any ValueUpdated raised while Value is set here is ignored by the
                // guard.
                double pct = (double)(trackBar.Value - trackBar.Minimum) / (double)(trackBar.Maximum - trackBar.Minimum);
                this.Value = this.RangeMin + pct * (this.RangeMax - this.RangeMin);
                UpdateValue();
            }
            m_updating = false;
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes components registered with the container, then lets the base box release
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
