/*
 * A user control that paints a two-pixel bevelled top and left edge plus a coloured title strip,
 * and reserves the area below that strip for its child controls. Setting the title or either
 * colour calls Invalidate so the next paint shows the change. Subclasses can override EnableInput
 * and KillThreads, and Dispose calls KillThreads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AnalysisStudio
{
	/// <summary>
	/// Panel with a title bar for the control side of the application.
	/// </summary>
	public partial class ControlPanel : System.Windows.Forms.UserControl
	{
		private string m_title = "Control Panel";
		private Color m_titleColor = Color.White;
		private Color m_titleTextColor = Color.Black;
		private System.TimeSpan m_timeoutThreadJoin = System.TimeSpan.FromSeconds(2.0);
		public ControlPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		public string Title
		{
			get{return m_title;}
			set{m_title = value; Invalidate();}
		}

		public Color TitleColor
		{
			get{return m_titleColor;}
			set{m_titleColor = value; Invalidate();}
		}
		public Color TitleTextColor
		{
			get{return m_titleTextColor;}
			set{m_titleTextColor = value; Invalidate();}
		}

		public System.TimeSpan TimeOutThreadJoin
		{
			get{return m_timeoutThreadJoin;}
			set{m_timeoutThreadJoin = value;}
		}

        public virtual void EnableInput(bool bEnable)
		{
			Enabled = bEnable;
		}

		/// <summary>
		/// Does nothing here; it is a hook for subclasses and runs from Dispose when disposing is
		/// true.
		/// </summary>
		public virtual void KillThreads()
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

			// KillThreads runs only after base disposal has finished, and never from the finaliser
			// path.
			if(disposing)
			{
				KillThreads();
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
			
			Graphics g = pe.Graphics;
			Pen pen = new Pen(Color.DarkBlue);
			Pen penW = new Pen(Color.White);
			// The outer edge is drawn dark blue at x=0 and y=0, with white one pixel inside, which
			// gives a bevel.
			g.DrawLine(pen, new Point(0, Height), new Point(0,0));
			g.DrawLine(pen, new Point(0, 0), new Point(Width, 0));
			g.DrawLine(penW, new Point(1, Height), new Point(1,1));
			g.DrawLine(penW, new Point(1, 1), new Point(Width, 1));
			
			// The strip covers rows 2 through 11.
			Rectangle r = new Rectangle(2, 2, Width-2, 10);
			SolidBrush brush = new SolidBrush(this.m_titleColor);
			g.FillRectangle(brush, r);

			SolidBrush bText = new SolidBrush(this.m_titleTextColor);
			Font bigFontMediumBold = new Font(this.Font.FontFamily, 7, FontStyle.Regular);
			g.DrawString(this.m_title, bigFontMediumBold, bText, 3, 0);
		}

		public override Rectangle DisplayRectangle
		{
			get 
			{
				// Child layout starts at row 14, below the strip. For a height of 100 this leaves
				// 86 rows for children.
				Rectangle r = new Rectangle(2,14, Width-2, Height-14);
				return r;
			}
		}

        
	}
}
