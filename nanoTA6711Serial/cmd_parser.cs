/*
 * Emulates a device's text command interface. ProcessCommand takes one command line, matches its
 * first word against a table of names and abbreviations, and returns the line echoed back followed
 * by the handler's reply. Most handlers only acknowledge with "OK". The ramp handlers share static
 * state: rampTime and rampResolution rebuild m_dataBuffer from the 512-point m_rampBuffer,
 * readDataSignal reports that buffer's last sample, and rampStart arms a WinForms timer whose
 * single tick sets the ramp state to TRIGGERED or STOPPED depending on triggerChannel. All state
 * is static, so every caller shares it.
 */
using System;
using System.Windows.Forms;

namespace nanoTA6711Serial
{
    /// <summary>
    /// One row of the command table: the full name, an abbreviation, the handler that receives the
    /// text after the matched word, and a syntax line.
    /// </summary>
    internal class tsCmdTbl
    {
        public string cmnd;
        public string abbr;
        public CMD_FUNCTION func;
        public string help;
        public tsCmdTbl(string c, string a, CMD_FUNCTION f, string h) { cmnd = c; abbr = a; func = f; help = h; }
    }

    internal class CmdParser
    {
        /// <summary>
        /// Source waveform of exactly 512 samples; UpdateRampData resamples it into m_dataBuffer.
        /// </summary>
        static public UInt16[] m_rampBuffer = new UInt16[512];

        /// <summary>
        /// Stays null until a rampTime or rampResolution command rebuilds it with a positive point
        /// count.
        /// </summary>
        static public UInt16[] m_dataBuffer = null; 
        /// <summary>
        /// Points per second; multiplied by m_rampTime in seconds to size m_dataBuffer, so the
        /// defaults give 512 * 0.010 = 5.12, truncated to 5 points.
        /// </summary>
        static public int m_rampResolution = 512;
        static public int m_rampTime = 10;
        static public RampState m_rampState = RampState.STOPPED;
        /// <summary>
        /// Set by triggerChannel and read only when the trigger timer ticks, choosing TRIGGERED
        /// over STOPPED.
        /// </summary>
        static bool m_fakeTrigger = false;
        /// <summary>
        /// Replaced by a fresh instance on every rampStart.
        /// </summary>
        static Timer m_triggerTimer = new Timer();

