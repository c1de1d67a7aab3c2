using System;

namespace Garvodor.OpusToolkitNet.Validation
{
    /// <summary>
    /// Provides functionality for measuring Alpha's Operational and Performance
    /// Validation Plugins.
    /// </summary>
    public class MeasureOVP
    {
        #region Member Variables

        /// <summary>
        /// used for OQ and PQ
        /// </summary>
        private string m_strUser_Comments = string.Empty;

        /// <summary>
        /// used for OQ and PQ
        /// </summary>
        private string m_strOVPPlugin = string.Empty;

        /// <summary>
        /// used for OQ and PQ
        /// </summary>
        private OVPPrintOptionsEnum m_OVPPrintOptions;

        #endregion

        #region Properties

        /// <summary>
        /// used for OQ and PQ. PQ requires the operator name to be entered.
        /// </summary>
        /// <value>User_Comments</value>
        public string User_Comments
        {
            get { return m_strUser_Comments; }
            set { m_strUser_Comments = value; }
        }

        /// <summary>
        /// Optional for overriding OVP Plugin file name. If this property is set,
        /// the PerformOQTest and PerformPQTest methods will use the file name
        /// provided instead of the default OPU file.
        /// </summary>
        public string OVPPlugin
        {
            set { m_strOVPPlugin = value; }
        }

        public OVPPrintOptionsEnum OVPPrintOptions
        {
            // If this is never set, the field stays DoNotPrint, the zero value.
            set { m_OVPPrintOptions = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Private method called by PerformOQTest and PerformPQTest
        /// </summary>
        /// <param name="channelNumber">Channel Number</param>
        /// <param name="isOQ">Is OQ test; Falce for PQ test</param>
        private void PerformTest(ushort channelNumber, bool isOQ = false)
        {
            // Channels outside 1 to 12 are rejected before the try block, so that exception
            // carries no command data.
            string command = string.Empty;
            // ensure valid input
            if (channelNumber < 1 || channelNumber > 12)
                throw new ArgumentOutOfRangeException("channelNumber", channelNumber, Globals.ERR5);

            try
            {
                // Null or empty OVPPlugin falls back to the default plugin for the test type.
                string pluginFile = m_strOVPPlugin;
                if (isOQ)
                {
                    if (string.IsNullOrEmpty(pluginFile))
                        pluginFile = "OVPPLUGIN_OQ.DLL";
                }
                else
                {
                    if (string.IsNullOrEmpty(pluginFile))
                        pluginFile = "OVPPLUGIN_PQ.DLL";
                }

                //print setting
                string printOptions = string.Empty;
                // DoNotPrint, and any undefined value, send an empty OV7.
                switch (m_OVPPrintOptions)
                {
                    case OVPPrintOptionsEnum.Print:
                        printOptions = "PRINT";
                        break;
                    case OVPPrintOptionsEnum.PrintAndShow:
                        printOptions = "PRINTSHOW";
                        break;
                    case OVPPrintOptionsEnum.PrintAndShowNoSpectra:
                        printOptions = "PRINTSKIPSPECSHOW";
                        break;
                    case OVPPrintOptionsEnum.Show:
                        printOptions = "SHOW";
                        break;
                    default:
                        printOptions = string.Empty;
                        break;
                }


                // Doubled braces produce literal braces, and PT1 is 0 for PQ and 1 for OQ. For
                // example, channel 2, Show and the default PQ plugin give MeasureOVP (0, {OV5='2',
                // OV6='', OV7='SHOW', PG1='OVPPLUGIN_PQ.DLL', PT1='0'});.
                command = string.Format("MeasureOVP (0, {{OV5='{0}', OV6='{1}', OV7='{2}', PG1='{3}', PT1='0'}});",
                                        channelNumber.ToString(), m_strUser_Comments, printOptions, pluginFile);

                //****************************
                // Operational Qualification
                //****************************
                if (isOQ)
                    command = string.Format("MeasureOVP (0, {{OV5='{0}', OV6='{1}', OV7='{2}', PG1='{3}', PT1='1'}});",
                                            channelNumber.ToString(), m_strUser_Comments, printOptions, pluginFile);

                //Connect to Opus
                var opus = new OPUSDde();
                // This is a single synchronous request, unlike AsynchMeasureOVP, so there is no
                // progress reporting and no way to abort.
                var result = opus.SendDde(command);

                if (!Functions.CheckResult(ref result)) throw new OpusException(command, result);

            }
            catch (Exception ex)
            {
                ex.Data.Add("channelNumber", channelNumber);
                ex.Data.Add("isOQ", isOQ);
                ex.Data.Add("Validation.MeasureOVP.PerformTest", command);
                throw;
            }
        }

        public void PerformPQTest(ushort channelNumber)
        {
            // Relies on the default isOQ of false.
            PerformTest(channelNumber);
        }

        public void PerformOQTest(ushort channelNumber)
        {
            PerformTest(channelNumber, true);
        }

        #endregion

        #region Enums

        public enum OVPPrintOptionsEnum
        {
            DoNotPrint,
            Print,
            Show,
            PrintAndShow,
            PrintAndShowNoSpectra
        }

        #endregion
    }
}
