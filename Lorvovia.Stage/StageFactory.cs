/*
 * Builds stage positioners by turning a per-axis type string into a concrete axis bound to a
 * communication object. Each CreateStage overload calls CreateAxis three times, once each for X, Y
 * and Z, and hands the results to a StagePositioner. Overloads differ in whether the three axes
 * share one StageCom or get one each, and in whether MOTORINFO is attached afterwards. A null type
 * string yields a null axis, which StagePositioner treats as an absent axis. A type string that
 * names a known actuator but comes with a StageCom of the wrong kind raises an exception rather
 * than producing an axis.
 */
using System;

namespace Lorvovia.Stage
{
    public class StageFactory
    {
        /// <summary>
        /// Process-wide static flag behind EnableLogfile, true until a caller sets it; the code in
        /// this class does not read it.
        /// </summary>
        static bool m_logEnabled = true;

        public static bool EnableLogfile
        {
            get
            {
                return m_logEnabled;
            }
            set
            {
                m_logEnabled = value;
            }
        }

        /// <summary>
        /// All three axes get the same StageCom instance, so each axis type must accept that one
        /// object; mixing, say, "AllMotion" and "Thorlabs" here always throws.
        /// </summary>
        public static StagePositioner CreateStage(
            StageCom stageCom,
            string xType,
            string yType,
            string zType)
        {
            return new StagePositioner(
                CreateAxis(stageCom, xType),
                CreateAxis(stageCom, yType),
                CreateAxis(stageCom, zType));
        }

        /// <summary>
        /// Same shared StageCom as the overload above, but each created axis also gets its
        /// MOTORINFO, which is assigned after construction.
        /// </summary>
        public static StagePositioner CreateStage(
            StageCom stageCom,
            MOTORINFO xInfo, string xType,
            MOTORINFO yInfo, string yType,
            MOTORINFO zInfo, string zType)
        {
            StageAxis sx = CreateAxis(stageCom, xType);
            // CreateAxis returns null only for a null type string, so this guard leaves an absent
            // axis absent instead of dereferencing it; the matching info is then discarded.
            if (sx != null)
            {
                sx.AxisInfo = xInfo;
            }
            StageAxis sy = CreateAxis(stageCom, yType);
            if (sy != null)
            {
                sy.AxisInfo = yInfo;
            }
            StageAxis sz = CreateAxis(stageCom, zType);
            if (sz != null)
            {
                sz.AxisInfo = zInfo;
            }
            return new StagePositioner(sx, sy, sz);
        }

        /// <summary>
        /// Per-axis StageCom variant, for when X, Y and Z sit on different controllers or links;
        /// each com is checked only against its own axis type.
        /// </summary>
        public static StagePositioner CreateStage(
                    StageCom xStageCom,
                    MOTORINFO xInfo, string xType,
                    StageCom yStageCom,
                    MOTORINFO yInfo, string yType,
                    StageCom zStageCom,
                    MOTORINFO zInfo, string zType)

        {
            StageAxis sx = CreateAxis(xStageCom, xType);
            if (sx != null)
            {
                sx.AxisInfo = xInfo;
            }
            StageAxis sy = CreateAxis(yStageCom, yType);
            if (sy != null)
            {
                sy.AxisInfo = yInfo;
            }
            StageAxis sz = CreateAxis(zStageCom, zType);
            if (sz != null)
            {
                sz.AxisInfo = zInfo;
            }
            return new StagePositioner(sx, sy, sz);
        }

        /// <summary>
        /// Per-axis StageCom without MOTORINFO; each axis is built with whatever info it gets on
        /// its own.
        /// </summary>
        public static StagePositioner CreateStage(
                StageCom xStageCom,
                string xType,
                StageCom yStageCom,
                string yType,
                StageCom zStageCom,
                string zType)
        {
            return new StagePositioner(
                CreateAxis(xStageCom, xType),
                CreateAxis(yStageCom, yType),
                CreateAxis(zStageCom, zType));
        }

