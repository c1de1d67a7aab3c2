/*
 * Wraps two late-bound automation objects, one for feedback and scan parameters and one for image
 * channel access, behind plain C# properties and a capture method. CreateInterface resolves and
 * instantiates both objects, and most accessors first call EnsureConnected or
 * EnsureOpenArchConnected, so the objects are created on first use. All calls go through
 * reflection InvokeMember, and most failures inside a call are written to a shared log file and
 * turned into a default return value instead of an exception. AFMCapture walks the image channels,
 * reads each channel's description, pixel data and current scan geometry, and returns them as
 * NanoscopeAFMImage records that share one timestamp.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;


namespace Lorvovia.AFMAutomation.Nanoscope
{
	public class Nanoscope
	{
		/// <summary>
		/// Class IDs used to look up the two COM classes on Windows; elsewhere ComType resolves the
		/// ProgID-based .NET type instead.
		/// </summary>
		static Guid OpenArchGuid = new Guid("E785FA24-E10E-49F5-9C11-063156A0A865");
		static Guid zApiGuid = new Guid("3EBA5C1B-8C95-4453-90DA-60FECA3D886F");
		/// <summary>
		/// Only CreateInterface assigns these, and it sets to null the one whose creation failed;
		/// nothing else clears them.
		/// </summary>
		object m_zApiObj;
		object m_openArchObj;

		// COM exists only on Windows: under Mono the automation objects are the .NET types named by their ProgID
		// (the NanoScope stand-in, assembly Nanoscope.Automation).
		internal static Type ComType(Guid clsid, string progId)
		{
			// Mono is detected by the presence of the Mono.Runtime type; Type.GetType returns null
			// when the assembly or type cannot be found, and callers treat a null result as not
			// registered.
			return Type.GetType("Mono.Runtime") == null ? Type.GetTypeFromCLSID(clsid) : Type.GetType(progId + ", Nanoscope.Automation");
		}

		/// <summary>
		/// Resolves both types before creating either, so a missing registration throws before
		/// anything is instantiated. The objects are created zApi first, then OpenArchitecture; if
		/// the second creation fails the first stays assigned, so IsConnected becomes true while
		/// EnsureOpenArchConnected returns false without retrying. Every failure is logged and
		/// rethrown, so callers of EnsureConnected can receive these exceptions.
		/// </summary>
		public void CreateInterface()
		{
			//Create needed interfaces
			Type zApiType = ComType(zApiGuid, "Nanoscope.zApi");
			Type openArchType = ComType(OpenArchGuid, "Nanoscope.OpenArchitecture");
			if (null == zApiType)
			{
				m_zApiObj = null;
				LogLine("zApi not registered");
				throw new Exception("zApi not registered.");
			}
			if(null == openArchType)
			{
				m_openArchObj = null;
				LogLine("openArchitecture not registered");
				throw new Exception("openArchitecture not registered.");
			}

			try
			{
				m_zApiObj = Activator.CreateInstance(zApiType);
			} 
			catch (Exception ex) 
			{
				m_zApiObj = null;
				LogLine("zApi object could not be created.\r\n" + ex.Message);
				throw new Exception("zApi object could not be created.", ex);
			}
			try
			{
				m_openArchObj = Activator.CreateInstance(openArchType);
			} 
			catch (Exception ex) 
			{
				m_openArchObj = null;
				LogLine("openArchitecture object could not be created.\r\n" + ex.Message);
				throw new Exception("openArchitecture object could not be created.", ex);
			}
		}

		public bool IsConnected
		{
			get {
				return m_zApiObj != null || m_openArchObj != null ;
			}
		}


		/// <summary>
		/// Retries creation only when both objects are null. Exceptions from CreateInterface pass
		/// through, and the property getters call this outside their try blocks, so a missing
		/// registration reaches the caller instead of producing a default value.
		/// </summary>
		public bool EnsureConnected()
		{
			//If connection is lost, try to create it
			if (!IsConnected) CreateInterface();
			return IsConnected;
		}

		/// <summary>
		/// Needed before any OpenArchitecture call, because EnsureConnected alone is satisfied by
		/// the zApi object.
		/// </summary>
		public bool EnsureOpenArchConnected()
		{
			//If connection is lost, try to create it
			return EnsureConnected() && (m_openArchObj != null);
		}

		/// <summary>
		/// Checks only that the zApi type resolves; it creates no object and does not look at the
		/// OpenArchitecture type.
		/// </summary>
		public static bool HasNanoscope
		{
			get {
				return ComType(zApiGuid, "Nanoscope.zApi") != null;
			}
		}

		#region General Properties

		/// <summary>
		/// Get and set each forward to a zApi method through reflection; on a failed call the
		/// getter logs and returns 0, and the setter logs and does nothing. PGain, Setpoint,
		/// Amplitude, Deflection and ScanSize follow the same pattern.
		/// </summary>
		public double IGain 
		{ 
			get 
			{
				//return current integral gain value
                double value = 0;
				if (EnsureConnected())
				{
					try 
					{
						// The cast unboxes, so it succeeds only if the method returns a boxed
						// double; any other type throws InvalidCastException, which lands in the
						// catch and yields 0.
						value = (double) m_zApiObj.GetType().InvokeMember("GetIntegralGain",
							BindingFlags.InvokeMethod, null, m_zApiObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetIntegralGain\r\n" + ex.Message);	
					}
				}
				return value;

			}

			set
			{
				//set current integral gain value
				if (EnsureConnected())
				{
					try 
					{
						m_zApiObj.GetType().InvokeMember("SetIntegralGain",
							BindingFlags.InvokeMethod, null, m_zApiObj, new object[]{value});
					} 
					catch (Exception ex) 
					{
						LogLine("SetIntegralGain\r\n" + ex.Message);	
					}
				}
			}
		}

        #region Gain

        public double PGain
        { 
			get 
			{
				//return current proportional gain value
				double value = 0;
				if (EnsureConnected())
				{
					try 
					{
						value = (double) m_zApiObj.GetType().InvokeMember("GetProportionalGain",
							BindingFlags.InvokeMethod, null, m_zApiObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetProportionalGain\r\n" + ex.Message);	
					}
				}
				return value;
			}

			set
			{
				//set current proportional gain value
				if (EnsureConnected())
				{
					try 
					{
						m_zApiObj.GetType().InvokeMember("SetProportionalGain",
							BindingFlags.InvokeMethod, null, m_zApiObj, new object[]{value});
					} 
					catch (Exception ex) 
					{
						LogLine("SetProportionalGain\r\n" + ex.Message);	
					}
				}
			}

		}

		#endregion

        public double Setpoint
        { 
			get 
			{
				//return current setpoint value
				double value = 0;
				if (EnsureConnected())
				{
					try 
					{
						value = (double) m_zApiObj.GetType().InvokeMember("GetSetpoint",
							BindingFlags.InvokeMethod, null, m_zApiObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetSetpoint\r\n" + ex.Message);	
					}
				}
				return value;
			}

			set
			{
				//set current setpoint value
				if (EnsureConnected())
				{
					try 
					{
						m_zApiObj.GetType().InvokeMember("SetSetpoint",
							BindingFlags.InvokeMethod, null, m_zApiObj, new object[]{value});
					} 
					catch (Exception ex) 
					{
						LogLine("SetSetpoint\r\n" + ex.Message);	
					}
				}
			}
		}

        #region Amplitude

        public double DriveAmplitude
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public double Amplitude
        { 
			get 
			{
				//return amplitude value (direct read out from API)
				double value = 0;
				if (EnsureConnected())
				{
					try 
					{
						value = (double) m_zApiObj.GetType().InvokeMember("GetAmplitude",
							BindingFlags.InvokeMethod, null, m_zApiObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetAmplitude\r\n" + ex.Message);	
					}
				}
				return value;
			}

			set
			{
				//set amplitude value
				if (EnsureConnected())
				{
					try 
					{
						m_zApiObj.GetType().InvokeMember("SetAmplitude",
							BindingFlags.InvokeMethod, null, m_zApiObj, new object[]{value});
					} 
					catch (Exception ex) 
					{
						LogLine("SetAmplitude\r\n" + ex.Message);	
					}
				}
			}
		}

        #endregion

        public double Deflection
        { 
			get 
			{
				//return deflection value (direct read out from API)
				double value = 0;
				if (EnsureConnected())
				{
					try 
					{
						value = (double) m_zApiObj.GetType().InvokeMember("GetDeflection",
							BindingFlags.InvokeMethod, null, m_zApiObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetDeflection\r\n" + ex.Message);	
						// A failed read returns -32768 (Int16.MinValue) instead of 0, and
						// IsTapping below reads that value as tapping mode.
						return (double) Int16.MinValue;
					}
				}

				return value;
			}

			set
			{
				//set deflection value
				if (EnsureConnected())
				{
					try 
					{
						m_zApiObj.GetType().InvokeMember("SetDeflection",
							BindingFlags.InvokeMethod, null, m_zApiObj, new object[]{value});
					} 
					catch (Exception ex) 
					{
						LogLine("SetDeflection\r\n" + ex.Message);	
					}
				}
			}
        }

		/// <summary>
		/// Uses Amplitude for version 6 and Deflection otherwise; for example a deflection of
		/// -32768, as returned when GetDeflection fails, gives true, while -100 gives false. Any
		/// exception, including one raised while connecting, yields false.
		/// </summary>
		public bool IsTapping
		{
			get
			{
				try
				{
					if (IsVersion6)
						return Amplitude != 0;
					else
						return !(Deflection > -32766);
				}
				catch
				{
					return false;
				}
			}
		}

        /// <summary>
        /// Probes for the TappingEngageGain property: if reading it succeeds the version is treated
        /// as not 6, and if it throws for any reason it is treated as 6. Returns false when no
        /// connection can be made.
        /// </summary>
        public bool IsVersion6
        {
			get
			{
                bool isVers6;

				if (EnsureConnected())
				{
					try
					{
						m_zApiObj.GetType().InvokeMember("TappingEngageGain",
							 BindingFlags.GetProperty, null, m_zApiObj, null);

						isVers6 = false;

					}
					catch
					{
						isVers6 = true;
					}
				}
				else
				{
					return false;
				} 

                return isVers6 ;
			}
        }

        /// <summary>
        /// Stops the scan by shrinking the scan size to 1e-18 instead of calling a stop method.
        /// Returns true when not connected, because the assignment is then skipped, and the
        /// ScanSize setter logs its own call failures, so false comes only from an exception
        /// escaping the setter.
        /// </summary>
        public bool ScanStop()
		{
			try 
			{
				if (this.IsConnected) this.ScanSize = 1e-18;
				return true;
			}
			catch
			{
				return false;
			}
        }


        public double ScanSize 
        { 
			get 
			{
				//return current scan size value
				double value = 0;
				if (EnsureConnected())
				{
					try 
					{
						value = (double) m_zApiObj.GetType().InvokeMember("GetScanSize",
							BindingFlags.InvokeMethod, null, m_zApiObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetScanSize\r\n" + ex.Message);	
					}
				}
				return value ;
			}

			set
			{
				//set current scan size value
				if (EnsureConnected())
				{
					try 
					{
						m_zApiObj.GetType().InvokeMember("SetScanSize",
							BindingFlags.InvokeMethod, null, m_zApiObj, new object[]{value});
					} 
					catch (Exception ex) 
					{
						LogLine("SetScanSize\r\n" + ex.Message);	
					}
				}
			}
		}
		#endregion

		#region OpenArchitecture Properties

        /// <summary>
        /// Unboxes the property as float, so only a boxed Single converts. On failure, or without
        /// the OpenArchitecture object, the value stays 1, and LoadAFMScanSettings then reports a
        /// height equal to the width.
        /// </summary>
        public double AspectRatio
        { 
			get 
			{
				//return current Aspect ratio value
				double value = 1;
				if (EnsureOpenArchConnected())
				{
					try 
					{
						value = (float) m_openArchObj.GetType().InvokeMember(
							"AspectRatio", BindingFlags.GetProperty, null, m_openArchObj, null);
					}
					catch (Exception ex) 
					{
						LogLine("GetProperty:AspectRatio\r\n" + ex.Message);	
					}

				}


				return value;
			}
		}

        /// <summary>
        /// Unlike the other accessors, this checks the field directly and never triggers
        /// CreateInterface, so it reads 0 and ignores writes until something else has connected;
        /// YOffset works the same way.
        /// </summary>
        public double XOffset
        { 
			get 
			{
				//get current offset value
				double value = 0;
				if (this.m_openArchObj != null)
				{
					try 
					{
						value = (float) this.m_openArchObj.GetType().InvokeMember("XOffset",
							BindingFlags.GetProperty, null, this.m_openArchObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetProperty:XOffset\r\n" + ex.Message);	
					}
				}
				return value;
			}

			set
			{
				if (this.m_openArchObj != null)
				{
					try 
					{
						double val = value;
						object[] parms = new object[]{val};
						this.m_openArchObj.GetType().InvokeMember("XOffset",
							BindingFlags.SetProperty, null, this.m_openArchObj, parms);
					} 
					catch (Exception ex) 
					{
						LogLine("SetProperty:XOffset\r\n" + ex.Message);	
					}
				}
			}
		}

        public double YOffset
        { 
			get 
			{
				//get current offset value
				double value = 0;
				if (this.m_openArchObj != null)
				{
					try 
					{
						value = (float) this.m_openArchObj.GetType().InvokeMember("YOffset",
							BindingFlags.GetProperty, null, this.m_openArchObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetProperty:YOffset\r\n" + ex.Message);	
					}
				}
				return value;
			}

			set
			{
				if (m_openArchObj != null)
				{
					try 
					{
						double val = value;
						object[] parms = new object[]{val};
						m_openArchObj.GetType().InvokeMember("YOffset",
							BindingFlags.SetProperty, null, m_openArchObj, parms);
					} 
					catch (Exception ex) 
					{
						LogLine("SetProperty:YOffset\r\n" + ex.Message);	
					}
				}
			}
		}

        /// <summary>
        /// Uses the same default of 1 as AspectRatio when the call fails or the object is missing,
        /// and the returned value must be a boxed Single.
        /// </summary>
        public double ScanAngle
        { 
			get 
			{
				//return current scan angle value
				double value = 1;
				if (EnsureOpenArchConnected())
				{
					try 
					{
						value = (Single) m_openArchObj.GetType().InvokeMember("ScanAngle",
							 BindingFlags.GetProperty, null, m_openArchObj, null);
					} 
					catch (Exception ex) 
					{
						LogLine("GetProperty:ScanAngle\r\n" + ex.Message);	
					}
				}


				return value;
			}
		}


		#endregion

		#region AFM Capture

		/// <summary>
		/// Returns an empty list when the OpenArchitecture object is unavailable. A channel is
		/// skipped when its info call fails or its label is "Off". Because the try wraps the whole
		/// loop, an exception from LoadAFMChannelData ends the capture but keeps the channels
		/// already added.
		/// </summary>
		public List<NanoscopeAFMImage> AFMCapture()
		{
            List<NanoscopeAFMImage> img = new List<NanoscopeAFMImage>();
            // Read once, so every image of one capture carries the same timestamp.
            DateTime d = DateTime.Now;

            EnsureOpenArchConnected();
            if (m_openArchObj != null)
            {
                try
                {
                    // Channels are numbered from 1, and eight are polled.
                    for (int i = 1; i <= 8; i++)
                    {
                        NanoscopeAFMImage chanImg = GetAFMChannelInfo(i);
                        if (chanImg != null) if (chanImg.Label != "Off")
                            {
                                LoadAFMChannelData(chanImg);
                                LoadAFMScanSettings(chanImg);
								chanImg.TimeStamp = d;
                                img.Add(chanImg);
                            }

                    }
                }
                catch (Exception ex)
                {
                    LogLine("AFMCapture\r\n" + ex.Message);		
                }
            }


          return img;
		}

		/// <summary>
		/// Returns null if the connection fails or GetImageChannelInfo throws, including when an
		/// output has an unexpected type in the casts below.
		/// </summary>
		private NanoscopeAFMImage GetAFMChannelInfo(int chanID)
		{
            //Get description of channel from API

            NanoscopeAFMImage img = new NanoscopeAFMImage();
            img.ChannelID = chanID;

            bool worked = false;
            if (EnsureOpenArchConnected())
            {
                //OpenArchitecture Parameters
                object[] Parms = new object[] {	chanID,		//Specify channel number
										img.DataType,	//Datatype (returned argument)
										0f,
										img.Label,
										img.Units};
                // Marks arguments 1 to 4 as by-reference so InvokeMember copies the values written
                // by the COM method back into Parms; argument 0, the channel number, is passed by
                // value. The initial values in Parms give the outputs their starting types.
                ParameterModifier modifier = new ParameterModifier(5);
                for (int i = 1; i < 5; i++)
                {
                    modifier[i] = true;
                }
                ParameterModifier[] modifiers = new ParameterModifier[] { modifier };

                try
                {
                    m_openArchObj.GetType().InvokeMember("GetImageChannelInfo",
                        BindingFlags.InvokeMethod, null, m_openArchObj, Parms, modifiers, null, null);

                    // Parms[1] must come back as a boxed int and Parms[2] as a boxed float; a
                    // mismatch throws InvalidCastException, which the catch turns into a null
                    // result.
                    img.DataType = (int)Parms[1];
                    img.ZScale = (float)Parms[2];
                    img.Label = (string)Parms[3];
                    img.Units = (string)Parms[4];
                    worked = true;
                }
                catch (Exception ex)
                {
                    worked = false;
                    LogLine("GetImageChannelInfo\r\n" + ex.Message);	
                }
            }

            if (!worked) return null;
            return img;
    }


		/// <summary>
		/// Does nothing when OpenArchitecture is unavailable, which leaves Data null. Unlike the
		/// other helpers, it rethrows after logging, which aborts the rest of AFMCapture.
		/// </summary>
		private void LoadAFMChannelData(NanoscopeAFMImage img)
		{

            if (EnsureOpenArchConnected())
            {
                object[] Parms = new object[] {	img.ChannelID,		//Specify channel number
										false,	//request same direction (if true, request reverse direction)
										img.Data,	//Data (returned argument)
										img.Columns,
										img.Rows,
										0f};
                // Arguments 1 to 5 are passed by reference, so the direction flag at index 1 is
                // too; only the channel number at index 0 is passed by value.
                ParameterModifier modifier = new ParameterModifier(6);
                for (int i = 1; i < 6; i++)
                {
                    modifier[i] = true;
                }
                ParameterModifier[] modifiers = new ParameterModifier[] { modifier };

                try
                {
                    m_openArchObj.GetType().InvokeMember("GetImageChannelData",
                        BindingFlags.InvokeMethod, null, m_openArchObj, Parms, modifiers, null, null);

                    //What data type is it
                    if (Parms[2] is System.Int16[])
                    {
                        //Convert
                        System.Int16[] sta = (System.Int16[])Parms[2];
                        // Widens 16-bit samples into the 32-bit range by multiplying by 65536, so
                        // 1 becomes 65536 and -32768 becomes -2147483648; Data is therefore always
                        // Int32, whatever the source type.
                        img.Data = sta.Select(i => Convert.ToInt32(i) * 0x10000).ToArray();
                    }
                    else
                    {
                        if (Parms[2] is System.Int32[]) img.Data = (System.Int32[])Parms[2];
                        else throw new Exception("Unsupported data type.");
                    }
                    // Columns and Rows must come back as boxed ints and the scale as a boxed
                    // float, or the cast throws and the capture stops.
                    img.Columns = (int)Parms[3];
                    img.Rows = (int)Parms[4];
                    img.DataScale = (float)Parms[5];
                }
                catch (Exception ex)
                {
                    LogLine("GetImageChannelData\r\n" + ex.Message);		
                    throw new Exception("GetImageChannelData error.", ex);
                }
            }
        }

		/// <summary>
		/// Reads the live scan properties, so the values are the instrument settings at the moment
		/// of capture. Height is width divided by aspect ratio: a scan size of 10 with an aspect
		/// ratio of 2 gives a height of 5. Each property call may connect and log on its own.
		/// </summary>
		private void LoadAFMScanSettings(NanoscopeAFMImage img)
		{
            img.Width = this.ScanSize;
            img.Height = img.Width / this.AspectRatio;
            img.XOffset = this.XOffset;
            img.YOffset = this.YOffset;
            img.ScanAngle = this.ScanAngle;

		}
		#endregion

        #region Logging

        /// <summary>
        /// Points under the common application data folder and uses backslash separators.
        /// StreamWriter creates the file when it is missing but not its folders, so the folder must
        /// already exist for logging to work.
        /// </summary>
        private static string _logpath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) 
					+ "\\Garvodor\\VITA Studio\\AFMAutomationLog.txt";
            }
        }

        /// <summary>
        /// Each call opens the file in append mode and closes it again, so the file is not held
        /// open between log writes.
        /// </summary>
        protected static void Log(string s)
        {
            using (StreamWriter sw = new StreamWriter(_logpath, true))
            {
                sw.Write(s);
            }
        }
        protected static void LogLine(string s)
        {
            using (StreamWriter sw = new StreamWriter(_logpath, true))
            {
                sw.WriteLine(s);
            }
        }


        #endregion
    }

    /// <summary>
    /// Plain data record filled by Nanoscope.AFMCapture: the channel description comes from
    /// GetImageChannelInfo, the pixel data and dimensions from GetImageChannelData, and the scan
    /// geometry from the live scan properties.
    /// </summary>
    public class NanoscopeAFMImage
	{
        public int ChannelID;
        public int DataType;
        public double ZScale = 1.0;
        public string Label = string.Empty;
        public System.String Units = string.Empty;
        public double XOffset;
        public double YOffset;
        public double ScanAngle;
        public double Width;
        public double Height;
        public Int32 Columns;
        public Int32 Rows;
        /// <summary>
        /// Samples as returned by GetImageChannelData, with 16-bit sources already multiplied by
        /// 65536; null if data was never loaded.
        /// </summary>
        public Int32[] Data;
        public double DataScale = 1.0;
		/// <summary>
		/// Defaults to construction time; AFMCapture overwrites it with the time the capture
		/// started.
		/// </summary>
		public DateTime TimeStamp = System.DateTime.Now;
    }
}
