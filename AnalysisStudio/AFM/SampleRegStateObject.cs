/*
 * Pairs a sample-registration state with a label, so the combo boxes show readable text while code
 * reads the state back by the explicit cast. Equality compares both label and state, so a fresh
 * instance from List matches the item already held by a combo box.
 */
using System;
using System.Collections.Generic;

namespace AnalysisStudio.AFM
{
    // A sample-registration state as an item of the panels' combo boxes ("Stage" / "Sample" coordinates).
    public class SampleRegStateObject : IEquatable<SampleRegStateObject>
    {
        private SampleRegistration state;
        private string label;

        public SampleRegStateObject(string label, SampleRegistration state)
        {
            this.label = label;
            this.state = state;
        }

        public static explicit operator SampleRegistration(SampleRegStateObject obj) { return obj.state; }

        public static IEnumerable<SampleRegStateObject> List
        {
            get
            {
                yield return new SampleRegStateObject("Stage Coords.", SampleRegistration.Off);
                yield return new SampleRegStateObject("Sample Coords.", SampleRegistration.On);
            }
        }

        public bool Equals(SampleRegStateObject obj)
        {
            return obj != null && string.Equals(label, obj.label) && state.Equals(obj.state);
        }

        public override bool Equals(object obj) { return Equals(obj as SampleRegStateObject); }

        /// <summary>
        /// Hashing by state alone agrees with Equals, since equal objects share the same state.
        /// </summary>
        public override int GetHashCode() { return state.GetHashCode(); }

        public override string ToString() { return string.IsNullOrEmpty(label) ? state.ToString() : label; }
    }
}
