/*
 * Defines the base type for plot items that are reset, disposed and rendered through a PlotDevice,
 * with each derived class supplying those three operations for its device. Duplicate returns null
 * unless a derived class overrides it. Each object carries a visibility flag, true by default, and
 * a list of name/value PlotTag entries.
 */
using System;
using System.Collections.Generic;

namespace Lorvovia.Plot
{
    // Use this class like an interface to create 3d objects
    // for rendering on the screen...
    //
    // Implement its abstract functions to produce polymorphic
    // rendering:  add new objects, render differently on
    // different platforms & devices...
    public abstract class PlotObject
    {
        private bool m_visible = true;
        public abstract void Reset(PlotDevice device);
        public abstract void Dispose(PlotDevice device);
        public abstract void Render(PlotDevice device);
        public virtual PlotObject Duplicate() { return null; }
        public virtual bool Visible
        {
			get 
			{ 
				return m_visible; 
			}
            set 
			{ 
				m_visible = value; 
			}
        }
        #region Tags
        protected List<PlotTag> m_tags = new List<PlotTag>();
        public virtual List<PlotTag> Tags
        {
            get
            {
                return m_tags;
            }
        }
        /// <summary>
        /// Appends rather than replaces, so calling it twice adds every tag twice. Both lists are
        /// reached through the virtual Tags property. The copies are new PlotTag objects, but each
        /// Value reference is carried over as is.
        /// </summary>
        public virtual void CopyTagsFrom(PlotObject other)
        {
            foreach (PlotTag tag in other.Tags)
            {
                Tags.Add(new PlotTag(tag.Name, tag.Value));
            }
        }
        #endregion

        protected PlotObject() { }
    }
    public class PlotTag : ICloneable
    {
        public string Name = "";
        public object Value;

        public PlotTag()
        {

        }
        public PlotTag(string name, object value)
        {
            Name = name;
            Value = value;
        }
        public PlotTag(PlotTag obj)
        {
            Copy(obj);
        }
        public void Copy(PlotTag obj)
        {
            Name = obj.Name;
            Value = obj.Value;
        }
        /// <summary>
        /// The clone is a new tag holding the same Value reference, so a mutable Value object is
        /// still shared between the original and the clone.
        /// </summary>
        public Object Clone()
        {
            return new PlotTag(Name, Value);
        }
    }
}