        /// <summary>
        /// Scanned in order until the entry whose handler is null, and the scan stops at the first
        /// match, so when two entries share an abbreviation ("rs" here) only the earlier one
        /// (rampStart) is reached.
        /// </summary>
        static private tsCmdTbl[] m_commands = 
        {
            new tsCmdTbl( "help", "?", new CMD_FUNCTION(process_help), "SYNTAX:  help\r\n" ),
            new tsCmdTbl( "ver", "v", new CMD_FUNCTION(process_ver), "SYNTAX:  ver\r\n" ),
            new tsCmdTbl( "echo", "e", new CMD_FUNCTION(process_echo), "SYNTAX: echo 1\r\n" ),
            new tsCmdTbl( "inp1", "i1", new CMD_FUNCTION(set_input_1), "SYNTAX: inp1 val\r\n" ),
            new tsCmdTbl( "inp2", "i2", new CMD_FUNCTION(set_input_2), "SYNTAX: inp2 val\r\n" ),
            new tsCmdTbl( "writeGPIO", "wg", new CMD_FUNCTION(write_gpio), "SYNTAX: writeGPIO 0xVal\r\n" ),
            new tsCmdTbl( "dac1", "d1", new CMD_FUNCTION(set_dac_1), "SYNTAX: dac1 [data signal] \r\nOPTIONS: Vheat, Vi, Vs, Vr, Vpwr, Vdef, Vsmpvref, PwrDelta, FbOut, Zero, Test\r\n" ),
            new tsCmdTbl( "dac2", "d2", new CMD_FUNCTION(set_dac_2), "SYNTAX: dac2 [data signal] \r\nOPTIONS: Vheat, Vi, Vs, Vr, Vpwr, Vdef, Vsmpvref, PwrDelta, FbOut, Zero, Test\r\n" ),
            new tsCmdTbl( "readChannel", "rc", new CMD_FUNCTION(read_channel), "SYNTAX: readChannel [channel]\r\n" ),
            new tsCmdTbl( "readDataSignal", "rds", new CMD_FUNCTION(read_datasignal), "SYNTAX: readDataSignal [datasignal]\r\n" ),
            new tsCmdTbl( "readADC0", "r0", new CMD_FUNCTION(read_adc_0), "SYNTAX: readADC0\r\n" ),
            new tsCmdTbl( "readADC1", "r1", new CMD_FUNCTION(read_adc_1), "SYNTAX: readADC1\r\n" ),
            new tsCmdTbl( "readADC2", "r2", new CMD_FUNCTION(read_adc_2), "SYNTAX: readADC1\r\n" ),
            new tsCmdTbl( "readADC3", "r3", new CMD_FUNCTION(read_adc_3), "SYNTAX: readADC1\r\n" ),
            new tsCmdTbl( "channel1", "c1", new CMD_FUNCTION(channel_1), "SYNTAX: channel1 [data signal] \r\nOPTIONS: Vheat, Vi, Vs, Vr, Vpwr, Vdef, Vsmpvref, PwrDelta, FbOut, Zero, Test\r\n"),
            new tsCmdTbl( "channel2", "c2", new CMD_FUNCTION(channel_2), "SYNTAX: channel2 [data signal] \r\nOPTIONS: Vheat, Vi, Vs, Vr, Vpwr, Vdef, Vsmpvref, PwrDelta, FbOut, Zero, Test\r\n"),
            new tsCmdTbl( "channelScale", "cs", new CMD_FUNCTION(channel_scale), "SYNTAX: channelScale [channel] [value] \r\nOPTIONS: Vheat, Vi, Vs, Vr, Vpwr, Vdef, Vsmpvref, PwrDelta, FbOut, Zero, Test\r\n"),
            new tsCmdTbl( "getChannelScale", "gs", new CMD_FUNCTION(get_channel_scale), "SYNTAX: getChannelScale [channel] \r\nOPTIONS: Vheat, Vi, Vs, Vr, Vpwr, Vdef, Vsmpvref, PwrDelta, FbOut, Zero, Test\r\n"),
            new tsCmdTbl( "getRampState", "grs", new CMD_FUNCTION(get_ramp_state), "SYNTAX: getRampState \r\n"),
            new tsCmdTbl( "feedbackMode", "fm", new CMD_FUNCTION(set_feedback_mode), "SYNTAX: feedbackMode [mode] \r\nOPTIONS: 0=NONE, 1=RESISTANCE, 2=POWER\r\n"),
            new tsCmdTbl( "iGain", "ig", new CMD_FUNCTION(set_igain), "SYNTAX: testval [val]\r\n"),
            new tsCmdTbl( "pGain", "pg", new CMD_FUNCTION(set_pgain), "SYNTAX: testval [val]\r\n"),
            new tsCmdTbl( "waveform", "w", new CMD_FUNCTION(set_waveform), "SYNTAX: waveform \r\n[512 raw 16-bit words]\r\n"),
            new tsCmdTbl( "rampTime", "rt", new CMD_FUNCTION(set_ramptime), "SYNTAX: rampTime [ms]\r\n"),
            new tsCmdTbl( "rampResolution", "rr", new CMD_FUNCTION(set_rampresolution), "SYNTAX: rampResolution [pointPerSecond]\r\n"),
            new tsCmdTbl( "rampStart", "rs", new CMD_FUNCTION(ramp_start), "SYNTAX: ramp_start [continuous (0 or 1)]\r\n"),
            new tsCmdTbl( "rampStop", "rp", new CMD_FUNCTION(ramp_stop), "SYNTAX: ramp_stop \r\n"),
            new tsCmdTbl( "triggerChannel", "tc", new CMD_FUNCTION(set_triggerchannel), "SYNTAX: triggerChannel [channel] \r\n"),
            new tsCmdTbl( "triggerAverages", "ta", new CMD_FUNCTION(set_triggeraverages), "SYNTAX: triggerAverages [datapoints] \r\n"),
            new tsCmdTbl( "triggerMinimum", "tm", new CMD_FUNCTION(set_triggerminimum), "SYNTAX: triggerMinimum [min] \r\n"),
            new tsCmdTbl( "testval", "tv", new CMD_FUNCTION(set_test_val), "SYNTAX: testval [val]\r\n" ),
            new tsCmdTbl( "reset", "rs", new CMD_FUNCTION(reset), "SYNTAX: reset [all]\r\n" ),
            new tsCmdTbl( "show", "sh", new CMD_FUNCTION(show), "SYNTAX: show\r\n" ),
            new tsCmdTbl( null, null, null, null )                           // tag end of commands
        };

