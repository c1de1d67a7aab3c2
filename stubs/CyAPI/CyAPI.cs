// Stand-in for the Cypress CyAPI USB library (native CCyUSBDevice / CCyUSBEndPoint), which Ir6455Usb uses to reach
// the IR6455 controller over USB bulk endpoints. Written from its callers in Lorvovia.Ir6455Usb: the devices on the
// "bus" are the in-process stand-ins listed in CyUSBBus.Devices (one IR6455 controller unless told otherwise).
using System;
using System.Collections.Generic;

/// <summary>What is plugged into this machine's USB ports.</summary>
public static class CyUSBBus
{
	public static readonly List<IR6455Controller> Devices = new List<IR6455Controller> { new IR6455Controller() };
}

public class CCyUSBDevice
{
	private IR6455Controller m_device;

	public CCyUSBEndPoint BulkOutEndPt { get; private set; }
	public CCyUSBEndPoint BulkInEndPt { get; private set; }

	public byte DeviceCount()
	{
		lock (CyUSBBus.Devices) return (byte)CyUSBBus.Devices.Count;
	}

	public bool Open(byte dev)
	{
		Close();
		lock (CyUSBBus.Devices)
		{
			if (dev >= CyUSBBus.Devices.Count) return false;
			m_device = CyUSBBus.Devices[dev];
		}
		BulkOutEndPt = new CCyUSBEndPoint(m_device, false);
		BulkInEndPt = new CCyUSBEndPoint(m_device, true);
		return true;
	}

	public bool IsOpen()
	{
		if (m_device == null) return false;
		lock (CyUSBBus.Devices) return CyUSBBus.Devices.Contains(m_device);
	}

	public void Close()
	{
		m_device = null;
		BulkOutEndPt = null;
		BulkInEndPt = null;
	}
}

public class CCyUSBEndPoint
{
	private readonly IR6455Controller m_device;
	private readonly bool m_bIn;

	/// <summary>Transfer timeout in milliseconds.</summary>
	public int TimeOut = 1000;

	internal CCyUSBEndPoint(IR6455Controller device, bool bIn)
	{
		m_device = device;
		m_bIn = bIn;
	}

	/// <summary>
	/// One bulk transfer: OUT hands len bytes to the device; IN waits up to TimeOut for the device's next packet and
	/// sets len to the bytes received. Returns false when nothing was transferred.
	/// </summary>
	public bool XferData(byte[] buf, ref int len)
	{
		lock (CyUSBBus.Devices)
		{
			if (!CyUSBBus.Devices.Contains(m_device)) { len = 0; return false; }
		}
		if (m_bIn)
		{
			len = m_device.BulkIn(buf, len, TimeOut);
			return len > 0;
		}
		if (len <= 0) return false;
		m_device.BulkOut(buf, len);
		return true;
	}

	public void Abort() { }
}
