using System;
using System.Collections.Generic;

using NationalInstruments.UI;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// Definition of a particular sweep waveform shape.
    /// </summary>
    public class WaveformShapeDefinition
    {
        /// <summary>
        /// User friendly string of the predefined waveform shape
        /// If this string has no length, the standard shape name will be used. 
        /// </summary>
        private string username;

        /// <summary>
        /// Predefined waveform shape.
        /// </summary>
        private WaveformShape shape;

        /// <summary>
        /// Constructor for the predefined shape definition.
        /// </summary>
        /// <param name="username">The user friendly string.</param>
        /// <param name="shape">The predefined waveform shape.</param>
        public WaveformShapeDefinition(string username, WaveformShape shape)
        {
            // The user name may be null or blank. ToString then falls back to the shape name.
            this.username = username;
            this.shape = shape;
        }

        /// <summary>
        /// Returns a string that represents the current shape definition.
        /// </summary>
        /// <returns>The user friendly string if it exists.  If nothing is in the user name 
        ///          the standard shape name is returned. </returns>
        public override string ToString()
        {
            // A whitespace-only name also falls back. For example, " " with WaveformShape.Line
            // displays "Line".
            if (String.IsNullOrWhiteSpace(this.username))
                return shape.ToString();
            else
                return this.username;
        }

        /// <summary>
        /// The user friendly display string.
        /// </summary>
        public string UserName
        {
            get { return username; }
        }

        /// <summary>
        /// The predefined waveform shape.
        /// </summary>
        public WaveformShape Shape
        {
            get { return shape; }
        }
    }

    /// <summary>
    /// List of waveform shapes available for sweeps.
    /// </summary>
    public class WaveformShapeList
    {
        /// <summary>
        /// Returns the shape definition associated with the input waveform shape.
        /// </summary>
        /// <param name="shape">Waveform shape.</param>
        /// <returns>WaveformShapeDefinition when waveform is found.  Otherwise null is returned.</returns>
        public static WaveformShapeDefinition Get(WaveformShape shape)
        {
            // Find returns the first definition with a matching shape, or null when the shape is
            // not in Items. Because Items is a public mutable list, a duplicate added later is
            // never returned, and callers must handle null.
            WaveformShapeDefinition retValue = Items.Find(delegate(WaveformShapeDefinition v) { return shape == v.Shape; });

            return retValue;
        }

        /// <summary>
        /// List of available waveform shapes that can be used for a sweep.
        /// </summary>
        public static List<WaveformShapeDefinition> Items = new List<WaveformShapeDefinition>() 
        {
            new WaveformShapeDefinition("Linear", WaveformShape.Line),
            new WaveformShapeDefinition("Sinusoid", WaveformShape.Sinusoid),
            new WaveformShapeDefinition("Sigmoid", WaveformShape.Sigmoid)
        };
    }
}
