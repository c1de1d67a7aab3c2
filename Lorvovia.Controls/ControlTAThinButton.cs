using System.Drawing;
using System.Windows.Forms;


namespace Lorvovia.Controls
{
    public class ControlTAThinButton : System.Windows.Forms.Button
    {

        //Text drawn centered on the thin button
        public string m_thinText = "";

        /// <summary>
        /// Default Constructor.
        /// </summary>
        ///    
        public ControlTAThinButton() : base()
        {
        }

        // Override the method to paint the buttons.
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pevent)
        {
            // The standard button face is painted first, so the thin text is drawn on top of it.
            base.OnPaint(pevent);

            Graphics g = pevent.Graphics; // use buttons context to draw the text.       

            System.Drawing.SizeF sizeOfText = g.MeasureString(m_thinText, this.Font);
            // Centres the text. A 100 pixel wide button with 40 pixel wide text gives an xPos of
            // 30.
            float xPos = 0.5f * Width - sizeOfText.Width * 0.5f;
            float yPos = 0.5f * Height - sizeOfText.Height * 0.5f;

            g.DrawString(m_thinText, this.Font, SystemBrushes.WindowText, new System.Drawing.PointF(xPos, yPos));
        }


        public string ThinText
        {
            get {return m_thinText; }
            set { m_thinText = value; }
        }

       
    }
}
