namespace AnalysisStudio
{
    partial class ControlPanel
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlPanel
            // 
            this.CausesValidation = false;
            this.Name = "ControlPanel";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
