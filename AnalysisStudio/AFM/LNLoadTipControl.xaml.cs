/*
 * Runs a WPF wizard that guides the user through loading an AFM tip: focusing on the tip,
 * centering the crosshairs, focusing on the sample or the tip's reflection, approaching or
 * engaging, and aligning the laser. The ITipLoadProvider passed to the constructor does all
 * hardware work and is also the DataContext; the window turns button presses into move and stop
 * calls and page changes into focus, save and laser calls. The constructor caches the starting
 * crosshair and alignment-laser offsets for the reset buttons, configures each control group, then
 * restores tip focus, standoff height and focus mode from the registry. Engaged, Withdrawn and
 * AlignLaserStarted events from the provider are marshalled onto the window's dispatcher and
 * unsubscribed when the window closes. Finishing stops motors, turns the laser off and persists
 * state; closing without finishing stops motors and may offer to save the tip-focus position.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Lorvovia.Metric;
using static Lorvovia.Utilities.MessageBox;
using Microsoft.Win32;
using Lorvovia.Metric.Wpf;
using AnalysisStudio.Hardware;

namespace AnalysisStudio.AFM
{
  public partial class LNLoadTipControl : Window
  {
    /// <summary>
    /// Mirrors the wizard's six page objects; the CurrentPage property converts between these
    /// values and the XAML pages.
    /// </summary>
    public enum Page
    {
      Intro = 0,
      FocusTip,
      CenterCrosshairs,
      FocusSample,
      Engage,
      AlignLaser
    }

    /// <summary>
    /// Provider for all hardware actions; assigned once in the constructor and used by every
    /// handler.
    /// </summary>
    private ITipLoadProvider AFMCtrl;
    /// <summary>
    /// Set by Wizard_Finish so Window_Closing can skip the stop-and-prompt path after a normal
    /// finish.
    /// </summary>
    private bool wizardFinished = false;
    /// <summary>
    /// Scales a velocity value into the spin step of the offset text boxes, e.g. a velocity value
    /// of 20 gives steps of 20 × 0.075 = 1.5.
    /// </summary>
    private double dataTextBoxIncrementMultiplier = 0.075;
    /// <summary>
    /// Offsets read in micro units at construction; the reset buttons write these back to the
    /// provider.
    /// </summary>
    double cachedCrosshairX_um = 0.0;
    double cachedCrosshairY_um = 0.0;
    double cachedAlignX_um = 0.0;
    double cachedAlignY_um = 0.0;
    /// <summary>
    /// Currently selected speed for each XY control group; every move and stop call of that group
    /// passes it.
    /// </summary>
    VelocityMode crosshairVelocityMode;
    VelocityMode sampleXYVelocityMode;
    VelocityMode alignLaserXYVelocityMode;

    public Page CurrentPage
    {
      get
      {
        // Compares the Xceed wizard's page object against each named page; a page not in the list
        // throws rather than returning a default.
        if (LNLoadWizard.CurrentPage == pageIntro)
          return Page.Intro;
        else if (LNLoadWizard.CurrentPage == pageFocusTip)
          return Page.FocusTip;
        else if (LNLoadWizard.CurrentPage == pageCenterCrosshairs)
          return Page.CenterCrosshairs;
        else if (LNLoadWizard.CurrentPage == pageFocusSample)
          return Page.FocusSample;
        else if (LNLoadWizard.CurrentPage == pageEngage)
          return Page.Engage;
        else if (LNLoadWizard.CurrentPage == pageMoveAlignLaser)
          return Page.AlignLaser;
        else
          throw new ArgumentOutOfRangeException("CurrentPage", "The current wizard page is unknown.");
      }
      set
      {
        // Any value outside the enum throws before the wizard page is touched.
        switch (value)
        {
          case Page.Intro:
            LNLoadWizard.CurrentPage = pageIntro;
            break;
          case Page.FocusTip:
            LNLoadWizard.CurrentPage = pageFocusTip;
            break;
          case Page.CenterCrosshairs:
            LNLoadWizard.CurrentPage = pageCenterCrosshairs;
            break;
          case Page.FocusSample:
            LNLoadWizard.CurrentPage = pageFocusSample;
            break;
          case Page.Engage:
            LNLoadWizard.CurrentPage = pageEngage;
            break;
          case Page.AlignLaser:
            LNLoadWizard.CurrentPage = pageMoveAlignLaser;
            break;
          default:
            throw new ArgumentOutOfRangeException("CurrentPage", "The current wizard page ID is unknown.");
        }
        // Runs after every successful assignment, so a page chosen through this property never
        // shows a Back button.
        LNLoadWizard.CurrentPage.BackButtonVisibility = Xceed.Wpf.Toolkit.WizardPageButtonVisibility.Hidden;
      }
    }

    /// <summary>
    /// Requires a non-null manager: its AlignmentLaserControl and offset values are read before any
    /// null check on manager itself.
    /// </summary>
    public LNLoadTipControl(ITipLoadProvider manager)
      : base()
    {
      InitializeComponent();

      // When there is no alignment laser, the image and description of the align-laser page stay
      // as defined in XAML.
      var alignmentlaser = manager.AlignmentLaserControl;
      // Captured before the source is replaced so the catch block can put the XAML image back.
      var defaultImage = imageMoveAlignLaser.Source;
      if (alignmentlaser != null)
      {
        try
        {
          // The resource name is built from the laser's Color, so each color needs its own
          // FocusAlignLaser<Color>.png resource.
          var imageWizardFocus = new BitmapImage(new Uri("pack://application:,,,/AnalysisStudio;component/Resources/FocusAlignLaser" + alignmentlaser.Color + ".png"));
          imageMoveAlignLaser.Source = imageWizardFocus;
        }
        catch (Exception ee)
        {
          // Only a missing-resource failure for this color's image falls back to the default
          // picture; any other exception is rethrown and aborts construction.
          if (ee.Message.IndexOf(alignmentlaser.Color + ".png", StringComparison.OrdinalIgnoreCase) >= 0 &&
              ee.Message.IndexOf("Cannot locate resource", StringComparison.OrdinalIgnoreCase) >= 0)
          {
            imageMoveAlignLaser.Source = defaultImage;
          }
          else
          {
            throw;
          }
        }

        // The color and the word "Alignment" appear only when Enabled is exactly true; otherwise
        // the text just says "Laser spot".
        string alignLaserComponentDescriptionText = $"Center the {(alignmentlaser.Enabled == true ? $"{alignmentlaser.Color} Alignment " : "")}Laser spot to the crosshairs. " +
          $"Click on the laser spot in the camera image or use the controls below. Click 'Finish' when you are done.";
        pageMoveAlignLaser.Description = alignLaserComponentDescriptionText;
      }

      this.AFMCtrl = manager;

      // Bindings in the XAML resolve against the provider.
      this.DataContext = AFMCtrl;

      // These cached values are what buttonResetCrosshairs_Click and buttonResetAlignment_Click
      // restore, so reset returns to the offsets present when the wizard opened.
      this.cachedCrosshairX_um = AFMCtrl.CrosshairOffsetXDataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro);
      this.cachedCrosshairY_um = AFMCtrl.CrosshairOffsetYDataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro);
      this.cachedAlignX_um = AFMCtrl.AlignLaserOffsetXDataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro);
      this.cachedAlignY_um = AFMCtrl.AlignLaserOffsetYDataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro);

      // Setup runs first so the standoff box already has its range and ValueChanged handler when
      // RegistryRestoreState writes its value.
      SetupControls();
      RegistryRestoreState();
    }

    /// <summary>
    /// Adds the x and y deltas to the current offset read in micro units, e.g. current X 10 and x 2
    /// give 12; on pages other than crosshairs or align laser the call does nothing.
    /// </summary>
    public void UpdateCalibrationCoordinates(double x, double y)
    {
      if (LNLoadWizard.CurrentPage == pageCenterCrosshairs)
      {
        // For crosshairs both deltas are added.
        this.AFMCtrl.SetCrosshairOffset(this.AFMCtrl.CrosshairOffsetXDataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro) + x,
                                        this.AFMCtrl.CrosshairOffsetYDataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro) + y);
      }
      else if (LNLoadWizard.CurrentPage == pageMoveAlignLaser)
      {
        // For the alignment laser the y delta is subtracted, so the same y input moves this offset
        // in the opposite sign to the crosshair offset.
        this.AFMCtrl.SetAlignLaserOffset(this.AFMCtrl.AlignLaserOffsetXDataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro) + x,
                                         this.AFMCtrl.AlignLaserOffsetYDataValue.ConvertValue(Lorvovia.Metric.Prefix.Micro) - y);
      }
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
      this.RemoveIcon();
    }

    #region Setup Controls

    /// <summary>
    /// Configures each control group in turn: focus, crosshairs, camera, sample XY, engage and
    /// alignment laser.
    /// </summary>
    protected void SetupControls()
    {
      SetupFocusControls();
      SetupCrosshairControls();
      SetupCameraControls();
      SetupSampleXYControls();
      SetupEngageControls();
      SetupAlignLaserControls();
    }

    #endregion Setup Controls

    #region Helper Functions

    /// <summary>
    /// Writes the same three values, under the same names, that RegistryRestoreState reads back,
    /// converting from the micro prefix to the unprefixed unit for storage.
    /// </summary>
    protected void RegistrySaveState()
    {
      // CreateSubKey opens the key if it exists and creates it otherwise, so saving works on a
      // first run.
      using (RegistryKey thisKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LoadTipWizard"))
      {
        Program.RegSet(thisKey, "TipPos", Lorvovia.Metric.DataValue.Convert(AFMCtrl.SavedFocusValue, Prefix.Micro, Prefix.None));
        Program.RegSet(thisKey, "Standoff", Lorvovia.Metric.DataValue.Convert(dataTextBoxStandoffHeight.Value, Prefix.Micro, Prefix.None));
        Program.RegSet(thisKey, "FocusOnReflection", AFMCtrl.IsTipReflectionFocus);
      }
    }

    /// <summary>
    /// Stores only TipPos, used when the user agrees to keep a changed tip focus on close.
    /// </summary>
    protected void SaveTipPos()
    {
      using (var thisKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LoadTipWizard"))
      {
        Program.RegSet(thisKey, "TipPos", Lorvovia.Metric.DataValue.Convert(AFMCtrl.SavedFocusValue, Prefix.Micro, Prefix.None));
      }
    }

    /// <summary>
    /// Crosshair position persists through the video configuration serializer, not the registry.
    /// </summary>
    protected void SaveCrosshairPos()
    {
      Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Serialize();
    }

    /// <summary>
    /// Each read falls back to the provider's current value when the registry has no entry, so a
    /// first run keeps the hardware's present focus and standoff.
    /// </summary>
    protected void RegistryRestoreState()
    {
      using (var thisKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LoadTipWizard"))
      {
        double back = Lorvovia.Metric.DataValue.Convert(AFMCtrl.FocusValue, Prefix.Micro, Prefix.None);
        // The stored value is unprefixed; converting from None back to Micro restores the units
        // SavedFocusValue is held in.
        AFMCtrl.SavedFocusValue = Lorvovia.Metric.DataValue.Convert(Program.RegGetDouble(thisKey, "TipPos", back), Prefix.None, Prefix.Micro);
        double backStandoff = Lorvovia.Metric.DataValue.Convert(AFMCtrl.StandoffHeightDataValue.Value, Prefix.Micro, Prefix.None);
        dataTextBoxStandoffHeight.Value = Lorvovia.Metric.DataValue.Convert(Program.RegGetDouble(thisKey, "Standoff", backStandoff), Prefix.None, Prefix.Micro);
        bool isTipReflectionFocus = Program.RegGetBool(thisKey, "FocusOnReflection", false);

        // Applied before the radio buttons are set; radioButton_Checked ignores changes until the
        // window is loaded, so setting IsChecked here does not call SetTipReflectionFocus a second
        // time.
        this.SetTipReflectionFocus(isTipReflectionFocus);
        rbSampleMode.IsChecked = !isTipReflectionFocus;
        rbTipReflectMode.IsChecked = isTipReflectionFocus;
      }
    }

    #endregion Helper Functions

    #region Event Handlers

    /// <summary>
    /// Runs on every close, including the Close() issued after a successful approach.
    /// </summary>
    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Removes the handlers added in SetupEngageControls and SetupAlignLaserControls so the
      // provider no longer calls into this window after it closes.
      AFMCtrl.AlignLaserStarted -= HandleAlignLaserStart;
      AFMCtrl.Engaged -= AFMCtrl_Engaged;
      AFMCtrl.Withdrawn -= AFMCtrl_Withdrawn;
      // After a normal finish, motors are already stopped, the laser is off and state is saved, so
      // this path runs only for an unfinished close.
      if (this.wizardFinished == false)
      {
        this.AFMCtrl.StopAllMotors();
        if (AFMCtrl.AlignLaserOn)
          AFMCtrl.AlignLaserOn = false;
        this.CheckSaveTipPos();
      }
    }

    /// <summary>
    /// Prompts only when the stored tip position differs from the current saved focus after
    /// rounding to one decimal: a difference of 0.04 rounds to 0 and nothing is asked, while 0.06
    /// rounds to 0.1 and triggers the question.
    /// </summary>
    private void CheckSaveTipPos()
    {
      using (var thisKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LoadTipWizard"))
      {
        double back = Lorvovia.Metric.DataValue.Convert(AFMCtrl.SavedFocusValue, Prefix.Micro, Prefix.None);
        // A missing TipPos entry falls back to the current value, giving a difference of zero and
        // no prompt.
        if (Math.Round((Program.RegGetDouble(thisKey, "TipPos", back) - back), 1) != 0)
        {
          var res = Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this, "Do you want to save the current Tip-Focus position?", "Tip-Focus Changed",
                                                        MessageBoxButton.YesNo, MessageBoxImage.Question, System.Windows.MessageBoxResult.No);
          if (res == MessageBoxResult.Cancel)
            return;
          // Only Yes writes the registry; any other answer leaves the stored tip position
          // unchanged.
          if (res == MessageBoxResult.Yes)
            this.SaveTipPos();
        }
      }
    }

    private void pageFocusTip_Enter(object sender, RoutedEventArgs e)
    {
      // Entering the tip page drives the focus to the saved tip position.
      this.AFMCtrl.SetFocus(Lorvovia.Metric.DataValue.Convert(AFMCtrl.SavedFocusValue, Prefix.Micro, Prefix.None));
    }

    private void pageCenterCrosshairs_Enter(object sender, RoutedEventArgs e)
    {

    }

    private void pageFocusSample_Enter(object sender, RoutedEventArgs e)
    {

    }

    private void pageEngage_Enter(object sender, RoutedEventArgs e)
    {

    }

    private void pageMoveAlignLaser_Enter(object sender, RoutedEventArgs e)
    {
      // The laser is turned off again on Previous from this page, on finish, on an unfinished
      // close and by HandleAlignLaserStart when another page is showing.
      AFMCtrl.AlignLaserOn = true;
    }

    private void Wizard_PageChanged(object sender, RoutedEventArgs e)
    {

    }

    /// <summary>
    /// The action depends on the page showing when Next is pressed: the tip page records the focus
    /// position and the sample-focus page refreshes the approach values.
    /// </summary>
    private void Wizard_Next(object sender, Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs e)
    {
      if (LNLoadWizard.CurrentPage == pageFocusTip)
      {
        AFMCtrl.SaveFocusPos();
      }
      if (LNLoadWizard.CurrentPage == pageFocusSample)
      {
        AFMCtrl.UpdateApproachValues();
      }
    }

    private void Wizard_Previous(object sender, Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs e)
    {
      // Going back from the crosshair page returns to the tip page, so focus is driven back to the
      // saved tip position first.
      if (LNLoadWizard.CurrentPage == pageCenterCrosshairs)
      {
        AFMCtrl.SetFocus(Lorvovia.Metric.DataValue.Convert(AFMCtrl.SavedFocusValue, Prefix.Micro, Prefix.None));
      }
      else if (LNLoadWizard.CurrentPage == pageMoveAlignLaser)
      {
        AFMCtrl.AlignLaserOn = false;
      }
    }

    /// <summary>
    /// Also called directly with null arguments by btnApproach_Click, so it must not use sender or
    /// e.
    /// </summary>
    private void Wizard_Finish(object sender, Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs e)
    {
      try
      {
        AFMCtrl.StopAllMotors();
        if (AFMCtrl.AlignLaserOn)
          AFMCtrl.AlignLaserOn = false;
        RegistrySaveState();
        SaveCrosshairPos();
      }
      finally
      {
        // In finally so that even if stopping or saving throws, Window_Closing treats the wizard
        // as finished and does not repeat the stop-and-prompt path.
        this.wizardFinished = true;
      }

    }

    private void Wizard_Cancel(object sender, RoutedEventArgs e)
    {
    }

    #region Focus

    private void SetupFocusControls()
    {
    }

    /// <summary>
    /// Focus buttons start a move on mouse down and keep moving until mouse capture is lost, when
    /// btnFocus_LostMouseCapture stops it.
    /// </summary>
    private void btnFocusUpFast_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.FocusMove(FocusAction.UpFast);
    }

    private void btnFocusUp_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.FocusMove(FocusAction.UpSlow);
    }

    private void btnFocusDown_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.FocusMove(FocusAction.DnSlow);
    }

    private void btnFocusDownFast_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.FocusMove(FocusAction.DnFast);
    }

    private void btnFocus_LostMouseCapture(object sender, MouseEventArgs e)
    {
      // Stop first, then record the position the focus ended at.
      AFMCtrl.FocusMove(FocusAction.Stop);
      AFMCtrl.SaveFocusPos();
    }

    #endregion Focus

    #region Camera

    private void SetupCameraControls()
    {
    }

    private void buttonCameraAdjust_Click(object sender, RoutedEventArgs e)
    {
      AFMCtrl.CameraOpenSettings();
    }

    private void buttonSaveImage_Click(object sender, RoutedEventArgs e)
    {
      AFMCtrl.SaveCameraImage();
    }

    #endregion Camera

    #region Calibration

    /// <summary>
    /// Crosshair controls start at Fast speed, and the offset boxes take their limits from the
    /// provider's data values.
    /// </summary>
    private void SetupCrosshairControls()
    {
      SetCrosshairVelocity(VelocityMode.Fast);
      dataTextBoxCrosshairOffsetX.RangeMin = AFMCtrl.CrosshairOffsetXDataValue.RangeMin;
      dataTextBoxCrosshairOffsetX.RangeMax = AFMCtrl.CrosshairOffsetXDataValue.RangeMax;
      dataTextBoxCrosshairOffsetY.RangeMin = AFMCtrl.CrosshairOffsetYDataValue.RangeMin;
      dataTextBoxCrosshairOffsetY.RangeMax = AFMCtrl.CrosshairOffsetYDataValue.RangeMax;
    }

    /// <summary>
    /// Keeps the Slow and Fast toggles mutually exclusive and derives the speed label and spin
    /// steps from the provider's velocity for the chosen mode.
    /// </summary>
    private void SetCrosshairVelocity(VelocityMode velocityMode)
    {
      crosshairVelocityMode = velocityMode;
      buttonCrosshairXYSlow.IsChecked = VelocityMode.Slow == velocityMode;
      buttonCrosshairXYFast.IsChecked = velocityMode == VelocityMode.Fast;

      DataValue dataVal = AFMCtrl.GetCrosshairXYVelocity(velocityMode);
      labelCrosshairSpeed.Content = dataVal.String;

      // Step equals velocity value × 0.075; the same step is used as both the minimum and the
      // percentage increment for X and Y.
      double incrementSteps = dataVal.Value * dataTextBoxIncrementMultiplier;
      dataTextBoxCrosshairOffsetX.IncrementMin = incrementSteps;
      dataTextBoxCrosshairOffsetX.IncrementPercent = incrementSteps;
      dataTextBoxCrosshairOffsetY.IncrementMin = incrementSteps;
      dataTextBoxCrosshairOffsetY.IncrementPercent = incrementSteps;
    }

    private void btnCrosshairXYUp_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.CrosshairXYMove(StageAction.Up, crosshairVelocityMode);
    }

    private void btnCrosshairXYDown_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.CrosshairXYMove(StageAction.Down, crosshairVelocityMode);
    }

    private void btnCrosshairXYLeft_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.CrosshairXYMove(StageAction.Left, crosshairVelocityMode);
    }

    private void btnCrosshairXYRight_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.CrosshairXYMove(StageAction.Right, crosshairVelocityMode);
    }

    /// <summary>
    /// Mouse capture loss ends every direction's move; the current mode is passed along with Stop.
    /// </summary>
    private void btnCrosshairXY_LostMouseCapture(object sender, MouseEventArgs e)
    {
      AFMCtrl.CrosshairXYMove(StageAction.Stop, crosshairVelocityMode);
    }

    private void buttonCrosshairXYSlow_Click(object sender, RoutedEventArgs e)
    {
      SetCrosshairVelocity(VelocityMode.Slow);
    }

    private void buttonCrosshairXYFast_Click(object sender, RoutedEventArgs e)
    {
      SetCrosshairVelocity(VelocityMode.Fast);
    }

    private void buttonResetCrosshairs_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // Errors from the provider are shown to the user instead of propagating out of the click
        // handler.
        AFMCtrl.SetCrosshairOffset(cachedCrosshairX_um, cachedCrosshairY_um);
      }
      catch(Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    #endregion Calibration

    #region Sample Focus

    /// <summary>
    /// Sample focus uses the same press-to-move, release-to-stop pattern as tip focus but does not
    /// record a position on stop.
    /// </summary>
    private void btnSampleFocusUpFast_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.SampleFocusMove(FocusAction.UpFast);
    }

    private void btnSampleFocusUp_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.SampleFocusMove(FocusAction.UpSlow);
    }

    private void btnSampleFocusDown_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.SampleFocusMove(FocusAction.DnSlow);
    }

    private void btnSampleFocusDownFast_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.SampleFocusMove(FocusAction.DnFast);
    }

    private void btnSampleFocus_LostMouseCapture(object sender, MouseEventArgs e)
    {
      AFMCtrl.SampleFocusMove(FocusAction.Stop);
    }

    private void radioButton_Checked(object sender, RoutedEventArgs e)
    {
      // Prevents the radio buttons' initial and restored states from reapplying the mode during
      // construction.
      if (!this.IsLoaded)
        return;

      this.SetTipReflectionFocus(rbTipReflectMode.IsChecked == true);
    }

    /// <summary>
    /// Updates the provider flag and switches the sample page's image, title, description and group
    /// header between reflection mode and surface mode.
    /// </summary>
    private void SetTipReflectionFocus(bool isTipReflectionFocus)
    {
      AFMCtrl.IsTipReflectionFocus = isTipReflectionFocus;
      if (isTipReflectionFocus)
      {
        BitmapImage imageWizardFocus = new BitmapImage(new Uri("pack://application:,,,/AnalysisStudio;component/Resources/FocusReflection.png"));
        imageFocusSample.Source = imageWizardFocus;
        pageFocusSample.Title = "Focus on Tip Reflection";
        pageFocusSample.Description = "Use the controls to bring the image of the tip's reflection in the sample into focus. Click 'Next' when you are done.";
        groupBoxFocusSample.Header = "Focus on Reflection";
      }
      else
      {
        BitmapImage imageWizardFocus = new BitmapImage(new Uri("pack://application:,,,/AnalysisStudio;component/Resources/FocusSample.png"));
        imageFocusSample.Source = imageWizardFocus;
        pageFocusSample.Title = "Focus on Sample";
        pageFocusSample.Description = "Use the controls to bring the sample surface into focus. Click 'Next' when you are done.";
        groupBoxFocusSample.Header = "Focus on Sample";
      }
    }

    #endregion Sample Focus

    #region Sample XY

    private void SetupSampleXYControls()
    {
      SetSampleXYVelocity(VelocityMode.Fast);
    }

    /// <summary>
    /// Sample XY has three speeds; unlike the crosshair and laser groups, it has no offset text
    /// boxes whose steps need updating.
    /// </summary>
    private void SetSampleXYVelocity(VelocityMode velocityMode)
    {
      sampleXYVelocityMode = velocityMode;
      buttonXYSlow.IsChecked = VelocityMode.Slow == velocityMode;
      buttonXYMed.IsChecked = VelocityMode.Medium == velocityMode;
      buttonXYFast.IsChecked = velocityMode == VelocityMode.Fast;

      DataValue dataVal = AFMCtrl.GetSampleXYVelocity(velocityMode);
      labelXYSpeed.Content = dataVal.String;
    }

    private void btnSampleXYUp_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.SampleXYMove(StageAction.Up, sampleXYVelocityMode);
    }

    private void btnSampleXYDown_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.SampleXYMove(StageAction.Down, sampleXYVelocityMode);
    }

    private void btnSampleXYLeft_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.SampleXYMove(StageAction.Left, sampleXYVelocityMode);
    }

    private void btnSampleXYRight_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.SampleXYMove(StageAction.Right, sampleXYVelocityMode);
    }

    private void btnSampleXY_LostMouseCapture(object sender, MouseEventArgs e)
    {
      AFMCtrl.SampleXYMove(StageAction.Stop, sampleXYVelocityMode);
    }

    private void buttonXYSlow_Click(object sender, RoutedEventArgs e)
    {
      SetSampleXYVelocity(VelocityMode.Slow);
    }

    private void buttonXYMed_Click(object sender, RoutedEventArgs e)
    {
      SetSampleXYVelocity(VelocityMode.Medium);
    }

    private void buttonXYFast_Click(object sender, RoutedEventArgs e)
    {
      SetSampleXYVelocity(VelocityMode.Fast);
    }

    #endregion Sample XY

    #region Approach and Engage

    /// <summary>
    /// Standoff box gets the provider's range; every value change is pushed to the provider through
    /// dataTextBoxStandoffHeight_ValueUpdated.
    /// </summary>
    private void SetupEngageControls()
    {
      //Standoff Height Controls
      dataTextBoxStandoffHeight.RangeMin = AFMCtrl.StandoffHeightDataValue.RangeMin;
      dataTextBoxStandoffHeight.RangeMax = AFMCtrl.StandoffHeightDataValue.RangeMax;
      dataTextBoxStandoffHeight.ValueChanged += new RoutedEventHandler(dataTextBoxStandoffHeight_ValueUpdated);
      // Fixed step of 0.01 × 0.001 = 0.00001, used as both the minimum and percentage increment.
      double minSteps = 0.01 * 0.001;
      dataTextBoxStandoffHeight.IncrementMin = minSteps;
      dataTextBoxStandoffHeight.IncrementPercent = minSteps;

      // Removed again in Window_Closing.
      AFMCtrl.Engaged += new EngagedHandler(AFMCtrl_Engaged);
      AFMCtrl.Withdrawn += new WithdrawnHandler(AFMCtrl_Withdrawn);
      // Initial state matches the handlers below: when already engaged, approach and engage are
      // disabled and Next is allowed; otherwise the reverse.
      var isCurVisIsChecked = AFMCtrl.IsEngaged;
      btnEngage.IsEnabled = !isCurVisIsChecked;
      btnApproach.IsEnabled = !isCurVisIsChecked;
      pageEngage.CanSelectNextPage = isCurVisIsChecked;
    }

    private void btnEngage_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // The same event instance is given to the dialog and to the provider call.
        var mre = new ManualResetEvent(false);
        var cmb = new CancelMessageBox("Moving tip to sample and engaging...", "Please Wait", mre, null);
        System.Exception exObj = null;
        // Exceptions inside the dialog's work are captured into exObj and rethrown after the
        // dialog returns, so the outer catch reports them.
        cmb.ShowDialog(() =>
        {
          try
          {
            AFMCtrl.ApproachAndEngage(mre, null);
          }
          catch (Exception ex)
          {
            exObj = ex;
          }
        });

        //Throw any exceptions on the original thread
        if (exObj != null)
          throw exObj;
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Approach and Engage Error");
      }
    }

    private void btnApproach_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        var mre = new ManualResetEvent(false);
        var cmb = new CancelMessageBox("Moving tip to sample...", "Please Wait", mre, null);
        System.Exception exObj = null;

        // The dialog result is kept to decide whether the approach ran to completion.
        var dResult = cmb.ShowDialog(() =>
        {
          try
          {
            AFMCtrl.Approach(mre, null);
          }
          catch (Exception ex)
          {
            exObj = ex;
          }
        });

        // Only a result other than Cancel, Abort or No, with no exception, counts as success: the
        // finish logic runs directly and the window closes, skipping the align-laser page.
        if (dResult != System.Windows.Forms.DialogResult.Cancel && dResult != System.Windows.Forms.DialogResult.Abort && dResult != System.Windows.Forms.DialogResult.No && exObj == null)
        {
          pageEngage.FinishButtonVisibility = Xceed.Wpf.Toolkit.WizardPageButtonVisibility.Visible;
          // Sets wizardFinished, so the following Close does not stop motors again or prompt about
          // the tip position.
          Wizard_Finish(null, null);
          Close();
        }

        //Throw any exceptions on the original thread
        if (exObj != null)
          throw exObj;
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex, "Approach and Engage Error");
      }
    }

    void dataTextBoxStandoffHeight_ValueUpdated(object sender, RoutedEventArgs e)
    {
      // Passes the box value straight through with no unit conversion.
      AFMCtrl.SetStandoffHeight(dataTextBoxStandoffHeight.Value);
    }

    /// <summary>
    /// May be raised off the UI thread, so all control updates are queued on the window's
    /// dispatcher.
    /// </summary>
    void AFMCtrl_Engaged()
    {
      try
      {
        this.Dispatcher.BeginInvoke(new Action(() =>
          {
            try
            {
              var isCurVisIsChecked = AFMCtrl.IsEngaged;
              btnEngage.IsEnabled = !isCurVisIsChecked;
              btnApproach.IsEnabled = !isCurVisIsChecked;
              pageEngage.CanSelectNextPage = isCurVisIsChecked;
              // Once engaged, the wizard jumps to the align-laser page by assigning the page
              // object directly, which bypasses the Back-button hiding done by the CurrentPage
              // property.
              if (isCurVisIsChecked == true)
              {
                this.LNLoadWizard.CurrentPage = this.pageMoveAlignLaser;
              }
            }
            catch (Exception ex2)
            {
              Program.ShowErrorMessage(ex2);
            }
          }));
      }
      catch (Exception ex)
      {
        // Only catches failures of queuing the work; errors inside the queued action are reported
        // by the inner catch.
        Program.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// Same enable and disable logic as the engage case, but no page change follows a withdraw.
    /// </summary>
    void AFMCtrl_Withdrawn()
    {
      this.Dispatcher.BeginInvoke(new Action(() =>
      {
        try
        {
          var isCurVisIsChecked = AFMCtrl.IsEngaged;
          btnEngage.IsEnabled = !isCurVisIsChecked;
          btnApproach.IsEnabled = !isCurVisIsChecked;
          pageEngage.CanSelectNextPage = isCurVisIsChecked;
        }
        catch (Exception ex)
        {
          Program.ShowErrorMessage(ex);
        }
      }));
    }

    #endregion Approach and Engage

    #region AlignLaserControls

    /// <summary>
    /// Both offset boxes push user edits to the provider, and AlignLaserStarted is watched so the
    /// laser can be switched off when it starts on the wrong page.
    /// </summary>
    private void SetupAlignLaserControls()
    {
      SetAlignLaserXYVelocity(VelocityMode.Fast);
      dataTextBoxAlignLaserOffsetX.RangeMin = AFMCtrl.AlignLaserOffsetXDataValue.RangeMin;
      dataTextBoxAlignLaserOffsetX.RangeMax = AFMCtrl.AlignLaserOffsetXDataValue.RangeMax;
      dataTextBoxAlignLaserOffsetX.ValueChanged += new RoutedEventHandler(dataTextBoxAlignLaserOffsetX_ValueUpdated);
      dataTextBoxAlignLaserOffsetY.RangeMin = AFMCtrl.AlignLaserOffsetYDataValue.RangeMin;
      dataTextBoxAlignLaserOffsetY.RangeMax = AFMCtrl.AlignLaserOffsetYDataValue.RangeMax;
      dataTextBoxAlignLaserOffsetY.ValueChanged += new RoutedEventHandler(dataTextBoxAlignLaserOffsetY_ValueUpdated);

      AFMCtrl.AlignLaserStarted += HandleAlignLaserStart;
    }

    /// <summary>
    /// Same pattern as the crosshair speed setter: exclusive toggles, a speed label, and spin steps
    /// equal to velocity value × 0.075.
    /// </summary>
    private void SetAlignLaserXYVelocity(VelocityMode velocityMode)
    {
      alignLaserXYVelocityMode = velocityMode;
      buttonAlignLaserXYSlow.IsChecked = VelocityMode.Slow == velocityMode;
      buttonAlignLaserXYFast.IsChecked = velocityMode == VelocityMode.Fast;

      DataValue dataVal = AFMCtrl.GetAlignLaserXYVelocity(velocityMode);
      labelAlignLaserXYSpeed.Content = dataVal.String;

      double incrementSteps = dataVal.Value * dataTextBoxIncrementMultiplier;
      dataTextBoxAlignLaserOffsetX.IncrementMin = incrementSteps;
      dataTextBoxAlignLaserOffsetX.IncrementPercent = incrementSteps;
      dataTextBoxAlignLaserOffsetY.IncrementMin = incrementSteps;
      dataTextBoxAlignLaserOffsetY.IncrementPercent = incrementSteps;
    }

    private void dataTextBoxAlignLaserOffsetX_ValueUpdated(object sender, RoutedEventArgs e)
    {
      // Skips pushing values while the provider reports the laser moving, so box updates during a
      // move are not sent back as new offsets.
      if (!AFMCtrl.MovingAlignLaser)
      {
        // get DataTextBox value in microns
        double offset_pm = Lorvovia.Metric.DataValue.Convert(dataTextBoxAlignLaserOffsetX.Value, Prefix.Micro, Prefix.None);
        AFMCtrl.SetAlignLaserOffsetX(offset_pm);
      }
    }

    private void dataTextBoxAlignLaserOffsetY_ValueUpdated(object sender, RoutedEventArgs e)
    {
      if (!AFMCtrl.MovingAlignLaser)
      {
        // get DataTextBox value in microns
        double offset_pm = Lorvovia.Metric.DataValue.Convert(dataTextBoxAlignLaserOffsetY.Value, Prefix.Micro, Prefix.None);
        AFMCtrl.SetAlignLaserOffsetY(offset_pm);
      }
    }

    /// <summary>
    /// Uses a blocking Invoke, so the raising thread waits until the page check and any laser
    /// shutdown have run on the dispatcher.
    /// </summary>
    private void HandleAlignLaserStart()
    {
      this.Dispatcher.Invoke(() =>
      {
        // The laser is allowed on only while the align-laser page is showing.
        if (LNLoadWizard.CurrentPage != pageMoveAlignLaser)
        {
          AFMCtrl.AlignLaserOn = false;
        }
      });
    }

    private void btnAlignLaserXYUp_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.AlignLaserXYMove(StageAction.Up, alignLaserXYVelocityMode);
    }

    private void btnAlignLaserXYDown_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.AlignLaserXYMove(StageAction.Down, alignLaserXYVelocityMode);
    }

    private void btnAlignLaserXYLeft_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.AlignLaserXYMove(StageAction.Left, alignLaserXYVelocityMode);
    }

    private void btnAlignLaserXYRight_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.AlignLaserXYMove(StageAction.Right, alignLaserXYVelocityMode);
    }

    private void btnAlignLaserXY_LostMouseCapture(object sender, MouseEventArgs e)
    {
      AFMCtrl.AlignLaserXYMove(StageAction.Stop, alignLaserXYVelocityMode);
    }

    private void buttonAlignLaserXYSlow_Click(object sender, RoutedEventArgs e)
    {
      SetAlignLaserXYVelocity(VelocityMode.Slow);
    }

    private void buttonAlignLaserXYFast_Click(object sender, RoutedEventArgs e)
    {
      SetAlignLaserXYVelocity(VelocityMode.Fast);
    }

    private void buttonResetAlignment_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // Restores the alignment offsets cached at construction; provider errors are shown rather
        // than thrown.
        AFMCtrl.SetAlignLaserOffset(cachedAlignX_um, cachedAlignY_um);
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }
    #endregion

    #region IRFocus
    /// <summary>
    /// IR focus offers only fast up and down moves, each stopped when mouse capture is lost.
    /// </summary>
    private void btnIRFocusUpFast_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.IRFocusMove(FocusAction.UpFast);
    }

    private void btnIRFocusDownFast_MouseDown(object sender, MouseButtonEventArgs e)
    {
      AFMCtrl.IRFocusMove(FocusAction.DnFast);
    }

    private void btnIRFocus_LostMouseCapture(object sender, MouseEventArgs e)
    {
      AFMCtrl.IRFocusMove(FocusAction.Stop);
    }
    #endregion
    #endregion Event Handlers
  }
}
