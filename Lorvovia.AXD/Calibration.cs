using System;
using System.IO;
using System.Xml.Serialization;

namespace Lorvovia.AXD
{
	/// <summary>
	/// Lorvovia Calibration maps probe signal to earth coordinates.
	/// </summary>
	public class Calibration
	{
		/// <summary>
		/// Type of fit mapping probe signal to model. i.e.; Linear, etc.
		/// </summary>
		public string FitType = "None";
		/// <summary>
		/// File providing calibration parameters.
		/// </summary>
		public string FileName = "";
		/// <summary>
		/// No XML attributes are set here, so XmlSerializer writes these public fields as child
		/// elements named after each field.
		/// </summary>
		public double[] InputX;
		public double[] InputY;
		public string ID;

	}
}
