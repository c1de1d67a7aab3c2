using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Lorvovia.Metric;


namespace Lorvovia.Config
{
	/// <summary>
	/// Camera settings stored in Video.config. Offsets, frame rate and pixel clock are kept as
	/// strings so they can carry units, and the typed properties parse them each time they are
	/// read.
	/// </summary>
	public class ConfigFileVideo : ConfigFile<ConfigFileVideo>
	{
		#region Public Properties


		/// <summary>
		/// The camera ID (1-254).  Only valid for 'IDS_uEye' cameras.
		/// </summary>
		[XmlElement("CameraID")]
		public string strCameraID { get; set; }


		/// <summary>
		/// Horizontal size of pixels (μm/Pixel)
		/// </summary>
		[XmlElement("MicronsPerPixelX")]
		[Category("Calibration")]
		[DisplayName("Pixel Width (μm/pixel)")]
		[Description("Sets the horizontal size of each pixel in the camera image.")]
		public double MicronsPerPixelX { get; set; }


		/// <summary>
		/// Vertical size of pixels (μm/Pixel)
		/// </summary>
		[XmlElement("MicronsPerPixelY")]
		[Category("Calibration")]
		[DisplayName("Pixel Height (μm/pixel)")]
		[Description("Sets the vertical size of each pixel in the camera image.")]
		public double MicronsPerPixelY { get; set; }


		/// <summary>
		/// Flip/Mirror camera image horizontally (left-to-right)
		/// </summary>
		[XmlElement("MirrorHorizontal")]
		[Category("Image")]
		[DisplayName("Mirror Horizontally")]
		[Description("Reverses the camera image left-to-right.")]
		public bool FlipHorizontal { get; set; }


		/// <summary>
		/// Flip/Mirror camera image vertically (top-to-bottom)
		/// </summary>
		[XmlElement("MirrorVertical")]
		[Category("Image")]
		[DisplayName("Mirror Vertically")]
		[Description("Reverses the camera image top-to-bottom.")]
		public bool FlipVertical { get; set; }


		/// <summary>
		/// Camera manual gain (valid only if (UseAutoGain == false))
		/// </summary>
		[XmlElement("Gain")]
		[Category("Gain")]
		[Description("Sets the manual gain value [0, 1]")]
		public double Gain { get; set; }


		/// <summary>
		/// Enable/Disable camera automatic gain.
		/// </summary>
		[XmlElement("AutoGain")]
		[Category("Gain")]
		[DisplayName("Enable Auto Gain")]
		[Description("Enable/disable camera automatic gain.")]
		public bool UseAutoGain  { get; set; }


		/// <summary>
		/// Enable/Disable camera automatic exposure.
		/// </summary>
		[XmlElement("AutoExposure")]
		[Category("Exposure")]
		[DisplayName("Enable Auto Exposure")]
		[Description("Enable/disable camera automatic exposure.")]
		public bool UseAutoExposure { get; set; }


		/// <summary>
		/// Exposure setting (valid only if (UseAutoExposure == false))
		/// </summary>
		[XmlElement("Exposure")]
        [Category("Exposure")]
		[Description("Sets the manual exposure value [0, 1]")]
		public double Exposure { get; set; }


		/// <summary>
		/// Framerate (in frames-per-second) for camera.
		/// </summary>
		[XmlElement("FrameRate")]
        [Category("Timing")]
		[Description( "The target framerate to display in frames-per-second." )]
		public string strFrameRate { get; set; }


		/// <summary>
		/// Pixel clock for camera.
		/// </summary>
		[XmlElement("PixelClock")]
		[Category("Timing")]
		[Description( "The target pixel clock rate." )]
		public string strPixelClock { get; set; }


		/// <summary>
		/// Defines the value of the zoomed parameter when the camera starts.
		/// </summary>
		[XmlElement( "Zoomed" )]
		[Category("Image")]
		[DisplayName("Zoom In")]
		[Description( "Sets the default zoom state." )]
		public bool IsZoomed { get; set; }


