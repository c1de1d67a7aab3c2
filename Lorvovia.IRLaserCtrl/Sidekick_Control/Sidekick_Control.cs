/*
 * Declares fixed-size marshalling layouts for device, transport and error records, each with a
 * ToString that renders a tab-aligned, newline-separated text report. DLS_SCI_DEVICE_INFO nests
 * the system, IP and USB records and prints each one only when its matching valid flag is set, so
 * a caller can fill one buffer and then print whichever parts were populated.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using Lorvovia.Utilities;
using Lorvovia.Metric;

namespace Sidekick_Control
{
	/// <summary>
	/// Maximum string lengths. Serial and model lengths get one extra character where they are
	/// used, while the USB lengths are used as the exact buffer size.
	/// </summary>
	public class StringLengths
	{
		public const uint SIDEKICK_SDK_STRLEN_MAX_MFG_DATE = 10;
		public const uint SIDEKICK_SDK_STRLEN_MAX_MODEL_NUM = 24;
		public const uint SIDEKICK_SDK_STRLEN_MAX_SERIAL_NUM = 24;
		public const uint SIDEKICK_USB_SERIAL_NO_MAX_LEN = 16;
		public const uint SIDEKICK_USB_DESCRIPTION_MAX_LEN = 64;
	}

	public struct DLS_SCI_SYSTEM_INFO
	{
		/// <summary>
		/// ByValTStr stores the string inline in a fixed buffer of max + 1 characters, for example
		/// 24 + 1 = 25 for the serial number, so the struct's size stays constant.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)StringLengths.SIDEKICK_SDK_STRLEN_MAX_SERIAL_NUM + 1)]
		public string SystemSerialNumber;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)StringLengths.SIDEKICK_SDK_STRLEN_MAX_MODEL_NUM + 1)]
		public string SystemModelNumber;
		public byte SystemType;
		public UInt32 StatusWord;
		public UInt16 ErrorWord;
		public UInt16 WarningWord;
		/// <summary>
		/// I1 marshals the bool as a single byte instead of the default four-byte form, which keeps
		/// the following fields at their expected offsets.
		/// </summary>
		[MarshalAs(UnmanagedType.I1)]
		public bool HeadConnected;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)StringLengths.SIDEKICK_SDK_STRLEN_MAX_SERIAL_NUM + 1)]
		public string HeadSerialNumber;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)StringLengths.SIDEKICK_SDK_STRLEN_MAX_MODEL_NUM + 1)]
		public string HeadModelNumber;
		public byte HeadType;

		public float min_ww;
		public float max_ww;
		public byte ww_units;
		public float mhf_min_ww;
		public float mhf_max_ww;
		public byte mhf_ww_units;

		public override string ToString()
		{
			String strReturn = "System Information\nSerial Number:\t" + SystemSerialNumber +
								"\nModel Number:\t" + SystemModelNumber +
								"\nType:\t\t" + SystemType +
								"\n";
			// Status, warning and error are printed in hex with no prefix, so a StatusWord of 255
			// prints as "FF". Warning is printed before error, which is not the field order.
			String strTemp = String.Format("Status:\t{0:X}\nWarning:\t{1:X}\nError:\t{2:X}\n", StatusWord, WarningWord, ErrorWord);
			strReturn += strTemp;
			// Head serial, model and type are reported only when HeadConnected is true; otherwise
			// a single placeholder line takes their place.
			if (HeadConnected)
			{
				String strHead = "Head Serial Number:\t" + HeadSerialNumber +
					"\nHead Model Number:\t" + HeadModelNumber +
					"\nHead Type:\t\t" + this.HeadType +
					"\n";
				strReturn += strHead;
			}
			else
			{
				strReturn += "No Head Connected.\n";
			}

			return strReturn;
		}
	};

	public struct DLS_SCI_IP_TRANSPORT_INFO
	{
		/// <summary>
		/// The IP text is held in a fixed 48-character inline buffer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
		public string ipAddressString;
		public uint ipAddress;
		public UInt16 tcpCommandPort;

		public override String ToString()
		{
			string strReturn = "IP Transport\nTCP Command Address:Port:\t" + ipAddressString + ":" + tcpCommandPort + "\n";

			return strReturn;
		}
	};

	public struct DLS_SCI_USB_TRANSPORT_INFO
	{
		/// <summary>
		/// Although private and not printed, ID still takes four bytes in the layout ahead of the
		/// two strings.
		/// </summary>
		UInt32 ID;      // Internal FTDI ID (unique to each device connected).
		/// <summary>
		/// No + 1 here: the buffer is exactly 16 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)StringLengths.SIDEKICK_USB_SERIAL_NO_MAX_LEN)]
		public string SerialNumber;  // Just like it says on the outside.
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)StringLengths.SIDEKICK_USB_DESCRIPTION_MAX_LEN)]
		public string Description; // The user-editable description field stored by the FTDI driver.

		public override string ToString()
		{
			String strReturn = "USB Transport\nSerial Number:\t" + SerialNumber +
								"\nDescription:\t" + Description +
								"\n";

			return strReturn;
		}
	}

#pragma warning disable 437
	public struct DLS_SCI_INFO_SYSTEM_ERRORS
	{
		public DLS_SCI_INFO_SYSTEM_ERROR_LIST system_errors;
		public DLS_SCI_INFO_SYSTEM_ERROR_LIST system_warnings;

		/// <summary>
		/// Errors come first, then warnings, each rendered by the list type's own ToString.
		/// </summary>
		public override String ToString()
		{
			String strReturn = "Info System Errors\nErrors:\n" + system_errors.ToString() +
								"Warnings:\n" + system_warnings.ToString() +
								"\n";

			return strReturn;
		}
	}
#pragma warning restore 437

	public struct DLS_SCI_DEVICE_INFO
	{
		[MarshalAs(UnmanagedType.I1)]
		public bool systemInfoValid;
		public DLS_SCI_SYSTEM_INFO systemInfo;
		[MarshalAs(UnmanagedType.I1)]
		public bool ipTransportValid;
		[MarshalAs(UnmanagedType.I1)]
		public bool ipTransportConnected;
		public UInt32 ipTransportHandle;
		public DLS_SCI_IP_TRANSPORT_INFO ipTransportInfo;
		[MarshalAs(UnmanagedType.I1)]
		public bool usbFtdiTransportValid;
		[MarshalAs(UnmanagedType.I1)]
		public bool usbFtdiConnected;
		public UInt32 usbFtdiHandle;
		public UInt32 usbFtdiDeviceNumber;
		public DLS_SCI_USB_TRANSPORT_INFO usbFtdiTransportInfo;

		public override string ToString()
		{
			String ret = "DEVICE INFORMATION\n";
			// The connection block appears only if at least one transport is connected. The USB
			// line is written before the TCP line, and both appear when both links are up.
			if (this.ipTransportConnected || this.usbFtdiConnected)
			{
				String connected = "";
				if (this.usbFtdiConnected)
					connected += "Connected over USB on handle " + this.usbFtdiHandle + "\n";
				if (this.ipTransportConnected)
					connected += "Connected over TCP on handle " + this.ipTransportHandle + "\n";
				ret += connected;
			}
			if (systemInfoValid)
			{
				ret += this.systemInfo.ToString();
			}
			// Sections follow a fixed order of system, USB, then IP, and each transport section
			// starts with an extra newline as a separator.
			if (usbFtdiTransportValid)
			{
				ret += "\n" + this.usbFtdiTransportInfo.ToString();
			}
			if (ipTransportValid)
			{
				ret += "\n" + this.ipTransportInfo.ToString();
			}
			return ret;
		}
	};
}
