/*
 * A plot object that shows a bitmap over a width and height; derived classes recompute their
 * coordinates in UpdateCoordinates, which runs after every size change.
 */
using System.Drawing;

namespace Lorvovia.Plot
{
    public abstract class PlotObjectBitmapTile : PlotObject
    {
        public abstract void UpdateCoordinates();
        protected float m_width  = 10.0f;
        protected float m_height = 10.0f;

        public Bitmap Bmp;

        /// <summary>
        /// The default tile is 10 by 10 plot units showing a single white pixel. UpdateCoordinates
        /// is called from this base constructor, so it runs before any derived constructor body.
        /// </summary>
        public PlotObjectBitmapTile()
        {
            Bmp = new Bitmap(1, 1);
            Bmp.SetPixel(0, 0, Color.White);
            UpdateCoordinates();
        }
        public PlotObjectBitmapTile(float width, float height, Bitmap bmp)
        {
            Width = width;
            Height = height;
            Bmp = bmp;
            UpdateCoordinates();
        }
        public virtual float Width 
		{ 
			get 
			{ 
				return m_width;  
			} 
			set 
			{ 
				m_width = value;  
				UpdateCoordinates(); 
			}
		}
        public virtual float Height 
		{ 
			get 
			{ 
				return m_height; 
			} 
			set 
			{ 
				m_height = value; 
				UpdateCoordinates(); 
			}
		}
    }
}
