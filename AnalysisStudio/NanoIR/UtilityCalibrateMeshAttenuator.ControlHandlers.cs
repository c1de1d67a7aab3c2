/*
 * Event handlers for the mesh attenuator calibration form. They keep the buttons and lists in step
 * with single-filter or combination mode, and push wheel position counts into the wheel setup and
 * its dropdowns. They recompute the combination table when the mode or the threshold changes, and
 * switch the alignment laser on or off asynchronously. Save and Cancel signal through the shared
 * cxEvent and completeEvent. Most handlers catch any exception and show it in an error dialog.
 */
using System;
using System.Windows.Forms;
using Lorvovia.Exceptions;
using Lorvovia.Stage;
using Lorvovia.Metric;
using Lorvovia.Logger;

namespace AnalysisStudio.NanoIR
{
   public partial class UtilityCalibrateMeshAttenuator : Form
   {
      #region Form Calibration 

      private void lbSingleFilters_SelectedValueChanged(object sender, EventArgs e)
      {
         if (IsSingleFilterMode)
         {
            buttonDeleteSelected.Enabled = false;
            // In single-filter mode deleting stays off, and moving is allowed only when exactly
            // one filter is selected.
            buttonMoveToSelected.Enabled = lbSingleFilters.SelectedItems.Count == 1;
         }
      }

      private void buttonSaveAndClose_Click(object sender, EventArgs e)
      {
         // Clearing cxEvent before closing leaves it unsignaled, the opposite of what Cancel does.
         cxEvent.Reset();
         this.Close();
      }

      private void buttonCancel_Click(object sender, EventArgs e)
      {
         cxEvent.Set();
         // WaitOne(0) only polls. If completeEvent is not yet signaled, the form stays open with
         // cxEvent set, so a later click can close it once the work completes.
         if (completeEvent.WaitOne(0))
         {
            this.Close();
         }
      }

      private void tbWheel1NumPos_ValueUpdated()
      {
          try
          {
             // The wheel is updated before its dropdown, so if UpdateWheelNumPos throws, the
             // dropdown keeps its old entries. The cast drops any fraction, so 5.7 becomes 5.
             UpdateWheelNumPos(Wheel.Wheel1, (int)tbWheel1NumPos.Value);
             UpdateDroplist(cbWheel1NoFilter, (int)tbWheel1NumPos.Value);
          }
          catch (Exception ex)
          {
              Program.ShowErrorMessage(ex, "Oops");
          }
      }

      private void tbWheel2NumPos_ValueUpdated()
      {
          try
          {
             UpdateWheelNumPos(Wheel.Wheel2, (int)tbWheel2NumPos.Value);
             UpdateDroplist(cbWheel2NoFilter, (int)tbWheel2NumPos.Value);
          }
          catch (Exception ex)
          {
              Program.ShowErrorMessage(ex, "Oops");
          }
      }

      private void rbSingleFilters_CheckedChanged(object sender, EventArgs e)
      {
         try
         {
            panelSingleFilters.Visible = IsSingleFilterMode;
            if (IsSingleFilterMode)
            {
               // Entering single-filter mode rebuilds the combination table so the list reflects
               // the current settings.
               CalculateCombinationFilterTable();
               buttonDeleteSelected.Enabled = false;
            }
            lbSingleFilters.ClearSelected();
            lbPositionsTable.ClearSelected();
            // The positions list can be selected only in combination mode; otherwise selection is
            // turned off entirely.
            lbPositionsTable.SelectionMode = IsCombinationFilterMode ? SelectionMode.MultiExtended : SelectionMode.None;
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex, "Oops");
         }
      }

      private void tbDifferenceThreshold_ValueUpdated()
      {
         try
         {
            if (IsSingleFilterMode)
            {
               // The threshold affects only the combination table, so it is rebuilt just in
               // single-filter mode.
               CalculateCombinationFilterTable();
            }
         }
         catch (Exception ex)
         {
            Program.ShowErrorMessage(ex, "Oops");
         }
      }

      private void buttonGreenOff_Click(object sender, EventArgs e)
      {
         try
         {
            if (rtDirector != null && rtDirector.NanoIR != null)
            {
               // The button stays disabled until the laser callback runs, which stops repeated
               // requests from piling up.
               buttonGreenOff.Enabled = false;
               rtDirector.NanoIR.TurnOffAlignmentLaser(null, callback: (on, err) =>
               {
                  try
                  {
                     // The callback may run off the UI thread, so the button is re-enabled through
                     // Invoke.
                     this.Invoke(new Action(() =>
                     {
                        buttonGreenOff.Enabled = true;
                     }));
                  }
                  catch (Exception ex1)
                  {
                     // A failure in Invoke is merged with any laser error, so both reach the
                     // dialog; with no laser error, the Invoke exception alone is shown.
                     err = err != null ? new AggregateException(err, ex1) : ex1;
                  }
                  if (err != null)
                  {
                     Program.ShowErrorMessage(err, "Align Laser Error");
                  }
               });
            }
         }
         catch (Exception ex)
         {
            // A synchronous throw means no callback will run, so the button is re-enabled here.
            buttonGreenOff.Enabled = true;
            Program.ShowErrorMessage(ex, "Oops.");
         }
      }

      private void buttonGreenOn_Click(object sender, EventArgs e)
      {
         try
         {
            if (rtDirector != null && rtDirector.NanoIR != null)
            {
               buttonGreenOn.Enabled = false;
               // Passes moveBeamPath as true and no cancel event; the callback re-enables the
               // button and reports errors like the Off handler.
               rtDirector.NanoIR.TurnOnAlignmentLaser(
                  moveBeamPath: true,
                  cxEvent: null,
                  callback: (on, err) =>
                  {
                     try
                     {
                        this.Invoke(new Action(() =>
                        {
                           buttonGreenOn.Enabled = true;
                        }));
                     }
                     catch (Exception ex1)
                     {
                        err = err != null ? new AggregateException(err, ex1) : ex1;
                     }
                     if (err != null)
                     {
                        Program.ShowErrorMessage(err, "Align Laser Error");
                     }
                  });
            }
         }
         catch (Exception ex)
         {
            buttonGreenOn.Enabled = true;
            Program.ShowErrorMessage(ex, "Oops.");
         }
      }

      private void chkUseSmoothing_CheckedChanged(object sender, EventArgs e)
      {
         UpdateSmoothingOptions();
      }
      #endregion


      #region Form  Code

      #region Others Hooks


      protected override void Dispose(bool disposing)
      {
         // Designer components are released only on explicit disposal, not from a finalizer.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion

      #endregion
   }
}
