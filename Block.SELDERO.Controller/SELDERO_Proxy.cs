/*
 * Wraps a device's SOAP web service behind one synchronous client class that works across five
 * protocol schema versions. The constructor normalizes the address and builds a WCF HTTP binding.
 * It then either uses the version named in the settings or probes versions from newest to oldest
 * with a device-name call, and creates service clients for that one version only. Those
 * per-version client fields are the state every operation shares: each persistence method tests
 * them in the order 2017_04, 2016_05, 2015_05 and sends a version-specific request through the
 * first one that is non-null. When none is set, the method throws instead.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ServiceModel;

#pragma warning disable 0114

namespace Block.SELDERO.Controller
{
/// <summary>
/// Client proxy for the SELDERO protocol. Presents a synchronous interface for invoking SELDERO operations.
/// </summary>
public partial class Proxy : SELDERO.Controller.IBasicPersistence, SELDERO.Controller.IConfiguration, SELDERO.Controller.IDeciceManagement, SELDERO.Controller.ILaserOperation, SELDERO.Controller.ILowLevelHardwareAccess, SELDERO.Controller.IManufacturing, SELDERO.Controller.IScanPersistence
{
	/// <summary>
	/// This set contains all currently known alarm IDs.
	/// </summary>
	public const ISet<AlarmType> kAllAlarms = null;

	/// <summary>
	/// This set contains all currently known sensor kinds.
	/// </summary>
	public const ISet<SensorDataKind> kAllSensors = null;

	/// <summary>
	/// Magic value constant: scan resolution of -1 implies "natural" resolution use for the scan device, resulting in binning equal to scan points.
	/// </summary>
	public const double kScanResolution_NaturalBinning = -1.0;
		
	/// <summary>
	/// The workhorse URL + client objects for all the various SELDERO versions we know about.
	/// </summary>
	PRIVATE_.SELDERO_v2017_04.ConfigurationClient configClient_2017_04_;
	/// <summary>
	/// The constructor fills exactly one version's group and leaves every other field here null, so
	/// operations choose their path by null checks on these fields. The 2014_07 group has no basic
	/// or scan persistence client, and the 2014_04 group has only configuration, device management
	/// and laser clients.
	/// </summary>
	PRIVATE_.SELDERO_v2017_04.DeviceManagementClient deviceMgmtClient_2017_04_;
	PRIVATE_.SELDERO_v2017_04.LaserOperationClient laserOpClient_2017_04_;
	PRIVATE_.SELDERO_v2017_04.LowLevelHardwareAccessClient lowLevelHWClient_2017_04_;
	PRIVATE_.SELDERO_v2017_04.BasicPersistenceClient basicPersistence_2017_04_;
	PRIVATE_.SELDERO_v2017_04.ManufacturingClient manufacturingClient_2017_04_;
	PRIVATE_.SELDERO_v2017_04.ScanPersistenceClient scanPersistenceClient_2017_04_;
	PRIVATE_.SELDERO_v2016_05.ConfigurationClient configClient_2016_05_;
	PRIVATE_.SELDERO_v2016_05.DeviceManagementClient deviceMgmtClient_2016_05_;
	PRIVATE_.SELDERO_v2016_05.LaserOperationClient laserOpClient_2016_05_;
	PRIVATE_.SELDERO_v2016_05.LowLevelHardwareAccessClient lowLevelHWClient_2016_05_;
	PRIVATE_.SELDERO_v2016_05.BasicPersistenceClient basicPersistence_2016_05_;
	PRIVATE_.SELDERO_v2016_05.ManufacturingClient manufacturingClient_2016_05_;
	PRIVATE_.SELDERO_v2016_05.ScanPersistenceClient scanPersistenceClient_2016_05_;
	PRIVATE_.SELDERO_v2015_05.ConfigurationClient configClient_2015_05_;
	PRIVATE_.SELDERO_v2015_05.DeviceManagementClient deviceMgmtClient_2015_05_;
	PRIVATE_.SELDERO_v2015_05.LaserOperationClient laserOpClient_2015_05_;
	PRIVATE_.SELDERO_v2015_05.LowLevelHardwareAccessClient lowLevelHWClient_2015_05_;
	PRIVATE_.SELDERO_v2015_05.BasicPersistenceClient basicPersistence_2015_05_;
	PRIVATE_.SELDERO_v2015_05.ManufacturingClient manufacturingClient_2015_05_;
	PRIVATE_.SELDERO_v2015_05.ScanPersistenceClient scanPersistenceClient_2015_05_;
	PRIVATE_.SELDERO_v2014_07.ConfigurationClient configClient_2014_07_;
	PRIVATE_.SELDERO_v2014_07.DeviceManagementClient deviceMgmtClient_2014_07_;
	PRIVATE_.SELDERO_v2014_07.LaserOperationClient laserOpClient_2014_07_;
	PRIVATE_.SELDERO_v2014_07.LowLevelHardwareAccessClient lowLevelHWClient_2014_07_;
	PRIVATE_.SELDERO_v2014_07.ManufacturingClient manufacturingClient_2014_07_;
	PRIVATE_.IXROTOR_15_v2014_04.ConfigurationClient configClient_2014_04_;
	PRIVATE_.IXROTOR_15_v2014_04.DeviceManagementClient deviceMgmtClient_2014_04_;
	PRIVATE_.IXROTOR_15_v2014_04.LaserOperationClient laserOpClient_2014_04_;
	string url_;
	Authentication authentication_;

	/// <summary>
	/// Pipelining mode is taken unchanged from the settings at the start of construction.
	/// </summary>
	PipeliningMode fPipelineMode_;
	PRIVATE_.SELDERO_v2017_04.InterleavedScan fOngoingInterleavedScanSettings_v2017_04_;
	PRIVATE_.SELDERO_v2016_05.InterleavedScan fOngoingInterleavedScanSettings_v2016_05_;
	System.Net.Sockets.TcpClient fPipelinedTCPClient_;

	/// <summary>
	/// Legal values for the namespace setting when constructing the Proxy object.
	/// </summary>
	public const string kNS_Automatic = "automatic";
	/// <summary>
	/// These five namespaces let a caller pin one protocol version. The constructor accepts only
	/// these or kNS_Automatic, and the version chosen decides which client group gets created.
	/// </summary>
	public const string kNS_2017_04 = "http://www.soltetia.com/Schemas/2017-04/SELDERO/";
	public const string kNS_2016_05 = "http://www.soltetia.com/Schemas/2016-05/SELDERO/";
	public const string kNS_2015_05 = "http://www.soltetia.com/Schemas/2015-05/SELDERO/";
	public const string kNS_2014_07 = "http://www.soltetia.com/Schemas/2014-07/SELDERO/";
	public const string kNS_2014_04 = "http://www.soltetia.com/Schemas/2014-04/IXROTOR-15/";

	#region "Construction and initialization"

	/// <summary>
	/// Constructs a Block.SELDERO.Controller.Proxy object that interfaces with a device at the given URL.
	/// </summary>
	public Proxy(string url, ProxySettings settings)
	{
		fPipelineMode_ = settings.PipelineMode;

		if(!url.StartsWith("http"))
			url = "http://" + url;
		if(url.IndexOf(':', 7) == -1) // DEFAULT port
			url += ":8080";

		authentication_ = settings.Authentication;

        // One endpoint address is shared by every probe client and every service client created
        // below.
        var epa = new EndpointAddress(url);
		
		// Any value other than kNS_Automatic or the five version namespaces, including null, stops
		// construction before the device is contacted.
		if(settings.Namespace != kNS_Automatic && settings.Namespace != kNS_2017_04 && settings.Namespace != kNS_2014_04 && settings.Namespace != kNS_2014_07 && settings.Namespace != kNS_2015_05 && settings.Namespace != kNS_2016_05)
			throw new Exception("Unrecongized 'ns' - try 'automatic'");
		string ns = settings.Namespace;

		// The message size limit and send timeout come from the settings and apply to every client
		// built on this binding.
		BasicHttpBinding binding = new BasicHttpBinding()
			{MaxReceivedMessageSize = settings.MaxReceivedMessageSize
			,SendTimeout = settings.SendTimeout
			};

		System.ServiceModel.Channels.Binding baseBinding = binding;
		
		// BasicHttpBinding has no keep-alive switch, so it is wrapped in a CustomBinding whose
		// HTTP transport element can have KeepAliveEnabled cleared. All clients below then receive
		// the wrapped binding.
		if(settings.DisableHTTPKeepAlives)
		{
			System.ServiceModel.Channels.CustomBinding temp = new System.ServiceModel.Channels.CustomBinding(baseBinding);
			temp.Elements.Find<System.ServiceModel.Channels.HttpTransportBindingElement>().KeepAliveEnabled = false;
			baseBinding = temp;
		}

		if(ns != kNS_Automatic && !kLegalNamespaces.Contains(ns))
			throw new Exception("Unrecongized 'ns' - try 'automatic'");
			
		// Holds the fault from the latest failed probe. Each probe overwrites it, so after all
		// five fail it holds the fault from the oldest version's probe.
		Exception modernError = null;

		// A GetDeviceName call that returns without a fault pins ns to that version, and every
		// later probe is skipped because ns is no longer kNS_Automatic. Only FaultException is
		// caught, so transport failures such as an unreachable host propagate out of the first
		// probe.
		if(ns == kNS_Automatic)
		{
			var client = new PRIVATE_.SELDERO_v2017_04.DeviceManagementClient(baseBinding, epa);
			try
			{
				client.GetDeviceName(new PRIVATE_.SELDERO_v2017_04.GetDeviceName());
				ns = kNS_2017_04;
			}
			catch(FaultException ex)
			{
				modernError = ex;
			}
		}

		// Runs only when the 2017_04 probe faulted; each later block likewise runs only if every
		// newer probe faulted.
		if(ns == kNS_Automatic)
		{
			var client = new PRIVATE_.SELDERO_v2016_05.DeviceManagementClient(baseBinding, epa);
			try
			{
				client.GetDeviceName(new PRIVATE_.SELDERO_v2016_05.GetDeviceName());
				ns = kNS_2016_05;
			}
            catch (FaultException ex)
			{
				modernError = ex;
			}
		}

		if(ns == kNS_Automatic)
		{
			var client = new PRIVATE_.SELDERO_v2015_05.DeviceManagementClient(baseBinding, epa);
			try
			{
				client.GetDeviceName(new PRIVATE_.SELDERO_v2015_05.GetDeviceName());
				ns = kNS_2015_05;
			}
            catch (FaultException ex)
			{
				modernError = ex;
			}
		}

		if(ns == kNS_Automatic)
		{
			var client = new PRIVATE_.SELDERO_v2014_07.DeviceManagementClient(baseBinding, epa);
			try
			{
				client.GetDeviceName(new PRIVATE_.SELDERO_v2014_07.GetDeviceName());
				ns = kNS_2014_07;
			}
            catch (FaultException ex)
			{
				modernError = ex;
			}
		}

		// This is the last probe, for the oldest schema, whose client types live in a separate
		// namespace from the four versions above.
		if(ns == kNS_Automatic)
		{
			var client = new PRIVATE_.IXROTOR_15_v2014_04.DeviceManagementClient(baseBinding, epa);
			try
			{
				client.GetDeviceName(new PRIVATE_.IXROTOR_15_v2014_04.GetDeviceName());
				ns = kNS_2014_04;
			}
            catch (FaultException ex)
			{
				modernError = ex;
			}
		}

		// ns is still automatic here only when every probe faulted, and the stored fault is
		// rethrown instead of a generic message.
		if(ns == kNS_Automatic && modernError != null)
			throw modernError;

		// Only the chosen version's clients are created: the three newest versions get seven
		// service clients each, 2014_07 gets five and 2014_04 gets three. This is what later makes
		// unsupported operations throw.
		if(ns == kNS_2017_04)
		{
			basicPersistence_2017_04_ = new PRIVATE_.SELDERO_v2017_04.BasicPersistenceClient(baseBinding, epa);
			configClient_2017_04_ = new PRIVATE_.SELDERO_v2017_04.ConfigurationClient(baseBinding, epa);
			deviceMgmtClient_2017_04_ = new PRIVATE_.SELDERO_v2017_04.DeviceManagementClient(baseBinding, epa);
			laserOpClient_2017_04_ = new PRIVATE_.SELDERO_v2017_04.LaserOperationClient(baseBinding, epa);
			lowLevelHWClient_2017_04_ = new PRIVATE_.SELDERO_v2017_04.LowLevelHardwareAccessClient(baseBinding, epa);
			manufacturingClient_2017_04_ = new PRIVATE_.SELDERO_v2017_04.ManufacturingClient(baseBinding, epa);
			scanPersistenceClient_2017_04_ = new PRIVATE_.SELDERO_v2017_04.ScanPersistenceClient(baseBinding, epa);
		}
		else if(ns == kNS_2016_05)
		{
			basicPersistence_2016_05_ = new PRIVATE_.SELDERO_v2016_05.BasicPersistenceClient(baseBinding, epa);
			configClient_2016_05_ = new PRIVATE_.SELDERO_v2016_05.ConfigurationClient(baseBinding, epa);
			deviceMgmtClient_2016_05_ = new PRIVATE_.SELDERO_v2016_05.DeviceManagementClient(baseBinding, epa);
			laserOpClient_2016_05_ = new PRIVATE_.SELDERO_v2016_05.LaserOperationClient(baseBinding, epa);
			lowLevelHWClient_2016_05_ = new PRIVATE_.SELDERO_v2016_05.LowLevelHardwareAccessClient(baseBinding, epa);
			manufacturingClient_2016_05_ = new PRIVATE_.SELDERO_v2016_05.ManufacturingClient(baseBinding, epa);
			scanPersistenceClient_2016_05_ = new PRIVATE_.SELDERO_v2016_05.ScanPersistenceClient(baseBinding, epa);
		}
		else if(ns == kNS_2015_05)
		{
			basicPersistence_2015_05_ = new PRIVATE_.SELDERO_v2015_05.BasicPersistenceClient(baseBinding, epa);
			configClient_2015_05_ = new PRIVATE_.SELDERO_v2015_05.ConfigurationClient(baseBinding, epa);
			deviceMgmtClient_2015_05_ = new PRIVATE_.SELDERO_v2015_05.DeviceManagementClient(baseBinding, epa);
			laserOpClient_2015_05_ = new PRIVATE_.SELDERO_v2015_05.LaserOperationClient(baseBinding, epa);
			lowLevelHWClient_2015_05_ = new PRIVATE_.SELDERO_v2015_05.LowLevelHardwareAccessClient(baseBinding, epa);
			manufacturingClient_2015_05_ = new PRIVATE_.SELDERO_v2015_05.ManufacturingClient(baseBinding, epa);
			scanPersistenceClient_2015_05_ = new PRIVATE_.SELDERO_v2015_05.ScanPersistenceClient(baseBinding, epa);
		}
		else if(ns == kNS_2014_07)
		{
			configClient_2014_07_ = new PRIVATE_.SELDERO_v2014_07.ConfigurationClient(baseBinding, epa);
			deviceMgmtClient_2014_07_ = new PRIVATE_.SELDERO_v2014_07.DeviceManagementClient(baseBinding, epa);
			laserOpClient_2014_07_ = new PRIVATE_.SELDERO_v2014_07.LaserOperationClient(baseBinding, epa);
			lowLevelHWClient_2014_07_ = new PRIVATE_.SELDERO_v2014_07.LowLevelHardwareAccessClient(baseBinding, epa);
			manufacturingClient_2014_07_ = new PRIVATE_.SELDERO_v2014_07.ManufacturingClient(baseBinding, epa);
		}
		else if(ns == kNS_2014_04)
		{
			configClient_2014_04_ = new PRIVATE_.IXROTOR_15_v2014_04.ConfigurationClient(baseBinding, epa);
			deviceMgmtClient_2014_04_ = new PRIVATE_.IXROTOR_15_v2014_04.DeviceManagementClient(baseBinding, epa);
			laserOpClient_2014_04_ = new PRIVATE_.IXROTOR_15_v2014_04.LaserOperationClient(baseBinding, epa);
		}
		else
			throw new Exception("Unable to automatically detect SELDERO protocol version");

		// Stores the normalized address with scheme and port applied, not the raw argument.
		url_ = url;
	}

	/// <summary>
	/// Constructs a Block.SELDERO.Controller.Proxy object that interfaces with a device at the given URL.
	/// </summary>
	/// <param name="ns">
	/// Use this to specify a fixed supported version of the SELDERO protocol when the device does not yet support "Automatic" version detection.
	/// Pass kNS_Automatic or one of kNS_2014_04, kNS_2014_07, kNS_2015_05, kNS_2016_05, kNS_2017_04.
	/// </param>
	public Proxy(string url, Authentication authentication = null, string ns = "automatic", PipeliningMode pipelineMode = null, bool DisableHTTPKeepAlives = false) : this(url, new ProxySettings()
		{Authentication = authentication, Namespace = ns, PipelineMode = pipelineMode, DisableHTTPKeepAlives = DisableHTTPKeepAlives})
	{
	}

	#endregion

	/// <summary>
	/// Uses the newest persistence client present. A null file leaves the request's File at its
	/// default instead of sending null.
	/// </summary>
	public void PersistenceClear(VolumeIDType volume, string folder, string file)
	{
		if(basicPersistence_2017_04_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2017_04.PersistenceClear();
			req.Volume = cvt_v2017_04_(volume);
			req.Folder = folder;
			if(file != null)
				req.File = file;
			basicPersistence_2017_04_.PersistenceClear(req);
			return;
		}
		else if(basicPersistence_2016_05_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2016_05.PersistenceClear();
			req.Volume = cvt_v2016_05_(volume);
			req.Folder = folder;
			if(file != null)
				req.File = file;
			basicPersistence_2016_05_.PersistenceClear(req);
			return;
		}
		else if(basicPersistence_2015_05_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2015_05.PersistenceClear();
			req.Volume = cvt_v2015_05_(volume);
			req.Folder = folder;
			if(file != null)
				req.File = file;
			basicPersistence_2015_05_.PersistenceClear(req);
			return;
		}
		// Reached for devices on 2014_07 or 2014_04, whose persistence clients were never created.
		throw new Exception("Not supported with this device");
	}

	/// <summary>
	/// Uses the same dispatch order as PersistenceClear. The requested encoding is sent to the
	/// device and also decides how the reply is unpacked.
	/// </summary>
	public PersistenceGetResultType PersistenceGet(VolumeIDType volume, string folder, string file, TransferEncodingType transferEncoding = TransferEncodingType.text)
	{
		if(basicPersistence_2017_04_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2017_04.PersistenceGet();
			req.Volume = cvt_v2017_04_(volume);
			req.Folder = folder;
			req.File = file;
			req.TransferEncoding = cvt_v2017_04_(transferEncoding);
			var res = basicPersistence_2017_04_.PersistenceGet(req);
			// For any encoding other than text, the reply string is treated as base64 and decoded
			// into bytes, so a malformed reply raises a FormatException from
			// Convert.FromBase64String. Text replies are wrapped as a plain string.
			if(transferEncoding != TransferEncodingType.text)
				return new PersistenceGetResultType(System.Convert.FromBase64String(res));
			return new PersistenceGetResultType(res);
		}
		else if(basicPersistence_2016_05_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2016_05.PersistenceGet();
			req.Volume = cvt_v2016_05_(volume);
			req.Folder = folder;
			req.File = file;
			req.TransferEncoding = cvt_v2016_05_(transferEncoding);
			var res = basicPersistence_2016_05_.PersistenceGet(req);
			if(transferEncoding != TransferEncodingType.text)
				return new PersistenceGetResultType(System.Convert.FromBase64String(res));
			return new PersistenceGetResultType(res);
		}
		else if(basicPersistence_2015_05_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2015_05.PersistenceGet();
			req.Volume = cvt_v2015_05_(volume);
			req.Folder = folder;
			req.File = file;
			req.TransferEncoding = cvt_v2015_05_(transferEncoding);
			var res = basicPersistence_2015_05_.PersistenceGet(req);
			if(transferEncoding != TransferEncodingType.text)
				return new PersistenceGetResultType(System.Convert.FromBase64String(res));
			return new PersistenceGetResultType(res);
		}
		throw new Exception("Not supported with this device");
	}

	/// <summary>
	/// The value string is sent exactly as given for every encoding; unlike PersistenceGet, no
	/// base64 conversion happens here.
	/// </summary>
	public void PersistancePut(VolumeIDType volume, string folder, string file, string value, TransferEncodingType transferEncoding = TransferEncodingType.text)
	{
		if(basicPersistence_2017_04_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2017_04.PersistencePut();
			req.Volume = cvt_v2017_04_(volume);
			req.Folder = folder;
			req.File = file;
			req.Value = value;
			req.TransferEncoding = cvt_v2017_04_(transferEncoding);
			basicPersistence_2017_04_.PersistencePut(req);
			return;
		}
		else if(basicPersistence_2016_05_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2016_05.PersistencePut();
			req.Volume = cvt_v2016_05_(volume);
			req.Folder = folder;
			req.File = file;
			req.Value = value;
			req.TransferEncoding = cvt_v2016_05_(transferEncoding);
			basicPersistence_2016_05_.PersistencePut(req);
			return;
		}
		else if(basicPersistence_2015_05_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2015_05.PersistencePut();
			req.Volume = cvt_v2015_05_(volume);
			req.Folder = folder;
			req.File = file;
			req.Value = value;
			req.TransferEncoding = cvt_v2015_05_(transferEncoding);
			basicPersistence_2015_05_.PersistencePut(req);
			return;
		}
		throw new Exception("Not supported with this device");
	}

	/// <summary>
	/// Convenience overload that calls the full version and discards the used and available space
	/// totals.
	/// </summary>
	public IBasicPersistence_Entry[] PersistenceList(VolumeIDType volume, string folder)
	{
		float usedBytes, availableBytes;
		return PersistenceList(volume, folder, out usedBytes, out availableBytes);
	}

	public IBasicPersistence_Entry[] PersistenceList(VolumeIDType volume, string folder, out float TotalUsedBytes, out float TotalAvailableBytes)
	{
		if(basicPersistence_2017_04_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2017_04.PersistenceList();
			req.Volume = cvt_v2017_04_(volume);
			if(folder != null)
				req.Folder = folder;
			var res = basicPersistence_2017_04_.PersistenceList(req);
			List<IBasicPersistence_Entry> list = new List<IBasicPersistence_Entry>();
			// A reply without entries yields an empty array rather than null. Each entry copies
			// only the file name and folder name from the reply.
			if(res.Entry != null)
				foreach(var it in res.Entry)
				{
					IBasicPersistence_Entry item = default(IBasicPersistence_Entry);
					item.fileName = it.fileName;
					item.folderName = it.folderName;
					list.Add(item);
				}
			// Both space totals come from the same reply as the entries, so on this path each out
			// value is set before returning.
			TotalUsedBytes = res.Space.TotalUsedBytes;
			TotalAvailableBytes = res.Space.TotalAvailableBytes;
			return list.ToArray();
		}
		else if(basicPersistence_2016_05_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2016_05.PersistenceList();
			req.Volume = cvt_v2016_05_(volume);
			if(folder != null)
				req.Folder = folder;
			var res = basicPersistence_2016_05_.PersistenceList(req);
			List<IBasicPersistence_Entry> list = new List<IBasicPersistence_Entry>();
			if(res.Entry != null)
				foreach(var it in res.Entry)
				{
					IBasicPersistence_Entry item = default(IBasicPersistence_Entry);
					item.fileName = it.fileName;
					item.folderName = it.folderName;
					list.Add(item);
				}
			TotalUsedBytes = res.Space.TotalUsedBytes;
			TotalAvailableBytes = res.Space.TotalAvailableBytes;
			return list.ToArray();
		}
		else if(basicPersistence_2015_05_ != null)
		{
			var req = new PRIVATE_.SELDERO_v2015_05.PersistenceList();
			req.Volume = cvt_v2015_05_(volume);
			if(folder != null)
				req.Folder = folder;
			var res = basicPersistence_2015_05_.PersistenceList(req);
			List<IBasicPersistence_Entry> list = new List<IBasicPersistence_Entry>();
			if(res.Entry != null)
				foreach(var it in res.Entry)
				{
					IBasicPersistence_Entry item = default(IBasicPersistence_Entry);
					item.fileName = it.fileName;
					item.folderName = it.folderName;
					list.Add(item);
				}
			TotalUsedBytes = res.Space.TotalUsedBytes;
			TotalAvailableBytes = res.Space.TotalAvailableBytes;
			return list.ToArray();
		}
		throw new Exception("Not supported with this device");
	}

}

}
