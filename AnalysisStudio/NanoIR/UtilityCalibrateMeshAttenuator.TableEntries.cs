/*
 * Defines the list entries a mesh attenuator calibration form shows and compares.
 * MeshCalibrationEntry holds one combined setting: a label, a power and one position per wheel,
 * stored in a MeshConfig. SingleMeshFilterEntry holds one wheel's position and power. Each class
 * raises PropertyChanged for "DisplayText" whenever a value changes, so a bound list redraws the
 * row text that ToString builds. The two comparers treat entries as duplicates by their positions
 * alone, so collections can drop repeats.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Lorvovia;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Controls;
using Lorvovia.Config;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateMeshAttenuator : Form
    {
        #region MeshCalibrationEntry

        /// <summary>
        /// Stores its label, power and positions in a private MeshConfig. Wheel indices and the
        /// uncalibrated flag are kept outside that config.
        /// </summary>
        public class MeshCalibrationEntry : INotifyPropertyChanged
        {
            #region Data

            private bool isUncalibrated;

            private int[] wheelIndices = null;

            private MeshConfig meshConfig = new MeshConfig();

            #endregion // ---------------------------------------------

            #region Constructors

            public MeshCalibrationEntry()
            { }

            /// <summary>
            /// Copies the config's values through the property setters. No handler can be attached
            /// yet, so no event is raised. The positions are copied into a new array, so later
            /// changes to the config's array do not reach this entry.
            /// </summary>
            public MeshCalibrationEntry(MeshConfig config)
            {
                Label = config.Label;
                Power = config.Power;
                WheelPositions = config.WheelPositions;
            }

            #endregion // -------------------------------------

            #region Properties

            public bool IsUncalibrated
            {
                get { return isUncalibrated; }
                set
                {
                    if (isUncalibrated != value)
                    {
                        isUncalibrated = value;
                        FireUpdate();
                    }
                }
            }

            public string Label
            {
                get { return meshConfig.Label; }
                set
                {
                    if (meshConfig.Label != value)
                    {
                        meshConfig.Label = value;
                        FireUpdate();
                    }
                }
            }

            public double Power
            {
                get { return meshConfig.Power; }
                set
                {
                    if (meshConfig.Power != value)
                    {
                        meshConfig.Power = value;
                        FireUpdate();
                    }
                }
            }

            /// <summary>
            /// The getter returns the stored array itself, so changes a caller makes through it
            /// raise no event. The setter always raises the event, even when the values are the
            /// same.
            /// </summary>
            public double[] WheelPositions
            {
                get { return meshConfig.WheelPositions; }
                set
                {
                    meshConfig.WheelPositions = new double[value.Length];
                    value.CopyTo(meshConfig.WheelPositions, 0);
                    FireUpdate();
                }
            }

            /// <summary>
            /// Stores a copy, so the caller's array stays separate. A null clears the indices,
            /// which hides the index part of the row text.
            /// </summary>
            public int[] WheelIndices
            {
                get { return wheelIndices; }
                set
                {
                    if (value == null)
                    { wheelIndices = null; }
                    else
                    {
                        wheelIndices = new int[value.Length];
                        value.CopyTo(wheelIndices, 0);
                    }
                    FireUpdate();
                }
            }
            #endregion // -------------------------------------------

            #region Fire Update

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Only "DisplayText" is raised, whichever property changed, because bound lists show
            /// only that text.
            /// </summary>
            private void FireUpdate()
            {
                if (null != PropertyChanged)
                { PropertyChanged(this, new PropertyChangedEventArgs("DisplayText")); }
            }

            public string DisplayText
            {
                get { return this.ToString(); }
            }

            /// <summary>
            /// For power 0.5 the text starts "      50 % ", right-aligned to width 8. Indices
            /// appear only when there is exactly one index per position. Index 1 is shown as 2,
            /// centred in three characters: "[ 2 ]". Position 1250 is centred in seven characters:
            /// "( 1250  )". If formatting throws, the base type text is returned instead.
            /// </summary>
            public override string ToString()
            {
                try
                {
                    string num = IsUncalibrated ? "<UNK>" : String.Format("{0:0.##}", 100 * Power);
                    string s = String.Format("{0, 8} % ", num);
                    if (WheelIndices != null && WheelPositions != null &&
                        WheelIndices.Length == WheelPositions.Length)
                    {
                        foreach (int i in WheelIndices)
                        {
                            num = String.Format("{0:0}", i + 1);
                            // The inner width (3 + length) / 2 right-aligns the number. The outer
                            // left-alignment to width 3 then pads the right side, which roughly
                            // centres it.
                            s += String.Format("[{0,-3}]", String.Format("{0," + ((3 + num.Length) / 2).ToString() + "}", num));
                        }
                        num += " ";
                    }
                    if (WheelPositions != null)
                    {
                        foreach (double d in WheelPositions)
                        {
                            num = String.Format("{0:0}", d);
                            s += String.Format("({0,-7})", String.Format("{0," + ((7 + num.Length) / 2).ToString() + "}", num));
                        }
                    }
                    return s;
                }
                catch
                {
                    return base.ToString();
                }
            }
            #endregion // --------------------------------------------
        }
        #endregion // ------------------------------------------------

        #region MeshCalibrationEntryComparer

        /// <summary>
        /// Two entries count as equal when their position arrays match element by element. Label,
        /// power, indices and the uncalibrated flag are ignored.
        /// </summary>
        public class MeshCalibrationEntryComparer : IEqualityComparer<MeshCalibrationEntry>
        {
            public bool Equals(MeshCalibrationEntry e1, MeshCalibrationEntry e2)
            {
                // A null array counts as length zero, so null and empty positions compare equal.
                int len1 = e1.WheelPositions == null ? 0 : e1.WheelPositions.Length;
                int len2 = e2.WheelPositions == null ? 0 : e2.WheelPositions.Length;
                if (len1 == len2)
                {
                    for (int idx = 0; idx < len1; idx++)
                    {
                        if (e1.WheelPositions[idx] != e2.WheelPositions[idx])
                            return false;
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Hashes the positions joined as text with no separator. Equal arrays give the same
            /// text and so the same hash.
            /// </summary>
            public int GetHashCode(MeshCalibrationEntry e)
            {
                if (e.WheelPositions != null)
                {
                    string str = "";
                    foreach (double d in e.WheelPositions)
                    { str += d.ToString(); }
                    return str.ToLower().GetHashCode();
                }
                else
                { return 0; }
            }
        }
        #endregion // --------------------------------------------------


        #region Wheel Enum
        // Indicates for which wheel the power and position are obtained.
        public enum Wheel
        {
            /// <summary>
            /// Stored zero-based. Row text adds one, so Wheel1 is shown as "Wheel 1".
            /// </summary>
            Wheel1 = 0,
            Wheel2 = 1
        };
        #endregion // ----------------------------------------------------


        #region SingleMeshFilterEntry

        /// <summary>
        /// Holds one wheel's calibrated position and power, plus an index used for display.
        /// </summary>
        public class SingleMeshFilterEntry : INotifyPropertyChanged
        {
            #region Data

            /// <summary>
            /// Starts as calibrated. IsUncalibrated exposes the inverse of this field.
            /// </summary>
            private bool calibrated = true;

            private Wheel wheel;

            private double power;

            private double position;

            private int index;

            #endregion // ----------------------------------------------

            #region Constructors

            public SingleMeshFilterEntry()
            { }


            // This constructor is used to convert the configuration information 
            // into the form used within the utility.
            public SingleMeshFilterEntry(Wheel wheel, Lorvovia.Config.MeshPosition config)
            {
                this.wheel = wheel;
                power = config.power;
                position = config.position;
            }

            #endregion // --------------------------------------------

            #region Properties

            public bool IsUncalibrated
            {
                get { return !calibrated; }
                set
                {
                    if (value != IsUncalibrated)
                    {
                        calibrated = !value;
                        FireUpdate();
                    }
                }
            }

            public Wheel Wheel
            {
                get { return wheel; }
                set
                {
                    if (value != wheel)
                    {
                        wheel = value;
                        FireUpdate();
                    }
                }
            }

            public double Power
            {
                get { return power; }
                set
                {
                    if (value != Power)
                    {
                        power = value;
                        FireUpdate();
                    }
                }
            }

            public double Position
            {
                get { return position; }
                set
                {
                    if (value != Position)
                    {
                        position = value;
                        FireUpdate();
                    }
                }
            }

            public int Index
            {
                get { return index; }
                set
                {
                    if (value != Index)
                    {
                        index = value;
                        FireUpdate();
                    }
                }
            }

            #endregion // --------------------------------------------

            #region Fire Update

            public event PropertyChangedEventHandler PropertyChanged;

            private void FireUpdate()
            {
                if (null != PropertyChanged)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DisplayText"));
                }
            }

            public string DisplayText
            {
                get { return this.ToString(); }
            }

            /// <summary>
            /// For example, Wheel2 with index 0, position 1250 and power 0.125 gives "Wheel 2 [ 1
            /// ]( 1250  ) 12.5 %". Power shows up to three decimals, and the position is centred in
            /// seven characters in the same way as in MeshCalibrationEntry.
            /// </summary>
            public override string ToString()
            {
                try
                {
                    string pos = String.Format("{0:0}", Position);
                    string posText = String.Format("{0,-7}", String.Format("{0," + ((7 + pos.Length) / 2).ToString() + "}", pos));
                    string power = IsUncalibrated ? "<UNK>" : String.Format("{0:0.###}", 100 * Power);
                    return String.Format("Wheel {0:0} [ {1:0} ]({2}) {3} %",
                        ((int)Wheel) + 1, Index + 1, posText, power);
                }
                catch
                {
                    return base.ToString();
                }
            }
            #endregion // --------------------------------------------

        }
        #endregion // -------------------------------------------------

        #region SingleMeshFilterEntryComparer

        /// <summary>
        /// Entries are duplicates when they share both the wheel and the position. Power, index and
        /// calibration state are ignored.
        /// </summary>
        public class SingleMeshFilterEntryComparer : IEqualityComparer<SingleMeshFilterEntry>
        {
            public bool Equals(SingleMeshFilterEntry e1, SingleMeshFilterEntry e2)
            {
                if (e1.Wheel.Equals(e2.Wheel))
                    return e1.Position.Equals(e2.Position);
                else
                    return false;
            }

            /// <summary>
            /// Builds the hash from the wheel name and the position text, the same two values that
            /// Equals compares.
            /// </summary>
            public int GetHashCode(SingleMeshFilterEntry e)
            {
                return (e.Wheel.ToString() + e.Position.ToString()).ToLower().GetHashCode();
            }
        }
        #endregion // --------------------------------------------------
    }

}