		/// <summary>
		/// When camera is 'zoomed', this parameter determines whether or not to use full resolution or binned images while capturing.
		/// </summary>
		[XmlElement( "IsVideoCaptureAtFullResolution" )]
		[Category("Image")]
		[Description( "Use full resolution images for video capture." )]
		public bool IsVideoCaptureAtFullResolution { get; set; }


		/// <summary>
		/// Crosshair X offset from camera image center.  Allows for offsetting cross hair from camera image center.
		/// </summary>
		[XmlElement( "CrosshairsOffsetXMicrons" )]
		[Category("Calibration")]
		[DisplayName("Crosshair X Offset (μm)")]
		[Description("Sets the horizontal offset (from camera image center) for the tip positioning crosshair.")]
		public string strCrosshairOffsetX { get; set; } = null;


		/// <summary>
		/// Crosshair Y offset from camera image center.  Allows for offsetting cross hair from camera image center.
		/// </summary>
		[XmlElement( "CrosshairsOffsetYMicrons" )]
		[Category("Calibration")]
		[DisplayName("Crosshair Y Offset (μm)")]
		[Description("Sets the vertical offset (from camera image center) for the tip positioning crosshair.")]
		public string strCrosshairOffsetY { get; set; } = null;


		[XmlElement("RestartOnCaptureEvent")]
		public bool RestartOnCaptureEvent { get; set; }


		/// <summary>
		/// Indicates whether video driver logging to file is enabled.
		/// </summary>
		[XmlElement("LogErrors")]
		public bool LogFileEnabled { get; set; }


		/// <summary>
		/// Path to log file used by the video driver.
		/// </summary>
		[XmlElement("LogPath")]
		public string AlternateLogPath { get; set; }


