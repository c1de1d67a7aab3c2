/*
 * Shows a live camera image scaled to keep its aspect ratio, with two crosshair lines over it and
 * a panel of focus, objective and mode buttons placed either below the image or to its right.
 * Focus buttons raise FocusDrive with a direction on mouse down and Stop when they lose mouse
 * capture. Objective buttons are built from configuration and mapped to objective definitions.
 * Choosing one runs SetObjective on the thread pool, which moves the Z axis by the focus-offset
 * difference and then drives the objective actuator, and the Stop buttons can cancel it through a
 * shared ManualResetEvent. The chosen objective's label is stored in the registry and restored by
 * FinalizeInit, and the suspendUpdates flag stops programmatic button changes from re-running the
 * selection handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Lorvovia.Config;
using AnalysisStudio.Actuators;
using Microsoft.Win32;
using static Lorvovia.Config.ConfigFileVideo;

namespace AnalysisStudio.Video
{
   public class ToolVideo : UserControl
   {
      #region Data Members
      /// <summary>
      /// Source of actuators, the AFM stage and the laser state; it is set by LoadRTDirector and
      /// dereferenced without a null check by every objective and focus-mode operation.
      /// </summary>
      private DirectorOfRealtimeManagement rtDirector;
      /// <summary>
      /// Holds two keys per objective, the horizontal-panel button and the vertical-panel button,
      /// both mapped to the same definition; SetObjectiveMagnification walks it to highlight every
      /// button for the active objective.
      /// </summary>
      private Dictionary<object, ObjectiveLensDefinition> ObjectiveMap = new Dictionary<object, ObjectiveLensDefinition>();
      /// <summary>
      /// Re-entrancy guard: while true, the CheckedChanged handlers and SetFocusState return at
      /// once, so setting Checked from code does not start another actuator move.
      /// </summary>
      private bool suspendUpdates;
      private ObjectiveLensDefinition currentObjective;
      #endregion
      #region Constructors
      public ToolVideo()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         Load += ToolVideo_Load;
         VisibleChanged += ToolVideo_VisibleChanged;
         m_videoCtrl.ZoomedInPanChanged += m_videoCtrl_ZoomedInPanChanged;
         m_videoCtrl.ZoomStateChanged += m_videoCtrl_ZoomStateChanged;
         SizeChanged += ToolVideo_SizeChanged;
         // Resize hooks are attached only if a Form is already the parent when the constructor
         // runs; otherwise the crosshairs stay visible during window drags.
         var parentForm = Parent as Form;
         if (parentForm != null)
         {
            parentForm.ResizeBegin += ToolVideo_ResizeBegin;
            parentForm.ResizeEnd += ToolVideo_ResizeEnd;
         }
      }
      #endregion
      #region Properties

      /// <summary>
      /// Returns the video control.
      /// </summary>
      public VideoCtrl Video => m_videoCtrl;

      /// <summary>
      /// Determines if the focus drive buttons on the video control are visible.
      /// </summary>
      public bool EnableFocusDriveControl
      {
         // True if either panel is shown; after a layout pass only one of them is visible, so both
         // are tested.
         get => panelFocusDriveControls.Visible || panelFocusDriveControlsVert.Visible;
         set
         {
            try
            {
               // Both panels are made visible together so ToolVideo_SizeChanged takes its panel
               // branch, which then hides whichever layout leaves more unused space.
               if (value != (panelFocusDriveControls.Visible || panelFocusDriveControlsVert.Visible))
               {
                  panelFocusDriveControls.Visible = value;
                  panelFocusDriveControlsVert.Visible = value;
                  ToolVideo_SizeChanged(null, null);
               }
            }
            catch
            {
               // Ignored: Visibility not critical to user
            }
         }
      }

      /// <summary>
      /// Returns or sets the currently selected objective.
      /// </summary>
      public ObjectiveLensDefinition CurrentObjective
      {
         get => currentObjective;
         set
         {
            // The field is set at once; the registry write runs on the thread pool, and a null
            // objective or null label is stored as an empty string, which FinalizeInit treats as
            // nothing stored.
            currentObjective = value;
            if (!ConfigFile<ConfigFileVideo>.Config.HasObjectiveSelector) return;
            ThreadPool.QueueUserWorkItem(_ =>
            {
               try
               {
                  using (var key = Registry.CurrentUser.CreateSubKey(LocalRegistryKey))
                     Program.RegSet(key, "Objective", value != null ? value.Label ?? string.Empty : string.Empty);
               }
               catch (Exception err)
               {
                  // The failure is reported from the worker thread and does not undo the field
                  // assignment above.
                  Program.ShowErrorMessage(new Exception("Error storing hardware state to local registry.", err));
               }
            });
         }
      }
      #endregion
      #region Events

      /// <summary>
      /// This event is raised when the user wants to move the focus drive up or down.
      /// </summary>
      public event Action<FocusAction> FocusDrive;
      private void FocusDriveNotify(FocusAction action)
      {
         // Copying the delegate to a local means an unsubscribe between the null test and the call
         // cannot leave a null to invoke.
         var evt = FocusDrive;
         if (evt != null)
         {
            evt(action);
         }
      }
      #endregion
      #region Event Handlers

      private void ToolVideo_Load(object sender, EventArgs e)
      {
         // The layout pass runs last so it sees the camera dimensions and panel state that the
         // earlier calls established.
         m_videoCtrl.LoadPropertiesFromConfigFile();
         LoadObjectiveControlOptions();
         LoadFocusModeControlOptions();
         ToolVideo_SizeChanged(null, null);
      }

      private void ToolVideo_VisibleChanged(object sender, EventArgs e)
      {
         try
         {
            // Streaming follows visibility; errors are shown from the thread pool so this handler
            // returns without blocking.
            m_videoCtrl.IsLive = Visible;
         }
         catch (Exception ex)
         {
            ThreadPool.QueueUserWorkItem(_ => Program.ShowErrorMessage(ex, "Camera Error"));
         }
      }

      private void m_videoCtrl_ZoomedInPanChanged()
      {
         UpdateCrosshairLocation();
      }

      private void m_videoCtrl_ZoomStateChanged(Zoom obj)
      {
         UpdateCrosshairLocation();
      }

      private void ToolVideo_SizeChanged(object sender, EventArgs e)
      {
         // Camera aspect ratio used by every branch below; a 1280 by 960 sensor gives 1.333.
         var textureRatio = Convert.ToDouble(m_videoCtrl.CameraPixelWidth) / Convert.ToDouble(m_videoCtrl.CameraPixelHeight);

         int w, h;
         // No panel: fit to the full width, then fall back to the full height if too tall. For a
         // 687 by 478 control at 1.333, h = 515 exceeds 478, so h = 478, w = 637, and the image is
         // centred with Left = 25.
         if (!panelFocusDriveControls.Visible && !panelFocusDriveControlsVert.Visible)
         {
            //top bottom flat bars
            //1. expanded horizontal dimension using screen height
            w = Width;
            h = (int)(Width / textureRatio);
            if (h > Height)
            {
               //2. reduced vertical dimension if greater
               h = Height;
               w = (int)(Height * textureRatio);
               m_videoCtrl.Left = (Width - w) / 2;
               m_videoCtrl.Top = 0;
            }
            else
            {
               m_videoCtrl.Left = 0;
               m_videoCtrl.Top = (Height - h) / 2;
            }

            m_videoCtrl.Size = new Size(w, h);
         }
         else
         {
            //squeezed top/bottom oval
            w = Width;
            // Candidate one places the image above the horizontal panel, so its height is capped
            // at the control height minus that panel's height.
            h = (int)(Width / textureRatio);
            if (h > (Height - panelFocusDriveControls.Height))
            {
               h = (Height - panelFocusDriveControls.Height);
               w = (int)(h * textureRatio);
            }

            int wastedVert = Height - h; //space not used above and below the control (impr aspect)
            int wastedHoriz = Width - w; //space not used below and beside the control (top aspect)
            // Each candidate is scored by the product of unused height and unused width, not by
            // the true unused area.
            int wastedBottomOfWidescreen = wastedVert * wastedHoriz;

            //cinemascope skinny
            w = Width - panelFocusDriveControlsVert.Width;
            // Candidate two narrows the image by the width of the vertical panel placed to its
            // right.
            h = (int)(w / textureRatio);
            if (h > Height)
            {
               h = Height;
               w = (int)(Height * textureRatio);
            }
            wastedVert = Height - h;
            wastedHoriz = Width - w;
            int wastedSideOfCinemascope = wastedVert * wastedHoriz;

            // The smaller score wins and ties go to the horizontal panel. With the designer sizes
            // (panels 73 high and 68 wide) on 687 by 478 at 1.333, candidate one gives 540 by 405
            // with score 73 x 147 = 10731, and candidate two gives 619 by 464 with score 14 x 68 =
            // 952, so the vertical panel is used.
            if (wastedSideOfCinemascope < wastedBottomOfWidescreen)
            {
               //1. expanded horizontal dimension using screen height
               w = Width - panelFocusDriveControlsVert.Width;
               h = (int)(w / textureRatio);
               if (h > Height)
               {
                  //2. reduced vertical dimension if greater
                  h = Height;
                  w = (int)(Height * textureRatio);
               }

               var vertMargin2 = Math.Max(0, Convert.ToInt32((Height - h) / 2));
               var horizMargin2 = (Width - w) / 2;
               // If centring would leave less than the panel's width on the right, the image is
               // pushed left so the panel fits beside it; for w = 619, half of 68 is 34, which is
               // below 68, so the margin becomes 687 - 619 - 68 = 0.
               if (horizMargin2 < panelFocusDriveControlsVert.Width)
               {
                  horizMargin2 = Math.Max(0, Width - w - panelFocusDriveControlsVert.Width);
               }

               #region Final Settings
               m_videoCtrl.Left = horizMargin2;
               m_videoCtrl.Top = vertMargin2;

               m_videoCtrl.Width = w;
               m_videoCtrl.Height = h;

               panelFocusDriveControlsVert.Left = horizMargin2 + w;
               panelFocusDriveControlsVert.Top = (Height - panelFocusDriveControlsVert.Height) / 2;

               // Only the chosen panel remains visible, which is why the EnableFocusDriveControl
               // getter ORs the two.
               panelFocusDriveControls.Visible = false;
               panelFocusDriveControlsVert.Visible = true;
               #endregion
            }
            else
            {
               w = Width;
               h = (int)(Width / textureRatio);
               if (h > (Height - panelFocusDriveControls.Height))
               {
                  h = (Height - panelFocusDriveControls.Height);
                  w = (int)(h * textureRatio);
               }
               var horizMargin1 = Math.Max(0, (Width - w) / 2);
               var vertMargin1 = (Height - h) / 2;
               // The same rule applies vertically: if the centred gap below is shorter than the
               // bottom panel, the image moves up so the panel sits directly under it.
               if (vertMargin1 < panelFocusDriveControls.Height)
               {
                  vertMargin1 = Math.Max(0, Height - h - panelFocusDriveControls.Height);
               }

               #region Final Settings
               m_videoCtrl.Left = horizMargin1;
               m_videoCtrl.Top = vertMargin1;

               m_videoCtrl.Width = w;
               m_videoCtrl.Height = h;

               panelFocusDriveControls.Left = (Width - panelFocusDriveControls.Width) / 2;
               panelFocusDriveControls.Top = vertMargin1 + h;

               panelFocusDriveControls.Visible = true;
               panelFocusDriveControlsVert.Visible = false;
               #endregion
            }
         }

         // The crosshair is recomputed from the new image bounds on every layout pass.
         UpdateCrosshairLocation();
      }

      /// <summary>
      /// Crosshairs are hidden while the parent form is being resized and shown again when resizing
      /// ends.
      /// </summary>
      private void ToolVideo_ResizeBegin(object sender, EventArgs e)
      {
         m_pbXbarHorz.Visible = false;
         m_pbXbarVert.Visible = false;
      }

      private void ToolVideo_ResizeEnd(object sender, EventArgs e)
      {
         m_pbXbarHorz.Visible = true;
         m_pbXbarVert.Visible = true;
      }
      #endregion
      #region Button Click Handlers
      /// <summary>
      /// Each press sends a direction, and the matching MouseCaptureChanged handler sends Stop when
      /// the button loses capture on release; the designer wires the buttons of both panels to
      /// these same handlers.
      /// </summary>
      private void btnOpticsMoveUpFast_MouseDown(object sender, MouseEventArgs e)
      {
         try
         {
            FocusDriveNotify(FocusAction.UpFast);
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void btnOpticsMoveUpFast_MouseCaptureChanged(object sender, EventArgs e)
      {
         try
         {
            FocusDriveNotify(FocusAction.Stop);
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void btnOpticsMoveUp_MouseDown(object sender, MouseEventArgs e)
      {
         try
         {
            FocusDriveNotify(FocusAction.Up);
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void btnOpticsMoveUp_MouseCaptureChanged(object sender, EventArgs e)
      {
         try
         {
            FocusDriveNotify(FocusAction.Stop);
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void btnOpticsMoveDown_MouseDown(object sender, MouseEventArgs e)
      {
         try
         {
            FocusDriveNotify(FocusAction.Down);
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void btnOpticsMoveDown_MouseCaptureChanged(object sender, EventArgs e)
      {
         try
         {
            FocusDriveNotify(FocusAction.Stop);
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void btnOpticsMoveDownFast_MouseDown(object sender, MouseEventArgs e)
      {
         try
         {
            FocusDriveNotify(FocusAction.DownFast);
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void btnOpticsMoveDownFast_MouseCaptureChanged(object sender, EventArgs e)
      {
         try
         {
            FocusDriveNotify(FocusAction.Stop);
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void ObjectiveSelect_CheckedChanged(object sender, EventArgs e)
      {
         // Both panels hold a button for every objective, and the programmatic Checked changes
         // made in SetObjectiveMagnification raise this event; the guard ignores those calls.
         if (suspendUpdates)
            return;
         suspendUpdates = true;
         try
         {
            var rb = sender as RadioButton;
            // Unchecked notifications are ignored because the newly checked button raises its own
            // event.
            if (rb == null || !rb.Checked)
               return;
            ObjectiveLensDefinition obj;
            if (ObjectiveMap.TryGetValue(sender, out obj))
            {
               // Returns at once; the move runs on the thread pool and its errors are reported by
               // AsyncSetObjective's callback.
               AsyncSetObjective(obj);
            }
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
         finally
         {
            suspendUpdates = false;
         }
      }

      /// <summary>
      /// Cancel signal shared by the Stop buttons and the worker thread; AsyncSetObjective resets
      /// it before each move and sets it when the move ends.
      /// </summary>
      private ManualResetEvent objective_cxEvent = new ManualResetEvent(false);
      private void btnStop_Click(object sender, EventArgs e)
      {
         try
         {
            objective_cxEvent.Set();
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
      }

      private void FocusModeSelect_CheckedChanged(object sender, EventArgs e)
      {
         if (suspendUpdates)
            return;
         suspendUpdates = true;
         try
         {
            var rb = sender as RadioButton;
            if (rb == null || !rb.Checked)
               return;
            // Only the second button of each pair (rbFocusMode12 and rbFocusMode22, labelled
            // Probe) has a name ending in "2", so renaming those controls changes which mode is
            // chosen.
            var focusMode = rb.Name.EndsWith("2");
            SetFocusMode(focusMode, null, ex =>
            {
               if (ex != null)
               {
                  Program.ShowErrorMessage(ex, "Focus Mode Error");
               }
            });
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex);
         }
         finally
         {
            suspendUpdates = false;
         }
      }
      #endregion
      #region Methods
      /// <summary>
      /// Must be called before FinalizeInit, SetObjective or SetFocusMode, because all of them use
      /// the stored director.
      /// </summary>
      public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
      {
         this.rtDirector = rtDirector;
      }

      /// <summary>
      /// The label match is case-insensitive. The stored objective is applied without moving the
      /// stage, so CurrentObjective is known; then any configured default is moved to
      /// asynchronously, and its Z correction is measured from that restored objective.
      /// </summary>
      public void FinalizeInit()
      {
         var config = ConfigFile<ConfigFileVideo>.Config;
         if (config.HasObjectiveSelector)
         {
            var storedObjective = string.Empty;
            using (var key = Registry.CurrentUser.CreateSubKey(LocalRegistryKey))
            {
               storedObjective = Program.RegGet(key, "Objective", string.Empty);
            }
            if (!string.IsNullOrWhiteSpace(storedObjective))
            {
               var obj = config.ObjectiveSelector.InstalledObjectives.FirstOrDefault(item => string.Equals(item.Label, storedObjective, StringComparison.InvariantCultureIgnoreCase));
               if (obj != null)
               {
                  AssignObjective(obj);
               }
            }
            var defaultObj = config.ObjectiveSelector.DefaultObjectiveDefinition;
            if (defaultObj != null)
            {
               AsyncSetObjective(defaultObj);
            }
         }
      }

      /// <summary>
      /// Delegates straight to the video control.
      /// </summary>
      public Bitmap CaptureImage()
      {
         return m_videoCtrl.CaptureImage();
      }
      #endregion
      #region Helpers

      /// <summary>
      /// Updates the crosshair position to match the video location
      /// </summary>
      private void UpdateCrosshairLocation()
      {
         // The point is computed on the calling thread, before any marshalling.
         var center = GetCrosshairLocation();

         // Zoom events may arrive off the UI thread; the update is then sent with a synchronous
         // Invoke, and it is skipped entirely if no window handle exists yet.
         if (m_pbXbarHorz.InvokeRequired)
         {
            if (m_pbXbarHorz.IsHandleCreated)
            {
               m_pbXbarHorz.Invoke((Action)(() => m_pbXbarHorz.Location = new Point(center.X - (m_pbXbarHorz.Width / 2), center.Y)));
               m_pbXbarVert.Invoke((Action)(() => m_pbXbarVert.Location = new Point(center.X, center.Y - (m_pbXbarVert.Height / 2))));
            }
         }
         else
         {
            m_pbXbarVert.Location = new Point(center.X, center.Y - (m_pbXbarVert.Height / 2));
            m_pbXbarHorz.Location = new Point(center.X - (m_pbXbarHorz.Width / 2), center.Y);
         }
      }

      private Point GetCrosshairLocation()
      {
         // Adds the fraction of the displayed size to the image's offset, rounding half up; at
         // Width 619 and fraction 0.5, 309.5 + 0.5 floors to 310.
         var x = m_videoCtrl.Left + (int)Math.Floor(0.5 + (m_videoCtrl.Width * m_videoCtrl.GetFractionalCrosshairXLocation()));
         var y = m_videoCtrl.Top + (int)Math.Floor(0.5 + (m_videoCtrl.Height * m_videoCtrl.GetFractionalCrosshairYLocation()));

         return new Point(x, y);
      }

      private void LoadObjectiveControlOptions()
      {
         // The selector stays hidden unless at least one objective is added, and the finally block
         // applies the result even after an error.
         var visible = false;
         try
         {
            if (ConfigFile<ConfigFileVideo>.Config.HasObjectiveSelector)
            {
               flowObjective1.SuspendLayout();
               flowObjective2.SuspendLayout();
               // Clearing removes the designer's placeholder High and Low buttons before the
               // configured ones are added.
               flowObjective1.Controls.Clear();
               flowObjective2.Controls.Clear();

               var buttonId = 0;
               foreach (var obj in ConfigFile<ConfigFileVideo>.Config.Objectives)
               {
                  visible = true;
                  var btn1 = new RadioButton
                  {
                     Anchor = AnchorStyles.Top,
                     Text = obj.Label,
                     TextAlign = ContentAlignment.MiddleCenter,
                        
                     Appearance = Appearance.Button,
                     FlatStyle = FlatStyle.Flat,
                     FlatAppearance =
                     {
                        BorderColor = SystemColors.WindowFrame,
                        BorderSize = 1,
                        CheckedBackColor = SystemColors.ButtonHighlight,
                        MouseDownBackColor = SystemColors.HotTrack,
                        MouseOverBackColor = SystemColors.MenuHighlight,
                     },
                     UseVisualStyleBackColor = true,

                     AutoSize = false,
                     Checked = false,

                     Location = new Point(3, 3),
                     Name = string.Format("rbx[0]1", buttonId),
                     Size = new Size(43, 27),
                     TabIndex = buttonId,
                     TabStop = true
                  };
                  btn1.CheckedChanged += ObjectiveSelect_CheckedChanged;
                  var btn2 = new RadioButton
                  {
                     Anchor = AnchorStyles.Top,
                     Text = obj.Label,
                     TextAlign = ContentAlignment.MiddleCenter,
                        
                     Appearance = Appearance.Button,
                     FlatStyle = FlatStyle.Flat,
                     FlatAppearance =
                     {
                        BorderColor = SystemColors.WindowFrame,
                        BorderSize = 1,
                        CheckedBackColor = SystemColors.ButtonHighlight,
                        MouseDownBackColor = SystemColors.HotTrack,
                        MouseOverBackColor = SystemColors.MenuHighlight,
                     },
                     UseVisualStyleBackColor = true,

                     AutoSize = false,
                     Checked = false,

                     Location = new Point(3, 3),
                     Name = string.Format("rbx[0]2", buttonId),
                     Size = new Size(43, 27),
                     TabIndex = buttonId,
                     TabStop = true
                  };
                  btn2.CheckedChanged += ObjectiveSelect_CheckedChanged;

                  flowObjective1.Controls.Add(btn1);
                  flowObjective2.Controls.Add(btn2);

                  // Every objective yields two map entries, so one objective can be highlighted in
                  // both layouts.
                  ObjectiveMap.Add(btn1, obj);
                  ObjectiveMap.Add(btn2, obj);
               }

               flowObjective1.ResumeLayout(false);
               flowObjective1.PerformLayout();
               flowObjective2.ResumeLayout(false);
               flowObjective2.PerformLayout();
            }
         }
         catch (Exception err)
         {
            // A configuration error hides the selector instead of leaving it partly built.
            visible = false;
            Program.ShowErrorMessage(new Exception("Unable to read objective selector definition.", err));
         }
         finally
         {
            flowObjective1.Visible = visible;
            flowObjective2.Visible = visible;
            lblObjective1.Visible = visible;
            lblObjective2.Visible = visible;
         }
      }

      private void SetObjectiveMagnification(ObjectiveLensDefinition obj)
      {
         // Updates the shared configuration scale; the zoomed pan is recalculated only while the
         // camera is active.
         ConfigFile<ConfigFileVideo>.Config.SelectedObjective = obj;
         ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelX = obj.MicronsPerPixelX;
         ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelY = obj.MicronsPerPixelY;
         if (m_videoCtrl.CameraIsActive)
            m_videoCtrl.UpdateZoomedInPan();

         // Restores the previous flag value instead of clearing it, so an outer guarded caller
         // keeps its protection.
         var prevSuspendUpdates = suspendUpdates;
         try
         {
            suspendUpdates = true;
            foreach (var kvp in ObjectiveMap)
            {
               // Highlights and checks every button whose objective equals the one selected, and
               // clears the others.
               SetButtonState(kvp.Key as RadioButton, obj.Equals(kvp.Value));
            }
         }
         finally
         {
            suspendUpdates = prevSuspendUpdates;
         }
      }

      private void LoadFocusModeControlOptions()
      {
         var visible = false;
         try
         {
            var defaultStates = ConfigFile<ConfigFileNanoIR>.Config.DefaultActuatorStates;
            // The mode selector is shown only if any default actuator state has a focus mode, and
            // a null list hides it; there is no catch, so errors reach the Load handler after the
            // finally block has set visibility.
            visible = (defaultStates != null && defaultStates.Where(item => item.HasFocusMode).Any());
            if (visible)
            {
               // False selects the Normal buttons in both panels.
               SetFocusState(false);
            }
         }
         finally
         {
            flowFocusMode1.Visible = visible;
            flowFocusMode2.Visible = visible;
            lblFocusMode1.Visible = visible;
            lblFocusMode2.Visible = visible;
         }
      }

      private void SetFocusState(bool focusState)
      {
         // A call made while the guard is set is dropped, not queued.
         if (suspendUpdates)
            return;
         suspendUpdates = true;
         try
         {
            SetButtonState(rbFocusMode11, !focusState);
            SetButtonState(rbFocusMode12, focusState);
            SetButtonState(rbFocusMode21, !focusState);
            SetButtonState(rbFocusMode22, focusState);
         }
         finally
         {
            suspendUpdates = false;
         }
      }

      /// <summary>
      /// The checked style (border 3, MenuHighlight) matches the designer's initially checked
      /// buttons.
      /// </summary>
      private void SetButtonState(ButtonBase btn, bool isChecked)
      {
         {
            if (isChecked)
            {
               btn.FlatAppearance.BorderColor = SystemColors.MenuHighlight;
               btn.FlatAppearance.BorderSize = 3;
               btn.FlatAppearance.MouseDownBackColor = SystemColors.ButtonHighlight;
               btn.FlatAppearance.MouseOverBackColor = SystemColors.ButtonHighlight;
            }
            else
            {
               btn.FlatAppearance.BorderColor = SystemColors.WindowFrame;
               btn.FlatAppearance.BorderSize = 1;
               btn.FlatAppearance.MouseDownBackColor = SystemColors.MenuHighlight;
               btn.FlatAppearance.MouseOverBackColor = SystemColors.GradientInactiveCaption;
            }
         }
         // Setting Checked raises CheckedChanged, so callers set suspendUpdates first; other
         // button types only get the styling.
         if (btn is RadioButton)
            (btn as RadioButton).Checked = isChecked;
         else if (btn is CheckBox)
            (btn as CheckBox).Checked = isChecked;
      }

      /// <summary>
      /// Unlike SetObjective, this passes the position to AssignPosition instead of MoveTo and
      /// makes no Z correction. Magnification is queued to the UI thread and CurrentObjective is
      /// set immediately, which also stores the label.
      /// </summary>
      private void AssignObjective(ObjectiveLensDefinition obj)
      {
         var objectiveActuator = ConfigFile<ConfigFileVideo>.Config.ObjectiveSelectActuatorDef;
         // Candidates come from both actuator groups, and Distinct removes any actuator listed in
         // both.
         var actuators = rtDirector.Actuators.GetActuators().Concat(rtDirector.AFM.GetActuators()).Distinct();
         var actuator = rtDirector.GetActuatorIfAssigned(objectiveActuator, actuators);
         if (actuator == null)
            throw new Exception("No objective actuator could be found.");
         if (actuator is IAssignableActuator)
            (actuator as IAssignableActuator).AssignPosition(obj.ActuatorPosition);

         BeginInvoke(new Action(() =>
         {
            try
            {
               SetObjectiveMagnification(obj);
            }
            catch (Exception ex)
            {
               Program.ShowErrorMessage(ex, "Error Setting Magnification");
            }
         }));
         CurrentObjective = obj;
      }

      private void AsyncSetObjective(ObjectiveLensDefinition obj)
      {
         // Reset first so that a set left by an earlier Stop or completed move does not cancel
         // this one at once.
         objective_cxEvent.Reset();
         btnStop1.Visible = true;
         btnStop2.Visible = true;
         try
         {
            // The callback runs on the worker thread once SetObjective has finished, whether it
            // failed or not.
            SetObjective(obj, objective_cxEvent, err =>
            {
               try
               {
                  Exception innerEx = null;
                  // The synchronous Invoke hides the Stop buttons before any error is reported; an
                  // exception raised inside it is captured and rethrown outside so it can be
                  // combined with err.
                  Invoke(new Action(() =>
                  {
                     try
                     {
                        objective_cxEvent.Set();
                        btnStop1.Visible = false;
                        btnStop2.Visible = false;
                     }
                     catch (Exception ex2)
                     {
                        innerEx = ex2;
                     }
                  }));
                  if (innerEx != null)
                  {
                     throw innerEx;
                  }
               }
               catch (Exception ex)
               {
                  // A UI failure is merged with any move failure into one AggregateException.
                  err = err == null ? ex : new AggregateException(err, ex);
               }
               finally
               {
                  if (err != null)
                  {
                     Program.ShowErrorMessage(err);
                  }
               }
            });
         }
         catch (Exception ex)
         {
            // If queuing itself fails, the UI is restored before the exception propagates.
            objective_cxEvent.Set();
            btnStop1.Visible = false;
            btnStop2.Visible = false;
            throw ex;
         }
      }

      /// <summary>
      /// With a null callback the whole move runs synchronously on the calling thread; otherwise
      /// the method queues itself with a null callback and passes any exception, or null, to the
      /// callback.
      /// </summary>
      public void SetObjective(ObjectiveLensDefinition obj, WaitHandle cxEvent, Action<Exception> callback)
      {
         try
         {
            if (callback == null)
            {
               // Without a wait handle, a new unset event is used, so every wait below runs until
               // motion ends or times out.
               cxEvent = cxEvent ?? new ManualResetEvent(false);
               var objectiveActuator = ConfigFile<ConfigFileVideo>.Config.ObjectiveSelectActuatorDef;
               var actuators = rtDirector.Actuators.GetActuators().Concat(rtDirector.AFM.GetActuators()).Distinct();
               var actuator = rtDirector.GetActuatorIfAssigned(objectiveActuator, actuators);
               if (actuator == null)
                  throw new Exception("No objective actuator could be found.");

               // Offsets are compared in micro units. From 10 to 25 gives +15, so Z moves before
               // the objective switches; from 10 to 5 gives -10, so Z moves afterwards; with no
               // current objective the delta is 0 and Z does not move.
               var deltaPosition = 0.0;
               Lorvovia.Stage.StageAxis Zaxis = null;
               if (CurrentObjective != null)
               {
                  var currentFocusOffset = CurrentObjective.FocusOffset.ConvertValue(Lorvovia.Metric.Prefix.Micro);
                  deltaPosition = obj.FocusOffset.ConvertValue(Lorvovia.Metric.Prefix.Micro) - currentFocusOffset;
                  Zaxis = rtDirector.AFM.Stage.AxisZ;
               }
               if (deltaPosition > 0 && Zaxis != null)
               {
                  Zaxis.SetVelocity(Zaxis.SpeedMax);
                  Zaxis.MoveRelative(deltaPosition);
                  // Polls every 50 ms until the axis stops or the cancel event is set.
                  do
                  {
                  } while (Zaxis.IsMoving() && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)));
                  // WaitOne(0) tests the event without blocking; on cancel Z is stopped and the
                  // objective is left unchanged.
                  if (cxEvent.WaitOne(0))
                  {
                     Zaxis.Stop();
                     return;
                  }
               }
               actuator.MoveTo(obj.ActuatorPosition);
               // The magnification update is queued as soon as the move is commanded, before
               // WaitStopped returns.
               BeginInvoke(new Action(() =>
               {
                  try
                  {
                     SetObjectiveMagnification(obj);
                  }
                  catch (Exception ex)
                  {
                     Program.ShowErrorMessage(ex, "Error Setting Magnification");
                  }
               }));
               // Waits up to 3 seconds or until cancelled.
               actuator.WaitStopped(TimeSpan.FromSeconds(3), cxEvent);
               if (cxEvent.WaitOne(0))
               {
                  actuator.Stop();
                  return;
               }
               // CurrentObjective, and so the stored label, changes only after the actuator wait
               // finishes without cancellation.
               CurrentObjective = obj;

               if (deltaPosition < 0 && Zaxis != null)
               {
                  Zaxis.SetVelocity(Zaxis.SpeedMax);
                  Zaxis.MoveRelative(deltaPosition);
                  do
                  {
                  } while (Zaxis.IsMoving() && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)));
                  if (cxEvent.WaitOne(0))
                  {
                     Zaxis.Stop();
                     return;
                  }
               }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
               Exception error = null;
               try
               {
                  SetObjective(obj, cxEvent, null);
               }
               catch (Exception ex)
               {
                  error = ex;
               }
               finally
               {
                  callback(error);
               }
            }))
               throw new Exception("Insufficient system resources.");
         }
         catch (Exception ex)
         {
            // Any failure clears CurrentObjective, storing an empty label, and wraps the error
            // with the objective name; on the async path the callback therefore receives an error
            // already wrapped by the inner call.
            CurrentObjective = null;
            throw new Exception($"Encountered an error setting the microscope objective to '{(obj?.ToString() ?? "<none>")}'.", ex);
         }
      }

      /// <summary>
      /// The synchronous path queues the button update only if a handle exists, then picks the
      /// actuator set: focus mode, or else laser-on or laser-off according to the current laser
      /// state.
      /// </summary>
      public void SetFocusMode(bool focusMode, WaitHandle cxEvent, Action<Exception> callback)
      {
         if (callback == null)
         {
            if(IsHandleCreated)  BeginInvoke(new Action(() => SetFocusState(focusMode)));
            if (focusMode)
               rtDirector.Actuators.MoveFocusModeActuators(rtDirector.AcquisitionMode);
            else if (rtDirector.NanoIR.IRLaserOn)
               rtDirector.Actuators.MoveLaserOnActuators(rtDirector.AcquisitionMode);
            else
               rtDirector.Actuators.MoveLaserOffActuators(rtDirector.AcquisitionMode);
         }
         else if (!ThreadPool.QueueUserWorkItem(_ => 
         {
            Exception error = null;
            try
            {
               SetFocusMode(focusMode, cxEvent, null);
            }
            catch (Exception ex)
            {
               error = ex;
            }
            finally
            {
               callback(error);
            }
         }))
            throw new Exception("Insufficient system resources.");
      }

      /// <summary>
      /// Only resets the buttons to Normal; no actuators are moved.
      /// </summary>
      public void ResetFocusMode()
      {
         if (IsHandleCreated)
         {
            BeginInvoke(new Action(() => SetFocusState(false)));
         }
      }

      #endregion
      #region Persistence

      /// <summary>
      /// The key is specific to the configured system name; CreateSubKey opens it or creates it for
      /// both the read and the write.
      /// </summary>
      private string LocalRegistryKey
      {
         get => $"{Program.RegKeyString}\\{nameof(ToolVideo)}\\{ConfigFile<ConfigFileHardware>.Config.System}";
      }
      #endregion
      #region Disposable Support
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Releases designer components only when called from Dispose, not from a finalizer.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
      #endregion
      #region New Designer Generated Code
      #pragma warning disable
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// One-pixel crosshair lines, 200 long in the designer, repositioned by
      /// UpdateCrosshairLocation.
      /// </summary>
      private System.Windows.Forms.PictureBox m_pbXbarHorz;
      private System.Windows.Forms.PictureBox m_pbXbarVert;
      private AnalysisStudio.Video.VideoCtrl m_videoCtrl;
      private System.Windows.Forms.TableLayoutPanel panelFocusDriveControls;
      private System.Windows.Forms.Button btnOpticsMoveUp;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Button btnOpticsMoveDown;
      private System.Windows.Forms.Button btnOpticsMoveUpFast;
      private System.Windows.Forms.Button btnOpticsMoveDownFast;
      private System.Windows.Forms.TableLayoutPanel panelFocusDriveControlsVert;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Button btnOpticsMoveDown2;
      private System.Windows.Forms.Button btnOpticsMoveUp2;
      private System.Windows.Forms.Button btnOpticsMoveUpFast2;
      private System.Windows.Forms.Button btnOpticsMoveDownFast2;
      private System.Windows.Forms.Label lblObjective2;
      private System.Windows.Forms.Label lblObjective1;
      private System.Windows.Forms.FlowLayoutPanel flowObjective1;
      /// <summary>
      /// Placeholders that stay only when no objective selector is configured, and then their flow
      /// panel is hidden.
      /// </summary>
      private System.Windows.Forms.RadioButton rbObj11;
      private System.Windows.Forms.RadioButton rbObj12;
      private System.Windows.Forms.FlowLayoutPanel flowObjective2;
      private System.Windows.Forms.RadioButton rbObj21;
      private System.Windows.Forms.RadioButton rbObj22;
      private System.Windows.Forms.Button btnStop1;
      private System.Windows.Forms.Button btnStop2;
      private System.Windows.Forms.Label lblFocusMode1;
      private System.Windows.Forms.Label lblFocusMode2;
      private System.Windows.Forms.FlowLayoutPanel flowFocusMode1;
      /// <summary>
      /// The 11 and 21 buttons select Normal and the 12 and 22 buttons select Probe, matched by
      /// FocusModeSelect_CheckedChanged through the final character of the name.
      /// </summary>
      private System.Windows.Forms.RadioButton rbFocusMode11;
      private System.Windows.Forms.RadioButton rbFocusMode12;
      private System.Windows.Forms.FlowLayoutPanel flowFocusMode2;
      private System.Windows.Forms.RadioButton rbFocusMode21;
      private System.Windows.Forms.RadioButton rbFocusMode22;

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolVideo));
         this.m_pbXbarHorz = new System.Windows.Forms.PictureBox();
         this.m_pbXbarVert = new System.Windows.Forms.PictureBox();
         this.panelFocusDriveControls = new System.Windows.Forms.TableLayoutPanel();
         this.btnOpticsMoveUp = new System.Windows.Forms.Button();
         this.label1 = new System.Windows.Forms.Label();
         this.btnOpticsMoveDown = new System.Windows.Forms.Button();
         this.btnOpticsMoveUpFast = new System.Windows.Forms.Button();
         this.btnOpticsMoveDownFast = new System.Windows.Forms.Button();
         this.lblObjective1 = new System.Windows.Forms.Label();
         this.flowObjective1 = new System.Windows.Forms.FlowLayoutPanel();
         this.rbObj11 = new System.Windows.Forms.RadioButton();
         this.rbObj12 = new System.Windows.Forms.RadioButton();
         this.btnStop1 = new System.Windows.Forms.Button();
         this.lblFocusMode1 = new System.Windows.Forms.Label();
         this.flowFocusMode1 = new System.Windows.Forms.FlowLayoutPanel();
         this.rbFocusMode11 = new System.Windows.Forms.RadioButton();
         this.rbFocusMode12 = new System.Windows.Forms.RadioButton();
         this.panelFocusDriveControlsVert = new System.Windows.Forms.TableLayoutPanel();
         this.label2 = new System.Windows.Forms.Label();
         this.btnOpticsMoveDown2 = new System.Windows.Forms.Button();
         this.btnOpticsMoveUp2 = new System.Windows.Forms.Button();
         this.btnOpticsMoveUpFast2 = new System.Windows.Forms.Button();
         this.btnOpticsMoveDownFast2 = new System.Windows.Forms.Button();
         this.lblObjective2 = new System.Windows.Forms.Label();
         this.flowObjective2 = new System.Windows.Forms.FlowLayoutPanel();
         this.rbObj21 = new System.Windows.Forms.RadioButton();
         this.rbObj22 = new System.Windows.Forms.RadioButton();
         this.btnStop2 = new System.Windows.Forms.Button();
         this.lblFocusMode2 = new System.Windows.Forms.Label();
         this.flowFocusMode2 = new System.Windows.Forms.FlowLayoutPanel();
         this.rbFocusMode21 = new System.Windows.Forms.RadioButton();
         this.rbFocusMode22 = new System.Windows.Forms.RadioButton();
         this.m_videoCtrl = new AnalysisStudio.Video.VideoCtrl();
         ((System.ComponentModel.ISupportInitialize)(this.m_pbXbarHorz)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_pbXbarVert)).BeginInit();
         this.panelFocusDriveControls.SuspendLayout();
         this.flowObjective1.SuspendLayout();
         this.flowFocusMode1.SuspendLayout();
         this.panelFocusDriveControlsVert.SuspendLayout();
         this.flowObjective2.SuspendLayout();
         this.flowFocusMode2.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_pbXbarHorz
         // 
         this.m_pbXbarHorz.Location = new System.Drawing.Point(240, 227);
         this.m_pbXbarHorz.Name = "m_pbXbarHorz";
         this.m_pbXbarHorz.Size = new System.Drawing.Size(200, 1);
         this.m_pbXbarHorz.TabIndex = 56;
         this.m_pbXbarHorz.TabStop = false;
         // 
         // m_pbXbarVert
         // 
         this.m_pbXbarVert.Location = new System.Drawing.Point(340, 126);
         this.m_pbXbarVert.Name = "m_pbXbarVert";
         this.m_pbXbarVert.Size = new System.Drawing.Size(1, 200);
         this.m_pbXbarVert.TabIndex = 55;
         this.m_pbXbarVert.TabStop = false;
         // 
         // panelFocusDriveControls
         // 
         this.panelFocusDriveControls.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
         this.panelFocusDriveControls.AutoSize = true;
         this.panelFocusDriveControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.panelFocusDriveControls.ColumnCount = 5;
         this.panelFocusDriveControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.panelFocusDriveControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
         this.panelFocusDriveControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.panelFocusDriveControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.panelFocusDriveControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.panelFocusDriveControls.Controls.Add(this.btnOpticsMoveUp, 0, 1);
         this.panelFocusDriveControls.Controls.Add(this.label1, 0, 0);
         this.panelFocusDriveControls.Controls.Add(this.btnOpticsMoveDown, 0, 2);
         this.panelFocusDriveControls.Controls.Add(this.btnOpticsMoveUpFast, 1, 1);
         this.panelFocusDriveControls.Controls.Add(this.btnOpticsMoveDownFast, 1, 2);
         this.panelFocusDriveControls.Controls.Add(this.lblObjective1, 2, 0);
         this.panelFocusDriveControls.Controls.Add(this.flowObjective1, 2, 1);
         this.panelFocusDriveControls.Controls.Add(this.btnStop1, 3, 1);
         this.panelFocusDriveControls.Controls.Add(this.lblFocusMode1, 4, 0);
         this.panelFocusDriveControls.Controls.Add(this.flowFocusMode1, 4, 1);
         this.panelFocusDriveControls.Location = new System.Drawing.Point(250, 405);
         this.panelFocusDriveControls.Name = "panelFocusDriveControls";
         this.panelFocusDriveControls.RowCount = 3;
         this.panelFocusDriveControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.panelFocusDriveControls.Size = new System.Drawing.Size(379, 73);
         this.panelFocusDriveControls.TabIndex = 1;
         this.panelFocusDriveControls.Visible = false;
         // 
         // btnOpticsMoveUp
         // 
         this.btnOpticsMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnOpticsMoveUp.FlatAppearance.BorderSize = 0;
         this.btnOpticsMoveUp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
         this.btnOpticsMoveUp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.btnOpticsMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveUp.Image")));
         this.btnOpticsMoveUp.Location = new System.Drawing.Point(3, 16);
         this.btnOpticsMoveUp.Name = "btnOpticsMoveUp";
         this.btnOpticsMoveUp.Size = new System.Drawing.Size(24, 24);
         this.btnOpticsMoveUp.TabIndex = 1;
         this.btnOpticsMoveUp.UseVisualStyleBackColor = true;
         this.btnOpticsMoveUp.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveUp_MouseCaptureChanged);
         this.btnOpticsMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveUp_MouseDown);
         // 
         // label1
         // 
         this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.label1.AutoSize = true;
         this.panelFocusDriveControls.SetColumnSpan(this.label1, 2);
         this.label1.Location = new System.Drawing.Point(12, 0);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(36, 13);
         this.label1.TabIndex = 0;
         this.label1.Text = "Focus";
         // 
         // btnOpticsMoveDown
         // 
         this.btnOpticsMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.btnOpticsMoveDown.FlatAppearance.BorderSize = 0;
         this.btnOpticsMoveDown.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
         this.btnOpticsMoveDown.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.btnOpticsMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveDown.Image")));
         this.btnOpticsMoveDown.Location = new System.Drawing.Point(3, 46);
         this.btnOpticsMoveDown.Name = "btnOpticsMoveDown";
         this.btnOpticsMoveDown.Size = new System.Drawing.Size(24, 24);
         this.btnOpticsMoveDown.TabIndex = 3;
         this.btnOpticsMoveDown.UseVisualStyleBackColor = true;
         this.btnOpticsMoveDown.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveDown_MouseCaptureChanged);
         this.btnOpticsMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveDown_MouseDown);
         // 
         // btnOpticsMoveUpFast
         // 
         this.btnOpticsMoveUpFast.FlatAppearance.BorderSize = 0;
         this.btnOpticsMoveUpFast.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
         this.btnOpticsMoveUpFast.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.btnOpticsMoveUpFast.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveUpFast.Image")));
         this.btnOpticsMoveUpFast.Location = new System.Drawing.Point(33, 16);
         this.btnOpticsMoveUpFast.Name = "btnOpticsMoveUpFast";
         this.btnOpticsMoveUpFast.Size = new System.Drawing.Size(24, 24);
         this.btnOpticsMoveUpFast.TabIndex = 2;
         this.btnOpticsMoveUpFast.UseVisualStyleBackColor = true;
         this.btnOpticsMoveUpFast.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveUpFast_MouseCaptureChanged);
         this.btnOpticsMoveUpFast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveUpFast_MouseDown);
         // 
         // btnOpticsMoveDownFast
         // 
         this.btnOpticsMoveDownFast.FlatAppearance.BorderSize = 0;
         this.btnOpticsMoveDownFast.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
         this.btnOpticsMoveDownFast.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.btnOpticsMoveDownFast.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveDownFast.Image")));
         this.btnOpticsMoveDownFast.Location = new System.Drawing.Point(33, 46);
         this.btnOpticsMoveDownFast.Name = "btnOpticsMoveDownFast";
         this.btnOpticsMoveDownFast.Size = new System.Drawing.Size(24, 24);
         this.btnOpticsMoveDownFast.TabIndex = 4;
         this.btnOpticsMoveDownFast.UseVisualStyleBackColor = true;
         this.btnOpticsMoveDownFast.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveDownFast_MouseCaptureChanged);
         this.btnOpticsMoveDownFast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveDownFast_MouseDown);
         // 
         // lblObjective1
         // 
         this.lblObjective1.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.lblObjective1.AutoSize = true;
         this.lblObjective1.Location = new System.Drawing.Point(95, 0);
         this.lblObjective1.Name = "lblObjective1";
         this.lblObjective1.Size = new System.Drawing.Size(52, 13);
         this.lblObjective1.TabIndex = 5;
         this.lblObjective1.Text = "Objective";
         // 
         // flowObjective1
         // 
         this.flowObjective1.AutoSize = true;
         this.flowObjective1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.flowObjective1.Controls.Add(this.rbObj11);
         this.flowObjective1.Controls.Add(this.rbObj12);
         this.flowObjective1.Location = new System.Drawing.Point(72, 16);
         this.flowObjective1.Margin = new System.Windows.Forms.Padding(12, 3, 12, 3);
         this.flowObjective1.Name = "flowObjective1";
         this.panelFocusDriveControls.SetRowSpan(this.flowObjective1, 2);
         this.flowObjective1.Size = new System.Drawing.Size(98, 33);
         this.flowObjective1.TabIndex = 6;
         this.flowObjective1.WrapContents = false;
         // 
         // rbObj11
         // 
         this.rbObj11.Appearance = System.Windows.Forms.Appearance.Button;
         this.rbObj11.Checked = true;
         this.rbObj11.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuHighlight;
         this.rbObj11.FlatAppearance.BorderSize = 3;
         this.rbObj11.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonHighlight;
         this.rbObj11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rbObj11.Location = new System.Drawing.Point(3, 3);
         this.rbObj11.Name = "rbObj11";
         this.rbObj11.Size = new System.Drawing.Size(43, 27);
         this.rbObj11.TabIndex = 0;
         this.rbObj11.TabStop = true;
         this.rbObj11.Text = "High";
         this.rbObj11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.rbObj11.UseVisualStyleBackColor = true;
         // 
         // rbObj12
         // 
         this.rbObj12.Appearance = System.Windows.Forms.Appearance.Button;
         this.rbObj12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rbObj12.Location = new System.Drawing.Point(52, 3);
         this.rbObj12.Name = "rbObj12";
         this.rbObj12.Size = new System.Drawing.Size(43, 27);
         this.rbObj12.TabIndex = 1;
         this.rbObj12.Text = "Low";
         this.rbObj12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.rbObj12.UseVisualStyleBackColor = true;
         // 
         // btnStop1
         // 
         this.btnStop1.BackColor = System.Drawing.Color.LightSalmon;
         this.btnStop1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
         this.btnStop1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnStop1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnStop1.Location = new System.Drawing.Point(185, 19);
         this.btnStop1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
         this.btnStop1.Name = "btnStop1";
         this.panelFocusDriveControls.SetRowSpan(this.btnStop1, 2);
         this.btnStop1.Size = new System.Drawing.Size(43, 27);
         this.btnStop1.TabIndex = 7;
         this.btnStop1.Text = "Stop";
         this.btnStop1.UseVisualStyleBackColor = false;
         this.btnStop1.Visible = false;
         this.btnStop1.Click += new System.EventHandler(this.btnStop_Click);
         // 
         // lblFocusMode1
         // 
         this.lblFocusMode1.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.lblFocusMode1.AutoSize = true;
         this.lblFocusMode1.Location = new System.Drawing.Point(288, 0);
         this.lblFocusMode1.Name = "lblFocusMode1";
         this.lblFocusMode1.Size = new System.Drawing.Size(34, 13);
         this.lblFocusMode1.TabIndex = 5;
         this.lblFocusMode1.Text = "Mode";
         // 
         // flowFocusMode1
         // 
         this.flowFocusMode1.AutoSize = true;
         this.flowFocusMode1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.flowFocusMode1.Controls.Add(this.rbFocusMode11);
         this.flowFocusMode1.Controls.Add(this.rbFocusMode12);
         this.flowFocusMode1.Location = new System.Drawing.Point(243, 16);
         this.flowFocusMode1.Margin = new System.Windows.Forms.Padding(12, 3, 12, 3);
         this.flowFocusMode1.Name = "flowFocusMode1";
         this.panelFocusDriveControls.SetRowSpan(this.flowFocusMode1, 2);
         this.flowFocusMode1.Size = new System.Drawing.Size(124, 33);
         this.flowFocusMode1.TabIndex = 6;
         this.flowFocusMode1.WrapContents = false;
         // 
         // rbFocusMode11
         // 
         this.rbFocusMode11.Appearance = System.Windows.Forms.Appearance.Button;
         this.rbFocusMode11.Checked = true;
         this.rbFocusMode11.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuHighlight;
         this.rbFocusMode11.FlatAppearance.BorderSize = 3;
         this.rbFocusMode11.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonHighlight;
         this.rbFocusMode11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rbFocusMode11.Location = new System.Drawing.Point(3, 3);
         this.rbFocusMode11.Name = "rbFocusMode11";
         this.rbFocusMode11.Size = new System.Drawing.Size(56, 27);
         this.rbFocusMode11.TabIndex = 0;
         this.rbFocusMode11.TabStop = true;
         this.rbFocusMode11.Text = "Normal";
         this.rbFocusMode11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.rbFocusMode11.UseVisualStyleBackColor = true;
         this.rbFocusMode11.CheckedChanged += new System.EventHandler(this.FocusModeSelect_CheckedChanged);
         // 
         // rbFocusMode12
         // 
         this.rbFocusMode12.Appearance = System.Windows.Forms.Appearance.Button;
         this.rbFocusMode12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rbFocusMode12.Location = new System.Drawing.Point(65, 3);
         this.rbFocusMode12.Name = "rbFocusMode12";
         this.rbFocusMode12.Size = new System.Drawing.Size(56, 27);
         this.rbFocusMode12.TabIndex = 1;
         this.rbFocusMode12.Text = "Probe";
         this.rbFocusMode12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.rbFocusMode12.UseVisualStyleBackColor = true;
         this.rbFocusMode12.CheckedChanged += new System.EventHandler(this.FocusModeSelect_CheckedChanged);
         // 
         // panelFocusDriveControlsVert
         // 
         this.panelFocusDriveControlsVert.AutoSize = true;
         this.panelFocusDriveControlsVert.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.panelFocusDriveControlsVert.ColumnCount = 1;
         this.panelFocusDriveControlsVert.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.panelFocusDriveControlsVert.Controls.Add(this.label2, 0, 0);
         this.panelFocusDriveControlsVert.Controls.Add(this.btnOpticsMoveDown2, 0, 3);
         this.panelFocusDriveControlsVert.Controls.Add(this.btnOpticsMoveUp2, 0, 2);
         this.panelFocusDriveControlsVert.Controls.Add(this.btnOpticsMoveUpFast2, 0, 1);
         this.panelFocusDriveControlsVert.Controls.Add(this.btnOpticsMoveDownFast2, 0, 4);
         this.panelFocusDriveControlsVert.Controls.Add(this.lblObjective2, 0, 5);
         this.panelFocusDriveControlsVert.Controls.Add(this.flowObjective2, 0, 6);
         this.panelFocusDriveControlsVert.Controls.Add(this.btnStop2, 0, 7);
         this.panelFocusDriveControlsVert.Controls.Add(this.lblFocusMode2, 0, 8);
         this.panelFocusDriveControlsVert.Controls.Add(this.flowFocusMode2, 0, 9);
         this.panelFocusDriveControlsVert.Location = new System.Drawing.Point(570, 100);
         this.panelFocusDriveControlsVert.Name = "panelFocusDriveControlsVert";
         this.panelFocusDriveControlsVert.RowCount = 10;
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.panelFocusDriveControlsVert.Size = new System.Drawing.Size(68, 363);
         this.panelFocusDriveControlsVert.TabIndex = 2;
         this.panelFocusDriveControlsVert.Visible = false;
         // 
         // label2
         // 
         this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(16, 0);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(36, 13);
         this.label2.TabIndex = 0;
         this.label2.Text = "Focus";
         // 
         // btnOpticsMoveDown2
         // 
         this.btnOpticsMoveDown2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnOpticsMoveDown2.FlatAppearance.BorderSize = 0;
         this.btnOpticsMoveDown2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
         this.btnOpticsMoveDown2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.btnOpticsMoveDown2.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveDown2.Image")));
         this.btnOpticsMoveDown2.Location = new System.Drawing.Point(22, 76);
         this.btnOpticsMoveDown2.Name = "btnOpticsMoveDown2";
         this.btnOpticsMoveDown2.Size = new System.Drawing.Size(24, 24);
         this.btnOpticsMoveDown2.TabIndex = 3;
         this.btnOpticsMoveDown2.UseVisualStyleBackColor = true;
         this.btnOpticsMoveDown2.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveDown_MouseCaptureChanged);
         this.btnOpticsMoveDown2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveDown_MouseDown);
         // 
         // btnOpticsMoveUp2
         // 
         this.btnOpticsMoveUp2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnOpticsMoveUp2.FlatAppearance.BorderSize = 0;
         this.btnOpticsMoveUp2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
         this.btnOpticsMoveUp2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.btnOpticsMoveUp2.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveUp2.Image")));
         this.btnOpticsMoveUp2.Location = new System.Drawing.Point(22, 46);
         this.btnOpticsMoveUp2.Name = "btnOpticsMoveUp2";
         this.btnOpticsMoveUp2.Size = new System.Drawing.Size(24, 24);
         this.btnOpticsMoveUp2.TabIndex = 2;
         this.btnOpticsMoveUp2.UseVisualStyleBackColor = true;
         this.btnOpticsMoveUp2.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveUp_MouseCaptureChanged);
         this.btnOpticsMoveUp2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveUp_MouseDown);
         // 
         // btnOpticsMoveUpFast2
         // 
         this.btnOpticsMoveUpFast2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnOpticsMoveUpFast2.FlatAppearance.BorderSize = 0;
         this.btnOpticsMoveUpFast2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
         this.btnOpticsMoveUpFast2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.btnOpticsMoveUpFast2.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveUpFast2.Image")));
         this.btnOpticsMoveUpFast2.Location = new System.Drawing.Point(22, 16);
         this.btnOpticsMoveUpFast2.Name = "btnOpticsMoveUpFast2";
         this.btnOpticsMoveUpFast2.Size = new System.Drawing.Size(24, 24);
         this.btnOpticsMoveUpFast2.TabIndex = 1;
         this.btnOpticsMoveUpFast2.UseVisualStyleBackColor = true;
         this.btnOpticsMoveUpFast2.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveUpFast_MouseCaptureChanged);
         this.btnOpticsMoveUpFast2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveUpFast_MouseDown);
         // 
         // btnOpticsMoveDownFast2
         // 
         this.btnOpticsMoveDownFast2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnOpticsMoveDownFast2.FlatAppearance.BorderSize = 0;
         this.btnOpticsMoveDownFast2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
         this.btnOpticsMoveDownFast2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
         this.btnOpticsMoveDownFast2.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveDownFast2.Image")));
         this.btnOpticsMoveDownFast2.Location = new System.Drawing.Point(22, 106);
         this.btnOpticsMoveDownFast2.Name = "btnOpticsMoveDownFast2";
         this.btnOpticsMoveDownFast2.Size = new System.Drawing.Size(24, 24);
         this.btnOpticsMoveDownFast2.TabIndex = 4;
         this.btnOpticsMoveDownFast2.UseVisualStyleBackColor = true;
         this.btnOpticsMoveDownFast2.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveDownFast_MouseCaptureChanged);
         this.btnOpticsMoveDownFast2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveDownFast_MouseDown);
         // 
         // lblObjective2
         // 
         this.lblObjective2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.lblObjective2.AutoSize = true;
         this.lblObjective2.Location = new System.Drawing.Point(21, 145);
         this.lblObjective2.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
         this.lblObjective2.Name = "lblObjective2";
         this.lblObjective2.Size = new System.Drawing.Size(26, 13);
         this.lblObjective2.TabIndex = 5;
         this.lblObjective2.Text = "Obj.";
         // 
         // flowObjective2
         // 
         this.flowObjective2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.flowObjective2.AutoSize = true;
         this.flowObjective2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.flowObjective2.Controls.Add(this.rbObj21);
         this.flowObjective2.Controls.Add(this.rbObj22);
         this.flowObjective2.Location = new System.Drawing.Point(9, 161);
         this.flowObjective2.Name = "flowObjective2";
         this.flowObjective2.Size = new System.Drawing.Size(49, 66);
         this.flowObjective2.TabIndex = 6;
         // 
         // rbObj21
         // 
         this.rbObj21.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.rbObj21.Appearance = System.Windows.Forms.Appearance.Button;
         this.rbObj21.Checked = true;
         this.rbObj21.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuHighlight;
         this.rbObj21.FlatAppearance.BorderSize = 3;
         this.rbObj21.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonHighlight;
         this.rbObj21.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.HotTrack;
         this.rbObj21.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.MenuHighlight;
         this.rbObj21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rbObj21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.rbObj21.Location = new System.Drawing.Point(3, 3);
         this.rbObj21.Name = "rbObj21";
         this.rbObj21.Size = new System.Drawing.Size(43, 27);
         this.rbObj21.TabIndex = 0;
         this.rbObj21.TabStop = true;
         this.rbObj21.Text = "High";
         this.rbObj21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.rbObj21.UseVisualStyleBackColor = true;
         // 
         // rbObj22
         // 
         this.rbObj22.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.rbObj22.Appearance = System.Windows.Forms.Appearance.Button;
         this.rbObj22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rbObj22.Location = new System.Drawing.Point(3, 36);
         this.rbObj22.Name = "rbObj22";
         this.rbObj22.Size = new System.Drawing.Size(43, 27);
         this.rbObj22.TabIndex = 1;
         this.rbObj22.Text = "Low";
         this.rbObj22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.rbObj22.UseVisualStyleBackColor = false;
         // 
         // btnStop2
         // 
         this.btnStop2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.btnStop2.BackColor = System.Drawing.Color.LightSalmon;
         this.btnStop2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
         this.btnStop2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnStop2.Location = new System.Drawing.Point(12, 236);
         this.btnStop2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
         this.btnStop2.Name = "btnStop2";
         this.btnStop2.Size = new System.Drawing.Size(43, 27);
         this.btnStop2.TabIndex = 7;
         this.btnStop2.Text = "Stop";
         this.btnStop2.UseVisualStyleBackColor = false;
         this.btnStop2.Visible = false;
         this.btnStop2.Click += new System.EventHandler(this.btnStop_Click);
         // 
         // lblFocusMode2
         // 
         this.lblFocusMode2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.lblFocusMode2.AutoSize = true;
         this.lblFocusMode2.Location = new System.Drawing.Point(17, 278);
         this.lblFocusMode2.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
         this.lblFocusMode2.Name = "lblFocusMode2";
         this.lblFocusMode2.Size = new System.Drawing.Size(34, 13);
         this.lblFocusMode2.TabIndex = 5;
         this.lblFocusMode2.Text = "Mode";
         // 
         // flowFocusMode2
         // 
         this.flowFocusMode2.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.flowFocusMode2.AutoSize = true;
         this.flowFocusMode2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.flowFocusMode2.Controls.Add(this.rbFocusMode21);
         this.flowFocusMode2.Controls.Add(this.rbFocusMode22);
         this.flowFocusMode2.Location = new System.Drawing.Point(3, 294);
         this.flowFocusMode2.Name = "flowFocusMode2";
         this.flowFocusMode2.Size = new System.Drawing.Size(62, 66);
         this.flowFocusMode2.TabIndex = 6;
         // 
         // rbFocusMode21
         // 
         this.rbFocusMode21.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.rbFocusMode21.Appearance = System.Windows.Forms.Appearance.Button;
         this.rbFocusMode21.Checked = true;
         this.rbFocusMode21.FlatAppearance.BorderColor = System.Drawing.SystemColors.MenuHighlight;
         this.rbFocusMode21.FlatAppearance.BorderSize = 3;
         this.rbFocusMode21.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonHighlight;
         this.rbFocusMode21.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.HotTrack;
         this.rbFocusMode21.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.MenuHighlight;
         this.rbFocusMode21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rbFocusMode21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.rbFocusMode21.Location = new System.Drawing.Point(3, 3);
         this.rbFocusMode21.Name = "rbFocusMode21";
         this.rbFocusMode21.Size = new System.Drawing.Size(56, 27);
         this.rbFocusMode21.TabIndex = 0;
         this.rbFocusMode21.TabStop = true;
         this.rbFocusMode21.Text = "Normal";
         this.rbFocusMode21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.rbFocusMode21.UseVisualStyleBackColor = true;
         this.rbFocusMode21.CheckedChanged += new System.EventHandler(this.FocusModeSelect_CheckedChanged);
         // 
         // rbFocusMode22
         // 
         this.rbFocusMode22.Anchor = System.Windows.Forms.AnchorStyles.Top;
         this.rbFocusMode22.Appearance = System.Windows.Forms.Appearance.Button;
         this.rbFocusMode22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.rbFocusMode22.Location = new System.Drawing.Point(3, 36);
         this.rbFocusMode22.Name = "rbFocusMode22";
         this.rbFocusMode22.Size = new System.Drawing.Size(56, 27);
         this.rbFocusMode22.TabIndex = 1;
         this.rbFocusMode22.Text = "Probe";
         this.rbFocusMode22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         this.rbFocusMode22.UseVisualStyleBackColor = false;
         this.rbFocusMode22.CheckedChanged += new System.EventHandler(this.FocusModeSelect_CheckedChanged);
         // 
         // m_videoCtrl
         // 
         this.m_videoCtrl.BackColor = System.Drawing.SystemColors.Control;
         this.m_videoCtrl.CalibrationMode = false;
         this.m_videoCtrl.Cursor = System.Windows.Forms.Cursors.Arrow;
         this.m_videoCtrl.Exposure = 0.5;
         this.m_videoCtrl.FlipHorizontal = true;
         this.m_videoCtrl.FlipVertical = false;
         this.m_videoCtrl.IsZoomed = false;
         this.m_videoCtrl.Location = new System.Drawing.Point(123, 75);
         this.m_videoCtrl.Margin = new System.Windows.Forms.Padding(1);
         this.m_videoCtrl.MasterGain = 1;
         this.m_videoCtrl.Name = "m_videoCtrl";
         this.m_videoCtrl.ShowFocusDriveComponents = false;
         this.m_videoCtrl.ShowSampleIlluminationControls = false;
         this.m_videoCtrl.Size = new System.Drawing.Size(441, 329);
         this.m_videoCtrl.TabIndex = 0;
         this.m_videoCtrl.UseAutoExposure = false;
         this.m_videoCtrl.UseAutoGain = false;
         this.m_videoCtrl.UseMaxExposure = false;
         this.m_videoCtrl.ZoomedInPanPx = new System.Drawing.Size(0, 0);
         // 
         // ToolVideo
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.panelFocusDriveControlsVert);
         this.Controls.Add(this.panelFocusDriveControls);
         this.Controls.Add(this.m_pbXbarHorz);
         this.Controls.Add(this.m_pbXbarVert);
         this.Controls.Add(this.m_videoCtrl);
         this.Name = "ToolVideo";
         this.Size = new System.Drawing.Size(687, 478);
         ((System.ComponentModel.ISupportInitialize)(this.m_pbXbarHorz)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_pbXbarVert)).EndInit();
         this.panelFocusDriveControls.ResumeLayout(false);
         this.panelFocusDriveControls.PerformLayout();
         this.flowObjective1.ResumeLayout(false);
         this.flowFocusMode1.ResumeLayout(false);
         this.panelFocusDriveControlsVert.ResumeLayout(false);
         this.panelFocusDriveControlsVert.PerformLayout();
         this.flowObjective2.ResumeLayout(false);
         this.flowFocusMode2.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #pragma warning restore
      #endregion New Designer Generated Code
   }
}
