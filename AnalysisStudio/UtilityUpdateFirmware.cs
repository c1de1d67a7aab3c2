/*
 * Dialog that writes new firmware to the NanoTA controller through the hardware interface it is
 * given. Pressing Update starts two background threads that share the m_loading flag. The loader
 * thread chooses a hex file by controller type, or through a file dialog if Ctrl+Alt is held, and
 * calls LoadNewFirmware. The meter thread polls the percent complete every 250 ms to drive the
 * progress bar. Both threads touch controls only through helpers that marshal onto the UI thread.
 * When loading ends, Update and Cancel are replaced by OK along with a power-cycle or failure
 * message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using AnalysisStudio.NanoTA;


namespace AnalysisStudio
{
  public class UtilityUpdateFirmware : Form
  {
    #region thread delegates
    private delegate void UpdateProgressCallback( double percentComplete );
    private delegate void CompleteCallback();
    private delegate void UpdateLabelCallback( Label label, string text );
    #endregion

    private HardwareInterfaceNanoTA hardwareInterface;

    Thread m_loadFirmwareThread;

    Thread m_meterThread;

    /// <summary>
    /// Set before either thread starts. The meter loop runs while it is true, and the loader or
    /// Cancel clears it.
    /// </summary>
    bool m_loading;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ProgressBar m_pbarLoad;
    private System.Windows.Forms.Button m_btnUpdate;
    private System.Windows.Forms.Button m_btnCancel;
    private System.Windows.Forms.Label m_lblInstructions;
    private System.Windows.Forms.Label m_lblWarning;
    private System.Windows.Forms.Label m_lblStatus;
    private System.Windows.Forms.Button m_btnOK;

    public UtilityUpdateFirmware( HardwareInterfaceNanoTA hwr )
    {
      InitializeComponent();

      hardwareInterface = hwr;
    }

    /// <summary>
    /// Both buttons are disabled so that a second load cannot start and the dialog cannot be
    /// dismissed mid-load. The meter thread starts first so that progress is shown from the
    /// beginning.
    /// </summary>
    private void m_btnUpdate_Click( object sender, EventArgs e )
    {      
      m_btnUpdate.Enabled = false;
      m_btnCancel.Enabled = false;
      

      m_loading = true;

      m_meterThread = new Thread(MeterThread);
      m_meterThread.IsBackground = true;
      m_meterThread.Name = "Meter load new firmware progress";
      m_meterThread.Start();

      m_loadFirmwareThread = new Thread( UpdateThread );
      m_loadFirmwareThread.IsBackground = true;
      m_loadFirmwareThread.Name = "load new firmware";
      // STA is needed because this thread may show OpenFileDialog, which requires a
      // single-threaded apartment.
      m_loadFirmwareThread.SetApartmentState(System.Threading.ApartmentState.STA);
      m_loadFirmwareThread.Start();
    }

    private void m_btnCancel_Click( object sender, EventArgs e )
    {

    }

    /// <summary>
    /// The cast truncates, e.g. 99.7 shows as 99; a value outside the bar's Minimum–Maximum range
    /// throws when assigned.
    /// </summary>
    private void UpdateProgress( double percentComplete )
    {
      if ( this.InvokeRequired )
      {
        UpdateProgressCallback cb = new UpdateProgressCallback( UpdateProgress );
        this.Invoke( cb, new object[] { percentComplete } );
      }
      else
      {
        m_pbarLoad.Value = (int)percentComplete;
      }
    }

    /// <summary>
    /// Checks InvokeRequired on the label itself and re-enters on that label's thread with the same
    /// arguments.
    /// </summary>
    private void UpdateLabel( Label label, string text )
    {
      if ( label.InvokeRequired )
      {
        UpdateLabelCallback cb = new UpdateLabelCallback( UpdateLabel );
        label.Invoke( cb, new object[] { label, text } );
      }
      else
      {
        label.Text = text;
      }
    }

    /// <summary>
    /// Complete and Fail differ only in the instruction text and both reuse CompleteCallback; OK
    /// sits where Cancel was and has DialogResult.OK.
    /// </summary>
    private void Complete()
    {
      if ( this.InvokeRequired )
      {
        CompleteCallback cb = new CompleteCallback( Complete );
        this.Invoke( cb );
      }
      else
      {
        m_btnUpdate.Visible = false;
        m_btnCancel.Visible = false;
        m_btnOK.Visible = true;
        m_lblWarning.Visible = false;
        m_lblInstructions.Text = "The power on the controller must be cycled to complete the update. \nPress OK when you have done this.";
      }
    }

    private void Fail()
    {
      if ( this.InvokeRequired )
      {
        CompleteCallback cb = new CompleteCallback( Fail );
        this.Invoke( cb );
      }
      else
      {
        m_btnUpdate.Visible = false;
        m_btnCancel.Visible = false;
        m_btnOK.Visible = true;
        m_lblWarning.Visible = false;
        m_lblInstructions.Text = "The update has failed.  \nPlease try again or contact the manufacturer.";
      }
    }

    /// <summary>
    /// Reached only when the file dialog is dismissed. It re-enables both buttons and clears the
    /// flag so that the meter loop ends.
    /// </summary>
    private void Cancel()
    {
      if ( this.InvokeRequired )
      {
        CompleteCallback cb = new CompleteCallback( Cancel );
        this.Invoke( cb );
      }
      else
      {
        m_btnUpdate.Enabled = true;
        m_btnCancel.Enabled = true;
        m_loading = false;
      }
    }

    private void UpdateThread()
    {
      string fileName = "";

      // Control.ModifierKeys is read when the thread runs, so Ctrl+Alt must still be held just
      // after the click.
      if (ModifierKeys == (Keys.Control | Keys.Alt))
      {
        OpenFileDialog ofd = new OpenFileDialog();
        ofd.Filter = "Firmware File (*.hex)|*.hex";
        ofd.InitialDirectory = Program.FilePath("");

        if (ofd.ShowDialog() != DialogResult.OK)
        {
          Cancel();
          return;
        }

        fileName = ofd.FileName;
      }
      else if (hardwareInterface is HardwareInterfaceNanoTA6711 )
      {
        fileName = Program.FilePath("nanoTA6711.hex");
      }
      else if (hardwareInterface is HardwareInterfaceNanoTA6455 )
      {
        fileName = Program.FilePath("IR6455.hex");
      }
      else
      {
        throw new Exception("Unknown controller type.");
      }

      UpdateLabel(m_lblStatus, "Loading");

      // Blocks this thread until loading ends; true selects the power-cycle message and false the
      // failure message.
      bool status = hardwareInterface.LoadNewFirmware(fileName);

      if (status)
      {
        Complete();
      }
      else
      {
        Fail();
      }

      // Clearing the flag also stops the meter loop if it has not reached 100 and returned on its
      // own.
      m_loading = false;
    }

    private double GetPercentComplete()
    {
      return hardwareInterface.FirmwareUpdatePercentComplete;
    }

    private void MeterThread()
    {
      while (m_loading)
      {
        double p = GetPercentComplete();
        UpdateProgress(p);

        Thread.Sleep(250);

        // After the interface reports 100, the bar runs a timed 40-step sweep rather than reading
        // the hardware: step i shows i × 100/39 (i = 1 gives 2.56), so the sweep lasts about 10 s
        // and then returns whatever the flag holds.
        if (p >= 100)
        {
          UpdateLabel(m_lblStatus, "Updating flash memory");

          for ( int i = 0; i < 40; i++ )
          {
            double p1 = i * (100.0 / 39.0);
            UpdateProgress(p1);
            Thread.Sleep(250);
          }

          UpdateLabel(m_lblStatus, "updated");

          return;
        }
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Releases the designer component container, if one was created, before the base form
      // disposes its controls.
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
      this.m_pbarLoad = new System.Windows.Forms.ProgressBar();
      this.m_btnUpdate = new System.Windows.Forms.Button();
      this.m_btnCancel = new System.Windows.Forms.Button();
      this.m_lblInstructions = new System.Windows.Forms.Label();
      this.m_lblWarning = new System.Windows.Forms.Label();
      this.m_lblStatus = new System.Windows.Forms.Label();
      this.m_btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_pbarLoad
      // 
      this.m_pbarLoad.Location = new System.Drawing.Point(15, 75);
      this.m_pbarLoad.Name = "m_pbarLoad";
      this.m_pbarLoad.Size = new System.Drawing.Size(416, 28);
      this.m_pbarLoad.TabIndex = 0;
      // 
      // m_btnUpdate
      // 
      this.m_btnUpdate.Location = new System.Drawing.Point(275, 109);
      this.m_btnUpdate.Name = "m_btnUpdate";
      this.m_btnUpdate.Size = new System.Drawing.Size(75, 23);
      this.m_btnUpdate.TabIndex = 1;
      this.m_btnUpdate.Text = "Update";
      this.m_btnUpdate.UseVisualStyleBackColor = true;
      this.m_btnUpdate.Click += new System.EventHandler(this.m_btnUpdate_Click);
      // 
      // m_btnCancel
      // 
      this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_btnCancel.Location = new System.Drawing.Point(356, 109);
      this.m_btnCancel.Name = "m_btnCancel";
      this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
      this.m_btnCancel.TabIndex = 2;
      this.m_btnCancel.Text = "Cancel";
      this.m_btnCancel.UseVisualStyleBackColor = true;
      this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
      // 
      // m_lblInstructions
      // 
      this.m_lblInstructions.AutoSize = true;
      this.m_lblInstructions.Location = new System.Drawing.Point(12, 9);
      this.m_lblInstructions.Name = "m_lblInstructions";
      this.m_lblInstructions.Size = new System.Drawing.Size(272, 13);
      this.m_lblInstructions.TabIndex = 3;
      this.m_lblInstructions.Text = "When you are ready to update, press the update button.";
      // 
      // m_lblWarning
      // 
      this.m_lblWarning.AutoSize = true;
      this.m_lblWarning.Location = new System.Drawing.Point(12, 25);
      this.m_lblWarning.Name = "m_lblWarning";
      this.m_lblWarning.Size = new System.Drawing.Size(423, 13);
      this.m_lblWarning.TabIndex = 4;
      this.m_lblWarning.Text = "WARNING: do not turn off the power or shut down the software while system is upda" +
    "ting";
      // 
      // m_lblStatus
      // 
      this.m_lblStatus.AutoSize = true;
      this.m_lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_lblStatus.Location = new System.Drawing.Point(12, 59);
      this.m_lblStatus.Name = "m_lblStatus";
      this.m_lblStatus.Size = new System.Drawing.Size(43, 13);
      this.m_lblStatus.TabIndex = 5;
      this.m_lblStatus.Text = "Ready";
      // 
      // m_btnOK
      // 
      this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.m_btnOK.Location = new System.Drawing.Point(356, 109);
      this.m_btnOK.Name = "m_btnOK";
      this.m_btnOK.Size = new System.Drawing.Size(75, 23);
      this.m_btnOK.TabIndex = 6;
      this.m_btnOK.Text = "OK";
      this.m_btnOK.UseVisualStyleBackColor = true;
      this.m_btnOK.Visible = false;
      // 
      // UtilityUpdateFirmware
      // 
      this.AcceptButton = this.m_btnOK;
      this.CancelButton = this.m_btnCancel;
      this.ClientSize = new System.Drawing.Size(443, 153);
      this.ControlBox = false;
      this.Controls.Add(this.m_lblStatus);
      this.Controls.Add(this.m_lblWarning);
      this.Controls.Add(this.m_lblInstructions);
      this.Controls.Add(this.m_btnCancel);
      this.Controls.Add(this.m_btnUpdate);
      this.Controls.Add(this.m_pbarLoad);
      this.Controls.Add(this.m_btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "UtilityUpdateFirmware";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Update Controller Firmware";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