        /// <summary>
        /// Maps a type name to an axis class, matching case-insensitively with the invariant
        /// culture, so "allmotion" and "ALLMOTION" both select the AllMotion branch. Each branch
        /// checks the com with GetType() equality, so a subclass of the required StageCom type is
        /// rejected. Examples: (null, "AllMotion") throws; (null, "ProScanIII") returns a
        /// StageAxisPrior with a null com.
        /// </summary>
        public static StageAxis CreateAxis(
            StageCom stageCom,
            string type)
        {
            // A null type means "no axis on this position"; callers rely on this null rather than
            // on an exception.
            if (type == null)
            {
                return null;
            }

            if (String.Equals(type, "AllMotion", StringComparison.InvariantCultureIgnoreCase))
            {
                if ((stageCom != null) && (stageCom.GetType() == typeof(StageComAllMotion)))
                {
                    StageComAllMotion stageComAM = (StageComAllMotion)stageCom;
                    StageAxisAllMotion stageAM = new StageAxisAllMotion(stageComAM);
                    return stageAM;
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "Nanoscope", StringComparison.InvariantCultureIgnoreCase))
            {
                if ((stageCom != null) && (stageCom.GetType() == typeof(StageComNanoscope)))
                {
                    StageComNanoscope stageComNano = (StageComNanoscope)stageCom;
                    StageAxisNanoscope stageNano = new StageAxisNanoscope(stageComNano);
                    return stageNano;
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "IR6455", StringComparison.InvariantCultureIgnoreCase))
            {
                // This branch, like "EZ4AXISIR6455" and "ProScanIII", also accepts a null com and
                // passes null on to the axis constructor.
                if ((stageCom == null) || (stageCom.GetType() == typeof(StageComIR6455)))
                {
                    StageComIR6455 stageComIR6455 = null;
                    if (stageCom != null)
                    {
                        stageComIR6455 = (StageComIR6455)stageCom;
                    }
                    return new StageAxisIR6455(stageComIR6455);
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "EZ4AXIS_Serial", StringComparison.InvariantCultureIgnoreCase))
            {
                if ((stageCom != null) && (stageCom.GetType() == typeof(StageComSerial)))
                {
                    // The exact-type check above guarantees the as-cast succeeds here, so the axis
                    // always gets a non-null StageComSerial.
                    return new StageAxisEZ4AXISSerial(stageCom as StageComSerial);
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "EZ4AXISIR6455", StringComparison.InvariantCultureIgnoreCase))
            {
                // When stageCom is null, the as-cast also gives null, so the axis is built without
                // a com object.
                if ((stageCom == null) || (stageCom.GetType() == typeof(StageComIR6455)))
                {
                    return new StageAxisEZ4AXISIR6455(stageCom as StageComIR6455);
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "EZHR17EN_Serial", StringComparison.InvariantCultureIgnoreCase))
            {
                if ((stageCom != null) && (stageCom.GetType() == typeof(StageComSerial)))
                {
                    return new StageAxisEZHR17ENSerial(stageCom as StageComSerial);
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "EZHR17EN_IR6455", StringComparison.InvariantCultureIgnoreCase))
            {
                // Unlike the "EZ4AXISIR6455" branch, this one requires a non-null StageComIR6455.
                if ((stageCom != null) && (stageCom.GetType() == typeof(StageComIR6455)))
                {
                    return new StageAxisEZHR17ENIR6455(stageCom as StageComIR6455);
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "ProScanIII", StringComparison.InvariantCultureIgnoreCase))
            {
                if ((stageCom == null) || (stageCom.GetType() == typeof(StageComSerial)))
                {
                    return new StageAxisPrior(stageCom as StageComSerial);
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "Thorlabs", StringComparison.InvariantCultureIgnoreCase))
            {
                if ((stageCom != null) && (stageCom.GetType() == typeof(StageComThorlabs)))
                {
                    StageComThorlabs stageComThorlabs = (StageComThorlabs)stageCom;
                    StageAxisThorlabs stageAxisThorlabs = new StageAxisThorlabs(stageComThorlabs);
                    return stageAxisThorlabs;
                }
                else
                {
                    throw new Exception("Invalid StageCom configuration for Axis " );
                }
            }
            else if (String.Equals(type, "none", StringComparison.InvariantCultureIgnoreCase))
            {
                return new StageAxisNone(stageCom);
            }
            // Every name not matched above ends here, and the exception message includes the
            // offending text.
            throw new Exception(string.Format("Unrecognized stage-axis actuator type: '{0}'", type ?? "<null>"));
        }
    }

}