        /// <summary>
        /// Returns the text before the first space, trimmed. With no space (-1) or a leading space
        /// (0) the whole trimmed line is returned, so " rt 20" yields "rt 20" and matches no
        /// command.
        /// </summary>
        static string ReadFirstToken(string cmd)
        {
            int space = cmd.IndexOf(" ");
            if (space <=0 || space>cmd.Length )
                return cmd.Trim();
            else
            {
                return cmd.Substring(0, space).Trim();
            }
        }

        /// <summary>
        /// Builds the reply as the original line, CRLF, the handler's result, CRLF. The handler
        /// gets everything after the matched word, leading space included: "rt 20" passes " 20",
        /// which int.Parse accepts because it allows surrounding white space.
        /// </summary>
        static public string ProcessCommand(string cmd)
        {
            string c = ReadFirstToken(cmd);
            string str;

            for (int i = 0; m_commands[i].func != null; i++)
                if ((c == m_commands[i].cmnd) || (c == m_commands[i].abbr))
                {
                    if (cmd.Length > c.Length)
                    {
                        str = cmd + "\r\n" + m_commands[i].func(cmd.Substring(c.Length)) + "\r\n";
                        return str;
                    }
                    // Reached only when the line is exactly the command word, so the handler gets
                    // an empty string.
                    str = cmd + "\r\n" + m_commands[i].func("") + "\r\n";
                    return str;
                }

            // A line that is empty or all white space produces no reply at all, instead of an
            // error.
            if (cmd.Trim().Length > 0)
                return "Unknown command -- " + cmd + "\r\n";
            return "";
        }

        /// <summary>
        /// Rebuilds m_dataBuffer with rate = resolution * seconds points. If rate is zero or
        /// negative the previous buffer is kept unchanged.
        /// </summary>
        static private void UpdateRampData()
        {
            int rate = (int)(m_rampResolution * (m_rampTime / 1000f));
            if (rate > 0)
            {
                m_dataBuffer = new UInt16[rate];

                // Ratio of output points to source points; for example resolution 1024 and
                // rampTime 1000 give rate 1024 and bufferRes 2.
                float bufferRes = (float)rate / (float)512.0;
                if (0 < bufferRes)
                {
                    // The first output point copies the first source sample, and each later point
                    // adds a step to its predecessor instead of reading the source directly.
                    m_dataBuffer[0]=m_rampBuffer[0];
                    for (int i = 1; i < rate; i++)
                    {
                        // With bufferRes 2, i = 1 and i = 2 both map to source point 0 and i = 3
                        // to point 1, so each source interval is covered by two output steps of
                        // half its difference.
                        int bufferPoint = (int)((i - 1) / bufferRes);
                        // Past source point 510 there is no next sample, so the step is zero and
                        // the last value is held.
                        UInt16 delta = (bufferPoint < 511) ? (UInt16)((m_rampBuffer[bufferPoint + 1] - m_rampBuffer[bufferPoint]) / bufferRes): (UInt16)0;
                        m_dataBuffer[i] = (UInt16)(m_dataBuffer[i - 1] + delta);
                    }
                }
                else
                {
                    float rampRes = (float)512.0 / (float)rate;
                    for (int i = 0; i < rate; i++)
                    {
                        m_dataBuffer[i] = m_rampBuffer[(int)(i * rampRes)];
                    }
                }
            }
        }

        /// <summary>
        /// Runs once per rampStart: it records the outcome and stops its own timer, so the state
        /// changes only a single time after the interval.
        /// </summary>
        static void m_triggerTimer_Tick(object sender, EventArgs e)
        {
            if (m_fakeTrigger)
            {
                m_rampState = RampState.TRIGGERED;                
            }
            else
            {
                m_rampState = RampState.STOPPED;
                
            }

            m_triggerTimer.Stop();
        }

        static string process_help(string args)
        {
            return "OK"; ;
        }

        /// <summary>
        /// Unlike most handlers, puts the version line ahead of the OK acknowledgement.
        /// </summary>
        static string process_ver(string args)
        {
            return "nanoTA6711 Emulator Version 1.0 \r\n" +
                "OK\r\n";
        }

        /// <summary>
        /// Like the other stub handlers below, ignores its arguments and only acknowledges.
        /// </summary>
        static string process_echo(string args)
        {
            return "OK";
        }

        static string set_input_1(string args)
        {
            return "OK";
        }

        static string set_input_2(string args)
        {
            return "OK";
        }

        static string write_gpio(string args)
        {
            return "OK";
        }

        static string set_dac_1(string args)
        {
            return "OK";
        }

        static string set_dac_2(string args)
        {
            return "OK";
        }

        static string read_channel(string args)
        {
            return "OK";
        }