		/// <summary>
		/// Full path to log file used by the video driver.
		/// </summary>
		[XmlIgnore]
		public string LogPath
		{
			get
			{
				// AlternateLogPathSpecified also follows the XmlSerializer "Specified" naming, so
				// a blank path is left out on save. A blank or whitespace-only entry falls back to
				// the shared application-data folder.
				if( AlternateLogPathSpecified )
				{
					return AlternateLogPath;
				}

				// The relative part uses backslash separators.
				return System.IO.Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.CommonApplicationData ), "Garvodor\\Analysis Studio\\cameralog.txt" );
			}
		}


		/// <summary>
		/// Indicates whether the LogPath property is set.
		/// </summary>
		[XmlIgnore]
		public bool AlternateLogPathSpecified { get { return !string.IsNullOrWhiteSpace( AlternateLogPath ); } }


		/// <summary>
		/// Color adjustment values
		/// </summary>
		[XmlElement("ColorAdjust")]
		public Color ColorAdjust { get; set; }


		/// <summary>
		/// Indicates whether the ColorAdjust property is set.
		/// </summary>
		[XmlIgnore]
		public bool ColorAdjustSpecified { get { return ColorAdjust != null; } }


		/// <summary>
		/// Defines how objective changes are orchestrated.
		/// </summary>
		[XmlElement("ObjectiveSelector")]
		public ObjectiveSelectorDef ObjectiveSelector { get; set; } = null;


		/// <summary>
		/// Indicates whether the "CameraID" entry is present.
		/// </summary>
		[XmlIgnore]
		public bool HasCameraID
		{
			get
			{
				// A whitespace-only entry counts as absent. Check this before reading CameraID,
				// which throws on text that is not an integer.
				return (!string.IsNullOrWhiteSpace( strCameraID ));
			}
		}


		/// <summary>
		/// uEye Camera ID selection (1-254)
		/// </summary>
		[XmlIgnore]
		public int CameraID
		{
			get
			{
				int lTemp;
				// Only whether the text parses as an integer is checked here.
				if( int.TryParse( strCameraID, out lTemp ) )
				{
					return lTemp;
				}

				// A null or non-numeric entry throws instead of returning a default; a null entry
				// is reported as "<null>".
				throw new ArgumentOutOfRangeException( nameof( CameraID ), strCameraID ?? "<null>", "IDS CameraID must be a number between 1 and 254." );
			}
		}


		/// <summary>
		/// Cross hair X offset from camera image center.  Allows for offsetting cross hair from camera image center.
		/// </summary>
		[XmlIgnore]
		public double CrosshairOffsetX_um
		{
			get
			{
				// The selected objective's offset wins only when that objective defines both X and
				// Y. Otherwise the file-level string is used, and a blank string means 0.
				if( (SelectedObjective != null) && SelectedObjective.HasCrosshairOffset )
				{
					return SelectedObjective.CrosshairOffsetX_um;
				}
				else if( string.IsNullOrWhiteSpace( strCrosshairOffsetX ) )
				{
					return 0;
				}

				// The stored text is parsed into a DataValue seeded with "0 um", then read back at
				// the micro prefix.
				DataValue dvTemp = new DataValue( "0 um" );
				dvTemp.String = strCrosshairOffsetX;

				return dvTemp.ConvertValue( Prefix.Micro );
			}

			// Writes the file-level string and, if an objective is selected, that objective's
			// offset. The getter therefore shows the new value whichever source it reads.
			set
			{
				DataValue dvTemp = new DataValue( string.Format( "{0} um", value ) );
				strCrosshairOffsetX = dvTemp.String;

				if( SelectedObjective != null )
				{
					SelectedObjective.CrosshairOffsetX_um = value;
				}
			}
		}


		/// <summary>
		/// Cross hair Y offset from camera image center.  Allows for offsetting cross hair from camera image center.
		/// </summary>
		[XmlIgnore]
		public double CrosshairOffsetY_um
		{
			get
			{
				// Same precedence as CrosshairOffsetX_um: the objective wins only if it has both
				// offsets.
				if( (SelectedObjective != null) && SelectedObjective.HasCrosshairOffset )
				{
					return SelectedObjective.CrosshairOffsetY_um;
				}
				else if( string.IsNullOrWhiteSpace( strCrosshairOffsetY ) )
				{
					return 0;
				}

				DataValue dvTemp = new DataValue( "0 um" );

				dvTemp.String = strCrosshairOffsetY;

				return dvTemp.ConvertValue( Prefix.Micro );
			}

			set
			{
				DataValue dvTemp = new DataValue( string.Format( "{0} um", value ) );
				strCrosshairOffsetY = dvTemp.String;

				if( SelectedObjective != null )
				{
					SelectedObjective.CrosshairOffsetY_um = value;
				}
			}
		}


		/// <summary>
		/// Indicates whether the configuration file has a framerate entry.
		/// </summary>
		[XmlIgnore]
		public bool HasFrameRate
		{
			get
			{
				// A whitespace-only entry counts as missing.
				return ((strFrameRate != null) && (strFrameRate.Trim().Length > 0));
			}
		}


		/// <summary>
		/// The framerate (in frames-per-second) for camera.
		/// </summary>
		[XmlIgnore]
		public DataValue FrameRate
		{
			get
			{
				// Callers must test HasFrameRate first. A missing entry throws rather than falling
				// back to the seed value.
				if( !HasFrameRate )
				{
					throw new Exception( "Configuration file does not contain an entry for 'FrameRate'." );
				}

				// The "16 Hz" seed and the bounds from 0 to +infinity are set before the stored
				// text is assigned.
				return new DataValue( "16 Hz", 0, double.PositiveInfinity ) { String = strFrameRate };
			}
		}


		/// <summary>
		/// Indicates whether the configuration file has a pixel clock entry.
		/// </summary>
		[XmlIgnore]
		public bool HasPixelClock
		{
			get
			{
				return ((strPixelClock != null) && (strPixelClock.Trim().Length > 0));
			}
		}


		/// <summary>
		/// The pixel clock for the camera.
		/// </summary>
		[XmlIgnore]
		public DataValue PixelClock
		{
			get
			{
				// Callers must test HasPixelClock first; a missing entry throws.
				if( !HasPixelClock )
				{
					throw new Exception( "Configuration file does not contain an entry for 'PixelClock'." );
				}

				return new DataValue( "22 MHz", 0, double.PositiveInfinity ) { String = strPixelClock };
			}
		}


		/// <summary>
		/// Return true if an enabled objective selector actuator is present.
		/// </summary>
		[XmlIgnore]
		public bool HasObjectiveSelector
		{
			get
			{
				// The selector, its actuator and the actuator's Enabled flag must all be present
				// and true. Installed objectives without an actuator still report false.
				return ((ObjectiveSelector != null) && (ObjectiveSelector.ObjectiveActuator != null) && ObjectiveSelector.ObjectiveActuator.Enabled);
			}
		}


		/// <summary>
		/// The actuator definition that is used by the PLC to move various objectives into position.
		/// </summary>
		[XmlIgnore]
		public ActuatorAssignment ObjectiveSelectActuatorDef
		{
			get
			{
				// This never returns null: a missing selector or actuator yields a new disabled
				// assignment. Each call builds a new object, so changes made to that fallback are
				// not kept.
				ActuatorAssignment retval = (ObjectiveSelector == null) ? null : ObjectiveSelector.ObjectiveActuator;

				return retval ?? new ActuatorAssignment() { Enabled = false };
			}
		}


		/// <summary>
		/// List of installed objectives.
		/// </summary>
		[XmlIgnore]
		public IEnumerable<ObjectiveLensDefinition> Objectives
		{
			get
			{
				// This never returns null; a missing selector or list gives an empty array.
				return ((null != ObjectiveSelector) && (null != ObjectiveSelector.InstalledObjectives)) ? ObjectiveSelector.InstalledObjectives : new ObjectiveLensDefinition[ 0 ];
			}
		}


		/// <summary>
		/// Indicates the current objective lens that is being used.
		/// </summary>
		[XmlIgnore]
		public ObjectiveLensDefinition SelectedObjective { get; set; } = null;
		#endregion Public Properties


		#region Constructor and Destructor
		/// <summary>
		/// XmlSerializer runs this constructor before reading, so these values stand for any
		/// element the file omits. Horizontal mirroring is on by default.
		/// </summary>
		public ConfigFileVideo() : base()
		{
			MicronsPerPixelX = 1;
			MicronsPerPixelY = 1;
			FlipHorizontal = true;
			FlipVertical = false;
			Gain = 1;
			UseAutoGain = true;
			UseAutoExposure = true;
			Exposure = 1;
			IsZoomed = false;
			RestartOnCaptureEvent = true;
			LogFileEnabled = false;
		}
		#endregion Constructor and Destructor




		public override string GetFilename()
		{
			// The file name is fixed and is not stored in the file itself.
			return "Video.config";
		}




		#region Inner Objects
		/// <summary>
		/// Contains color-balance adjustment values.  Intended to compensate for a weak color channel.
		/// This is essentially poor-man's white balancing in the absence of full white-balance support.
		/// </summary>
		public class Color
		{
			/// <summary>
			/// These defaults apply when ColorAdjust is present but omits a channel. If the element
			/// is absent, ColorAdjust stays null.
			/// </summary>
			public int G = 0;
			public int R = 10;
			public int B = 15;


			public Color() { }
		}




		/// <summary>
		/// Holds properties that specify how magnification changes are handled for a single objective lens.
		/// </summary>
		public class ObjectiveLensDefinition : IEquatable<ObjectiveLensDefinition>
		{
			#region Public Properties
			/// <summary>
			/// The label to display for the lens.
			/// </summary>
			[XmlElement("Label")]
			public string Label { get; set; }


			/// <summary>
			/// The actuator position for obtaining this lens.
			/// </summary>
			[XmlElement("Position")]
			public double ActuatorPosition { get; set; }


			/// <summary>
			/// Calibrated pixel width for this lens.
			/// </summary>
			[XmlElement("MicronsPerPixelX")]
			[Category("Calibration")]
			[DisplayName("Pixel Width (μm/pixel)")]
			[Description("Sets the horizontal size of each pixel in the camera image.")]
			public double MicronsPerPixelX { get; set; }


			/// <summary>
			/// Calibrated pixel height for this lens.
			/// </summary>
			[XmlElement("MicronsPerPixelY")]
			[Category("Calibration")]
			[DisplayName("Pixel Height (μm/pixel)")]
			[Description("Sets the vertical size of each pixel in the camera image.")]
			public double MicronsPerPixelY { get; set; }


			/// <summary>
			/// Cross hair X offset from camera image center.  Allows for offsetting cross hair from camera image center.
			/// </summary>
			[XmlElement( "CrosshairOffsetX" )]
			public string strCrosshairOffsetX { get; set; }


			/// <summary>
			/// Cross hair Y offset from camera image center.  Allows for offsetting cross hair from camera image center.
			/// </summary>
			[XmlElement( "CrosshairOffsetY" )]
			public string strCrosshairOffsetY { get; set; }


			[XmlElement( "FocusOffset" )]
			public string strFocusOffset { get; set; }


			/// <summary>
			/// Indicates whether both crosshair offset parameters are available.
			/// </summary>
			[XmlIgnore]
			public bool HasCrosshairOffset
			{
				// Both offsets must be non-blank. With only one set, the file-level pair is used
				// for both axes.
				get { return !string.IsNullOrWhiteSpace( strCrosshairOffsetX ) && !string.IsNullOrWhiteSpace( strCrosshairOffsetY ); }
			}


			/// <summary>
			/// Cross hair X offset from camera image center.  Allows for offsetting cross hair from camera image center.
			/// </summary>
			[XmlIgnore]
			public double CrosshairOffsetX_um
			{
				get
				{
					// A blank entry means 0 µm; otherwise the text is parsed and returned at the
					// micro prefix.
					if( string.IsNullOrWhiteSpace( strCrosshairOffsetX ) )
					{
						return 0;
					}

					DataValue dvTemp = new DataValue( "0 um" );
					dvTemp.String = strCrosshairOffsetX;

					return dvTemp.ConvertValue( Prefix.Micro );
				}

				set
				{
					DataValue dvTemp = new DataValue( string.Format( "{0} um", value ) );
					strCrosshairOffsetX = dvTemp.String;
				}
			}


			/// <summary>
			/// Cross hair Y offset from camera image center.  Allows for offsetting cross hair from camera image center.
			/// </summary>
			[XmlIgnore]
			public double CrosshairOffsetY_um
			{
				get
				{
					if( string.IsNullOrWhiteSpace( strCrosshairOffsetY ) )
					{
						return 0;
					}

					DataValue dvTemp = new Metric.DataValue( "0 um" );

					dvTemp.String = strCrosshairOffsetY;

					return dvTemp.ConvertValue( Prefix.Micro );
				}

				set
				{
					DataValue dvTemp = new DataValue( string.Format( "{0} um", value ) );
					strCrosshairOffsetY = dvTemp.String;
				}
			}


			[XmlIgnore]
			public DataValue FocusOffset
			{
				get
				{
					// There is always a value: a blank entry gives 0 um. A new DataValue is built
					// on each call, so edits to it are not written back.
					DataValue retval = new DataValue( "0 um" );

					if( !string.IsNullOrWhiteSpace( strFocusOffset ) )
					{
						retval.String = strFocusOffset;
					}

					return retval;
				}
			}
			#endregion Public Properties

			#region IEquatable implementation
			public bool Equals( ObjectiveLensDefinition other )
			{
				if( other == null )
				{
					return false;
				}
				else if( ReferenceEquals( this, other ) )
				{
					return true;
				}

				// Equality compares Label (case-sensitive), position, both pixel sizes and the
				// focus offset. The crosshair offsets are not compared, so lenses that differ only
				// there are equal.
				return (string.Equals( Label, other.Label ) && object.Equals( ActuatorPosition, other.ActuatorPosition ) && object.Equals( MicronsPerPixelX, other.MicronsPerPixelX ) && object.Equals( MicronsPerPixelY, other.MicronsPerPixelY ) && string.Equals( strFocusOffset, other.strFocusOffset ));
			}
			public override bool Equals( object obj )
			{
				return Equals( obj as ObjectiveLensDefinition );
			}
			public override int GetHashCode()
			{
				// FNV-style seed and prime. This hashes exactly the fields that Equals compares,
				// so the two must be changed together.
				int hashCode = unchecked((int)2166136261);

				if( !string.IsNullOrEmpty( Label ) )
				{
					// The multiplication wraps on overflow under the default unchecked context.
					// Null and empty strings are both skipped, so they hash alike.
					hashCode = (hashCode * 16777619) ^ Label.GetHashCode();
				}

				hashCode = (hashCode * 16777619) ^ ActuatorPosition.GetHashCode();
				hashCode = (hashCode * 16777619) ^ MicronsPerPixelX.GetHashCode();
				hashCode = (hashCode * 16777619) ^ MicronsPerPixelY.GetHashCode();

				if( !string.IsNullOrEmpty( strFocusOffset ) )
				{
					hashCode = (hashCode * 16777619) ^ strFocusOffset.GetHashCode();
				}

				return hashCode;
			}
			#endregion IEquatable implementation


			public override string ToString()
			{
				// A null label prints as <blank>; for example, "[10x : 2]".
				return $"[{Label ?? "<blank>"} : {ActuatorPosition}]";
			}
		}




		/// <summary>
		/// Defines behavior of objective lens selection apparatus.
		/// </summary>
		public class ObjectiveSelectorDef
		{
			#region Public Properties

			/// <summary>
			/// Indicates the objectives that are installed in the system.
			/// </summary>
			[XmlArray( "Objectives" )]
			[XmlArrayItem( "Objective" )]
			public ObjectiveLensDefinition[] InstalledObjectives { get; set; }


			/// <summary>
			/// Indicates the motion controller actuator to use to adjust the current objective lens selection.
			/// </summary>
			[XmlElement( "Actuator" )]
			public ActuatorAssignment ObjectiveActuator { get; set; }


			/// <summary>
			/// The label of the objective lens to be active at startup.
			/// </summary>
			[XmlElement( "StartupDefault" )]
			public string defaultObjective { get; set; }
			#endregion Public Properties


			public ObjectiveSelectorDef() : base()
			{
				// An empty default means no startup objective, and DefaultObjectiveDefinition then
				// returns null.
				defaultObjective = string.Empty;
			}


			#region Computed Properties

			/// <summary>
			/// The lens definition used to define defaults for calibration, etc.
			/// </summary>
			[XmlIgnore]
			public ObjectiveLensDefinition DefaultObjectiveDefinition
			{
				get
				{
					// Uses an invariant, case-insensitive match on Label, and the first match
					// wins; the result is null when nothing matches. InstalledObjectives must be
					// non-null whenever a default is named.
					return ((!string.IsNullOrWhiteSpace( defaultObjective )) ? (from item in InstalledObjectives
																				where (string.Equals( item.Label, defaultObjective, StringComparison.InvariantCultureIgnoreCase ))
																				select item).FirstOrDefault() : null);
				}
			}
			#endregion Computed Properties
		}
		#endregion Inner Objects
	}
}
