/*
 * Dockable tool window from the WeifenLuo docking library, titled Navigation Controls, that holds
 * no controls of its own; its designer settings load its icon from resources and request left-side
 * auto-hide docking.
 */
#region Using Directives

using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Win32;
#endregion

namespace AnalysisStudio
{
	public class ToolVestaControls : ToolWindow
	{
		#region Constructor Code

		public ToolVestaControls()
		{
			InitializeComponent();
		}
		#endregion

		#region Dispose Code

		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolVestaControls));
			this.SuspendLayout();
			// 
			// ToolVestaControls
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ToolVestaControls";
			this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockLeftAutoHide;
			this.TabText = "Navigation Controls";
			this.Text = "Navigation Controls";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