        /// <summary>
        /// Reports the last point of m_dataBuffer, recomputing its index the same way
        /// UpdateRampData sizes the buffer.
        /// </summary>
        static string read_datasignal(string args)
        {
            string str = "";

            int value = 0;
            try
            {
                int index = (int)(m_rampResolution * (m_rampTime / 1000f));
                // A null buffer, or an index of zero or less giving -1, throws here and is caught,
                // so the reported sample falls back to 0.
                value = m_dataBuffer[index - 1];
            }
            catch
            {
                value = 0;
            }

            // Halves the sample and shifts it up by 32768, so 0 reports 32768 and 65535 reports
            // 65535.
            value = value / 2 + 32768;

            str += value.ToString() + "\r\n";
            str += "\r\nOK";

            return str;
        }

        static string read_adc_0(string args)
        {
            return "OK";
        }

        static string read_adc_1(string args)
        {
            return "OK";
        }

        static string read_adc_2(string args)
        {
            return "OK";
        }

        static string read_adc_3(string args)
        {
            return "OK";
        }


        static string channel_1(string args)
        {
            return "OK";
        }

        static string channel_2(string args)
        {
            return "OK";
        }

        static string channel_scale(string args)
        {
            return "OK";
        }

        static string get_channel_scale(string args)
        {
            return "OK";
        }

        /// <summary>
        /// Returns only the enum name, such as RUNNING, with no OK line after it.
        /// </summary>
        static string get_ramp_state(string args)
        {

            return m_rampState.ToString();
        }

        static string set_feedback_mode(string args)
        {
            return "OK";
        }

        static string set_igain(string args)
        {
            return "OK";
        }

        static string set_pgain(string args)
        {
            return "OK";
        }

        static string set_waveform(string args)
        {
            return "OK";
        }

        /// <summary>
        /// A non-numeric or missing argument makes int.Parse throw, leaving the buffer untouched
        /// and returning the error text. A parsed value is kept even when it gives a non-positive
        /// point count.
        /// </summary>
        static string set_ramptime(string args)
        {
            string str = "";
            try
            {
                m_rampTime = int.Parse(args);
                UpdateRampData();
                str = "OK";
            }
            catch
            {
                str = "Error setting ramp time.\r\n";
            }

            return str;
        }
        /// <summary>
        /// Follows the same parse, rebuild and reply steps as set_ramptime, but for points per
        /// second.
        /// </summary>
        static string set_rampresolution(string args)
        {
            string str = "";
            try
            {
                m_rampResolution = int.Parse(args);
                UpdateRampData();
                str = "OK";
            }
            catch
            {
                str = "Error setting ramp resolution.\r\n";
            }

            return str;
        }

        /// <summary>
        /// Any argument other than "None", after trimming, makes the next timer tick report
        /// TRIGGERED; an empty argument or "None" makes it report STOPPED.
        /// </summary>
        static string set_triggerchannel(string args)
        {

            if (args.Trim() != "None" && args.Length > 0)
            {
                m_fakeTrigger = true;
            }
            else
            {
                m_fakeTrigger = false;
            }
            return "OK";
        }

        static string set_triggeraverages(string args)
        {
            return "OK";
        }

        static string set_triggerminimum(string args)
        {
            return "OK";
        }

        /// <summary>
        /// Marks the ramp RUNNING and starts a one-shot timer of m_rampTime milliseconds. The
        /// continuous argument is not read.
        /// </summary>
        static string ramp_start(string args)
        {
            m_rampState = RampState.RUNNING;

            // Disposing the previous timer and creating a new one leaves exactly one Tick handler
            // attached and starts the interval afresh.
            m_triggerTimer.Dispose();
            m_triggerTimer = new Timer();
            m_triggerTimer.Tick += new EventHandler(m_triggerTimer_Tick); ;
            // Timer.Interval rejects values below 1, so m_rampTime must be positive by the time
            // rampStart is called.
            m_triggerTimer.Interval = m_rampTime;
            m_triggerTimer.Start();
            return "OK";
        }

        /// <summary>
        /// Only sets the state; it does not stop a pending trigger timer.
        /// </summary>
        static string ramp_stop(string args)
        {
            m_rampState = RampState.STOPPED;
            return "OK";
        }

        static string set_test_val(string args)
        {
            return "OK";
        }

        /// <summary>
        /// Returns OK whatever the argument, including "all".
        /// </summary>
        static string reset(string args)
        {

            return "OK";
        }

        static string show(string args)
        {
            return "OK";
        }
    }
}
