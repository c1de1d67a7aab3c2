/*
 * Forwards toggle-switch, laser-pointer, step, sweep, interleaved and tune commands to whichever
 * versioned laser-operation client field is non-null, trying the newest first, and throws
 * NotSupportedException when no client that supports the call is set. Each branch copies the
 * caller's arguments into that version's request object and converts the reply back to common
 * types through the cvt_ helpers. InterleavedScan has a second, pipelined path used when
 * fPipelineMode_ is set and one of the two newest clients is present. That path sends raw HTTP
 * SOAP requests over the shared fPipelinedTCPClient_ and keeps several requests in flight. The
 * settings it first saw are stored in fOngoingInterleavedScanSettings fields and reused for every
 * request that follows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Net.Sockets;

using System.ServiceModel;
using IXROTOR_15_v2014_04 = PRIVATE_.IXROTOR_15_v2014_04;

using Block.Common;

using System.ServiceModel.Channels;

namespace Block.SELDERO.Controller
{
    /// <summary>
    /// Proxy class for the full laser functionality.
    /// </summary>
	public partial class Proxy : IBasicPersistence,
                         IConfiguration,
                         IDeciceManagement,
                         ILaserOperation,
                         ILowLevelHardwareAccess,
                         IManufacturing,
                         IScanPersistence
	{

	    /* Public Interface for IXROTOR_QCL Laser */

        public ToggleStateType GetToggleSwitchState(ToggleSwitchType which)
        {
            // The client fields are tested newest first and the first non-null one handles the
            // call. Only the three newest versions support toggle switches, so a device connected
            // through either older client falls through to the exception below. The selector and
            // the returned state are each converted with that version's cvt overload.
            if (laserOpClient_2017_04_ != null)
            {
                var param = new PRIVATE_.SELDERO_v2017_04.GetToggleSwitchState();
                param.Which = cvt_v2017_04_(which);
                return cvt_v2017_04_(laserOpClient_2017_04_.GetToggleSwitchState(param));
            }
            else if (laserOpClient_2016_05_ != null)
            {
                var param = new PRIVATE_.SELDERO_v2016_05.GetToggleSwitchState();
                param.Which = cvt_v2016_05_(which);
                return cvt_v2016_05_(laserOpClient_2016_05_.GetToggleSwitchState(param));
            }
            else if (laserOpClient_2015_05_ != null)
            {
                var param = new PRIVATE_.SELDERO_v2015_05.GetToggleSwitchState();
                param.Which = cvt_v2015_05_(which);
                return cvt_v2015_05_(laserOpClient_2015_05_.GetToggleSwitchState(param));
            }
			else  {
				// Reached when none of the clients that support this call is set, including when
				// no client is connected at all.
				throw new System.NotSupportedException("Not supported with this device");
			}
        }

        public void SetToggleSwitchState(ToggleSwitchType which, ToggleStateType state)
        {
            // Uses the same newest-first dispatch as GetToggleSwitchState and the same three
            // supported versions. Both the switch selector and the new state are converted into
            // the chosen version's enum types before the request is sent.
            if (laserOpClient_2017_04_ != null)
            {
                var param = new PRIVATE_.SELDERO_v2017_04.SetToggleSwitchState();
                param.Which = cvt_v2017_04_(which);
                param.State = cvt_v2017_04_(state);
                laserOpClient_2017_04_.SetToggleSwitchState(param);
            }
            else if (laserOpClient_2016_05_ != null)
            {
                var param = new PRIVATE_.SELDERO_v2016_05.SetToggleSwitchState();
                param.Which = cvt_v2016_05_(which);
                param.State = cvt_v2016_05_(state);
                laserOpClient_2016_05_.SetToggleSwitchState(param);
            }
            else if (laserOpClient_2015_05_ != null)
            {
                var param = new PRIVATE_.SELDERO_v2015_05.SetToggleSwitchState();
                param.Which = cvt_v2015_05_(which);
                param.State = cvt_v2015_05_(state);
                laserOpClient_2015_05_.SetToggleSwitchState(param);
            }
			else  {
				throw new System.NotSupportedException("Not supported with this device");
			}
        }

        public bool GetLaserPointerOn()
        {
            // All five client versions support this query. Each one takes an empty,
            // version-specific request object and returns the bool directly, so no conversion is
            // needed on the way back.
            if (laserOpClient_2017_04_ != null)
            {
                return laserOpClient_2017_04_.GetLaserPointerOn(new PRIVATE_.SELDERO_v2017_04.GetLaserPointerOn());
            }
            else if (laserOpClient_2016_05_ != null)
            {
                return laserOpClient_2016_05_.GetLaserPointerOn(new PRIVATE_.SELDERO_v2016_05.GetLaserPointerOn());
            }
            else if (laserOpClient_2015_05_ != null)
            {
                return laserOpClient_2015_05_.GetLaserPointerOn(new PRIVATE_.SELDERO_v2015_05.GetLaserPointerOn());
            }
            else if (laserOpClient_2014_07_ != null)
            {
                return laserOpClient_2014_07_.GetLaserPointerOn(new PRIVATE_.SELDERO_v2014_07.GetLaserPointerOn());
            }
            else if (laserOpClient_2014_04_ != null)
            {
                return laserOpClient_2014_04_.GetLaserPointerOn(new PRIVATE_.IXROTOR_15_v2014_04.GetLaserPointerOn());
            }
			else  {
				throw new System.NotSupportedException("Not supported with this device");
			}
        }

        public void SetLaserPointer(bool setOn)
        {
            // Unlike the getter, every version's setter takes the bool itself rather than a
            // request object. All five versions are tried, newest first.
            if (laserOpClient_2017_04_ != null)
            {
                laserOpClient_2017_04_.SetLaserPointerOn(setOn);
            }
            else if (laserOpClient_2016_05_ != null)
            {
                laserOpClient_2016_05_.SetLaserPointerOn(setOn);
            }
            else if (laserOpClient_2015_05_ != null)
            {
                laserOpClient_2015_05_.SetLaserPointerOn(setOn);
            }
            else if (laserOpClient_2014_07_ != null)
            {
                laserOpClient_2014_07_.SetLaserPointerOn(setOn);
            }
            else if (laserOpClient_2014_04_ != null)
            {
                laserOpClient_2014_04_.SetLaserPointerOn(setOn);
            }
			else  {
				throw new System.NotSupportedException("Not supported with this device");
			}
		}



        public SpectrumType StepScan(double start, double end, double delta, duration dwellTime, LaserOnOffTransitionType duringTransition, uint scansPerSpectrum, duration delayBetweenCoAdds )
        {
            // The four newest clients support step scans and the oldest does not. Start, End and
            // Delta are passed through unchanged, and each version's reply is turned into a common
            // SpectrumType by the cvt_ overload for that reply type.
            if (laserOpClient_2017_04_ != null)
            {
                var param = new PRIVATE_.SELDERO_v2017_04.StepScan();
                param.Start = start;
                param.End = end;
                param.Delta = delta;
                // dwellTime is dereferenced with no null check, so a null dwellTime fails here
                // before any request is sent.
                param.DwellTime = dwellTime.durationStr;
                param.DuringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2017_04_(duringTransition);
                param.ScansPerSpectrum = scansPerSpectrum;
                // When delayBetweenCoAdds is null the request field is left unset, so the request
                // carries no delay value at all.
                if( delayBetweenCoAdds!=null )
                {
                    param.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2017_04_.StepScan( param ) );
            }
            else if (laserOpClient_2016_05_ != null)
            {
                var param = new PRIVATE_.SELDERO_v2016_05.StepScan();
                param.Start = start;
                param.End = end;
                param.Delta = delta;
                param.DwellTime = dwellTime.durationStr;
                param.DuringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2016_05_(duringTransition);
                param.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    param.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2016_05_.StepScan( param ) );
            }
			else if( laserOpClient_2015_05_!=null )
            {
                var param = new PRIVATE_.SELDERO_v2015_05.StepScan();
                param.Start = start;
                param.End = end;
                param.Delta = delta;
                param.DwellTime = dwellTime.durationStr;
                param.DuringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2015_05_(duringTransition);
                param.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    param.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2015_05_.StepScan( param ) );
            }
			else if( laserOpClient_2014_07_!=null )
            {
                var param = new PRIVATE_.SELDERO_v2014_07.StepScan();
                param.Start = start;
                param.End = end;
                param.Delta = delta;
                param.DwellTime = dwellTime.durationStr;
                param.DuringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2014_07_( duringTransition );
                param.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    param.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2014_07_.StepScan( param ) );
            } 
			else  {
				throw new System.NotSupportedException("Not supported with this device");
			}
        }

        public SpectrumType SweepScan(double start, double end, double sweepRate, double scanResolution, uint scansPerSpectrum, duration delayBetweenCoAdds )
        {
            // Has the same version coverage and null handling for delayBetweenCoAdds as StepScan.
            // Sweep rate and scan resolution are passed as plain doubles to every version.
            if( laserOpClient_2017_04_!=null )
            {
                var param = new PRIVATE_.SELDERO_v2017_04.SweepScan();
                param.Start = start;
                param.End = end;
                param.SweepRate = sweepRate;
                param.ScanResolution = scanResolution;
                param.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    param.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2017_04_.SweepScan( param ) );
            }
            else if( laserOpClient_2016_05_!=null )
            {
                var param = new PRIVATE_.SELDERO_v2016_05.SweepScan();
                param.Start = start;
                param.End = end;
                param.SweepRate = sweepRate;
                param.ScanResolution = scanResolution;
                param.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    param.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2016_05_.SweepScan( param ) );
            }
			else if( laserOpClient_2015_05_!=null )
            {
                var param = new PRIVATE_.SELDERO_v2015_05.SweepScan();
                param.Start = start;
                param.End = end;
                param.SweepRate = sweepRate;
                param.ScanResolution = scanResolution;
                param.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    param.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2015_05_.SweepScan( param ) );
            }
			else if( laserOpClient_2014_07_!=null )
            {
                var param = new PRIVATE_.SELDERO_v2014_07.SweepScan();
                param.Start = start;
                param.End = end;
                param.SweepRate = sweepRate;
                param.ScanResolution = scanResolution;
                param.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    param.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2014_07_.SweepScan( param ) );
            }
			else  {
				throw new System.NotSupportedException("Not supported with this device");
			}
        }




        /// <summary>
        /// Generates an http request on the tcp-pipelined connection that will ask for a new
        /// InterleavedScan.
        /// </summary>
        private void GeneratePipelinedInterleavedScan_v2017_04_()
        {
            // Builds the SOAP envelope by hand, because in pipelined mode requests are written
            // straight onto the raw TCP stream instead of going through the service client. Every
            // value comes from fOngoingInterleavedScanSettings_v2017_04_, so that field must be
            // set before this is called, as InterleavedScan does.
            var body = new System.Text.StringBuilder();
            body.AppendFormat("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ixrotor=\"{0}\" xmlns:ixrotor-common=\"http://www.soltetia.com/Schemas/2015-05/SELDERO-Common/\">",
                kNS_2015_05);
            body.Append(  "\t<soapenv:Header/>");
            body.Append(  "\t<soapenv:Body>");
            body.Append(  "<ixrotor:InterleavedScan>");
            // The values are inserted as strings already prepared by InterleavedScan.
            // ScanResolution therefore holds either the literal NaturalBinning or an
            // invariant-culture number, for example "0.5".
            body.AppendFormat("  <ixrotor:ScanResolution>{0}</ixrotor:ScanResolution>",fOngoingInterleavedScanSettings_v2017_04_.ScanResolution);
            body.AppendFormat("  <ixrotor:SingleSpectrumMeasurementTime>{0}</ixrotor:SingleSpectrumMeasurementTime>",fOngoingInterleavedScanSettings_v2017_04_.SingleSpectrumMeasurementTime);
            body.AppendFormat("  <ixrotor:ScansPerSpectrum>{0}</ixrotor:ScansPerSpectrum>",fOngoingInterleavedScanSettings_v2017_04_.ScansPerSpectrum);
            // In the pipelined path InterleavedScan always fills this field, using PT0S when the
            // caller gave no delay, so the element is written on every request built from those
            // settings.
            if( fOngoingInterleavedScanSettings_v2017_04_.DelayBetweenCoAdds!=null)
            {
                body.AppendFormat("  <ixrotor:DelayBetweenCoAdds>{0}</ixrotor:DelayBetweenCoAdds>",fOngoingInterleavedScanSettings_v2017_04_.DelayBetweenCoAdds);
            }
            body.Append(  "</ixrotor:InterleavedScan>");
            body.Append(  "</soapenv:Body>");
            body.Append(  "</soapenv:Envelope>");

            // The body is encoded separately only to measure it. ASCII gives one byte per
            // character, so a 600-character body produces a Content-Length of 600.
            var bodyData = (new System.Text.ASCIIEncoding()).GetBytes( body.ToString() );

            var request = new StringBuilder();
            request.Append("POST / HTTP/1.1\r\n");
            request.Append("Connection: keep-alive\r\n");
            request.Append("Content-Type: text/xml\r\n");
            // Content-Length must match the body exactly, because the server uses it to find where
            // this request ends and the next pipelined request begins.
            request.Append(String.Format("Content-Length: {0}\r\n", bodyData.Length));
            request.Append("\r\n");
            request.Append(body.ToString());

            var requestData = (new System.Text.ASCIIEncoding()).GetBytes( request.ToString() );

            // send it!
            var ns = fPipelinedTCPClient_.GetStream();
            // Only writes and flushes; no response is read here. The matching response is picked
            // up later by ConsumePipelinedInterleavedScanRequest, in the order the requests were
            // sent.
            ns.Write( requestData, 0, requestData.Length );
            ns.Flush();
        }
        private void GeneratePipelinedInterleavedScan_v2016_05_()
        {
            // Identical to the newer builder except that it reads
            // fOngoingInterleavedScanSettings_v2016_05_. It uses the same namespace constant and
            // the same framing, and it writes to the same shared TCP client.
            var body = new System.Text.StringBuilder();
            body.AppendFormat("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ixrotor=\"{0}\" xmlns:ixrotor-common=\"http://www.soltetia.com/Schemas/2015-05/SELDERO-Common/\">",
                kNS_2015_05);
            body.Append(  "\t<soapenv:Header/>");
            body.Append(  "\t<soapenv:Body>");
            body.Append(  "<ixrotor:InterleavedScan>");
            body.AppendFormat("  <ixrotor:ScanResolution>{0}</ixrotor:ScanResolution>",fOngoingInterleavedScanSettings_v2016_05_.ScanResolution);
            body.AppendFormat("  <ixrotor:SingleSpectrumMeasurementTime>{0}</ixrotor:SingleSpectrumMeasurementTime>",fOngoingInterleavedScanSettings_v2016_05_.SingleSpectrumMeasurementTime);
            body.AppendFormat("  <ixrotor:ScansPerSpectrum>{0}</ixrotor:ScansPerSpectrum>",fOngoingInterleavedScanSettings_v2016_05_.ScansPerSpectrum);
            if( fOngoingInterleavedScanSettings_v2016_05_.DelayBetweenCoAdds!=null)
            {
                body.AppendFormat("  <ixrotor:DelayBetweenCoAdds>{0}</ixrotor:DelayBetweenCoAdds>",fOngoingInterleavedScanSettings_v2016_05_.DelayBetweenCoAdds);
            }
            body.Append(  "</ixrotor:InterleavedScan>");
            body.Append(  "</soapenv:Body>");
            body.Append(  "</soapenv:Envelope>");

            var bodyData = (new System.Text.ASCIIEncoding()).GetBytes( body.ToString() );

            var request = new StringBuilder();
            request.Append("POST / HTTP/1.1\r\n");
            request.Append("Connection: keep-alive\r\n");
            request.Append("Content-Type: text/xml\r\n");
            request.Append(String.Format("Content-Length: {0}\r\n", bodyData.Length));
            request.Append("\r\n");
            request.Append(body.ToString());

            var requestData = (new System.Text.ASCIIEncoding()).GetBytes( request.ToString() );

            // send it!
            var ns = fPipelinedTCPClient_.GetStream();
            ns.Write( requestData, 0, requestData.Length );
            ns.Flush();
        }




        /// <summary>
        /// Consumes the next pending http response from the tcp-pipelined connection.
        /// </summary>
        private Common.SpectrumType ConsumePipelinedInterleavedScanRequest_v2017_04_()
        {
            // Reads exactly one HTTP response from the pipelined stream and collects every
            // Measurement element in it into a SpectrumType. Responses come back in request order,
            // so each call consumes the reply to the oldest outstanding request.
            var result = new Common.SpectrumType();

            var ns = fPipelinedTCPClient_.GetStream();

            // consume http response header
            bool keepAlive = false;
            uint? contentLength = null;
            var headerLine = new System.Text.StringBuilder();
            bool headerComplete = false;
            while(!headerComplete)
            {
                // The header is read one byte at a time so that no byte after the blank line is
                // taken from the stream. The body of this response, and any later pipelined
                // responses, stay unread for the reads that follow.
                var ba = new byte[1];
                if( ns.Read(ba, 0, 1) == 0 )
                {
                    // If the server closes the connection mid-header, the client is discarded so
                    // the next InterleavedScan call reconnects and fills the pipeline again.
                    fPipelinedTCPClient_.Close();
                    fPipelinedTCPClient_ = null;
                    throw new System.IO.IOException("Connection closed before the response header was complete");
                }

                var data = System.Text.Encoding.ASCII.GetString(ba);

                headerLine.Append( data );

                if( data=="\n" )
                {
                    // A completed line of length 2 can only be "\r\n", the blank line that ends
                    // the header. The status line and any header other than the two checked below
                    // are read and dropped.
                    if( headerLine.Length==2 )
                    {
                        headerComplete = true;
                    }
                    else
                    {
                        var hl = headerLine.ToString();
                        // Only an exact, case-sensitive match of this whole line sets keepAlive.
                        // Any other spelling leaves it false, and the connection is then closed
                        // after the body is read.
                        if( hl== "Connection: keep-alive\r\n" )
                        {
                            keepAlive = true;
                        }
                        else if( hl.StartsWith( "Content-Length: " ) )
                        {
                            // For "Content-Length: 512\r\n" the substring is "512\r\n". uint.Parse
                            // with its default style accepts trailing white space, including CR
                            // and LF, so the result is 512.
                            contentLength = uint.Parse( hl.Substring("Content-Length: ".Length ) );
                        }
                        headerLine.Clear();
                    }
                }
            }
            // Without a length, the end of the body can only be found by the server closing the
            // connection, so the connection cannot be reused.
            if( !contentLength.HasValue)
            {
                keepAlive = false;
            }

            try
            {
                // read body content
                var br = new System.IO.BinaryReader( ns );
                byte[] contentBa;
                if( contentLength.HasValue)
                {
                    // BinaryReader.ReadBytes blocks until it has the requested count and returns
                    // fewer bytes only when the stream ends.
                    contentBa = br.ReadBytes( (int)contentLength.Value );
                }
                else
                {
                    // Reads until the server closes the connection. The keepAlive flag was forced
                    // false above, so this connection is then dropped in the finally block.
                    contentBa = br.ReadBytes( int.MaxValue ); 
                }
                var contentStream = new System.IO.MemoryStream( contentBa, 0, contentBa.Length );

            // parse the content for Measurement elements
                var parser = new XmlTextReader( contentStream as Stream );
                // DTD processing is prohibited, so a response that contains a DTD makes the reader
                // throw instead of processing it.
                parser.DtdProcessing = DtdProcessing.Prohibit;
                while(parser.Read())
                {
                    switch(parser.NodeType)
                    {
                        case XmlNodeType.Element:
                        {
                            // Elements are matched by local name only, so Measurement is picked up
                            // at any depth and in any namespace. A missing waveNumber or intensity
                            // attribute makes double.Parse throw. Numbers are read with the
                            // invariant culture, so "1234.5" parses the same in every locale.
                            if( parser.LocalName == "Measurement" )
                            {
                                result.Add( double.Parse( parser.GetAttribute( "waveNumber" ), System.Globalization.CultureInfo.InvariantCulture ), double.Parse( parser.GetAttribute( "intensity" ), System.Globalization.CultureInfo.InvariantCulture ) );
                            }
                        }
                        break;
                    }
                }
            }
            finally
            {


                // This runs on success and on parse failure alike. Setting the field to null makes
                // the next InterleavedScan call open a new connection and send the leading
                // requests again.
                if( (keepAlive == false) && (fPipelinedTCPClient_ != null) )
                {
                    fPipelinedTCPClient_.Close();
                    fPipelinedTCPClient_ = null;
                }
            }
            return result;
        }
        private Common.SpectrumType ConsumePipelinedInterleavedScanRequest_v2016_05_()
        {
            // Same parsing and connection handling as the newer consumer, working on the same
            // shared TCP client.
            var result = new Common.SpectrumType();

            var ns = fPipelinedTCPClient_.GetStream();

            // consume http response header
            bool keepAlive = false;
            uint? contentLength = null;
            var headerLine = new System.Text.StringBuilder();
            bool headerComplete = false;
            while(!headerComplete)
            {
                var ba = new byte[1];
                if( ns.Read(ba, 0, 1) == 0 )
                {
                    fPipelinedTCPClient_.Close();
                    fPipelinedTCPClient_ = null;
                    throw new System.IO.IOException("Connection closed before the response header was complete");
                }

                var data = System.Text.Encoding.ASCII.GetString(ba);

                headerLine.Append( data );

                if( data=="\n" )
                {
                    if( headerLine.Length==2 )
                    {
                        headerComplete = true;
                    }
                    else
                    {
                        var hl = headerLine.ToString();
                        if( hl== "Connection: keep-alive\r\n" )
                        {
                            keepAlive = true;
                        }
                        else if( hl.StartsWith( "Content-Length: " ) )
                        {
                            contentLength = uint.Parse( hl.Substring("Content-Length: ".Length ) );
                        }
                        headerLine.Clear();
                    }
                }
            }
            if( !contentLength.HasValue)
            {
                keepAlive = false;
            }

            try
            {
                // read body content
                var br = new System.IO.BinaryReader( ns );
                byte[] contentBa;
                if( contentLength.HasValue)
                {
                    contentBa = br.ReadBytes( (int)contentLength.Value );
                }
                else
                {
                    contentBa = br.ReadBytes( int.MaxValue ); 
                }
                var contentStream = new System.IO.MemoryStream( contentBa, 0, contentBa.Length );

            // parse the content for Measurement elements
                var parser = new XmlTextReader( contentStream as Stream );
                parser.DtdProcessing = DtdProcessing.Prohibit;
                while(parser.Read())
                {
                    switch(parser.NodeType)
                    {
                        case XmlNodeType.Element:
                        {
                            if( parser.LocalName == "Measurement" )
                            {
                                result.Add( double.Parse( parser.GetAttribute( "waveNumber" ), System.Globalization.CultureInfo.InvariantCulture ), double.Parse( parser.GetAttribute( "intensity" ), System.Globalization.CultureInfo.InvariantCulture ) );
                            }
                        }
                        break;
                    }
                }
            }
            finally
            {


                if( (keepAlive == false) && (fPipelinedTCPClient_ != null) )
                {
                    fPipelinedTCPClient_.Close();
                    fPipelinedTCPClient_ = null;
                }
            }
            return result;
        }

        public SpectrumType InterleavedScan(duration singleSpectrumMeasurementTime, double scanResolution, uint scansPerSpectrum=1, duration delayBetweenCoAdds=null)
        {
            // Any positive resolution passes. Zero or a negative value is accepted only when it
            // equals the kScanResolution_NaturalBinning marker.
            if( scanResolution <= 0.0 && scanResolution != kScanResolution_NaturalBinning )
            {
                throw new System.Exception("InterleavedScan requires a positive scanResolution or kScanResolution_NaturalBinning");
            }

            // The pipelined path is taken only when a pipeline mode is configured and one of the
            // two newest clients is present. Otherwise the branches below make ordinary
            // one-request-per-call service calls.
            if( (fPipelineMode_ != null) && (laserOpClient_2017_04_ != null) )
            {
                // The first pipelined call fixes the settings for all later requests, because
                // requests sent ahead of time are built from these stored values and not from the
                // current arguments.
                if( fOngoingInterleavedScanSettings_v2017_04_==null )
                {
                    fOngoingInterleavedScanSettings_v2017_04_ = new PRIVATE_.SELDERO_v2017_04.InterleavedScan()
                    {
                        SingleSpectrumMeasurementTime = singleSpectrumMeasurementTime.durationStr,
                        ScanResolution = scanResolution==kScanResolution_NaturalBinning ? "NaturalBinning" : scanResolution.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        ScansPerSpectrum = scansPerSpectrum,
                        DelayBetweenCoAdds = delayBetweenCoAdds!=null ? delayBetweenCoAdds.durationStr : "PT0S"
                    };
                }
                else
                {
                    // Later calls must pass the same settings. A null delay and an explicit PT0S
                    // compare equal because both map to "PT0S" here. For example, a first call
                    // with resolution 0.5 followed by a call with 1.0 throws
                    // NotSupportedException.
                    if( (fOngoingInterleavedScanSettings_v2017_04_.SingleSpectrumMeasurementTime.Equals(singleSpectrumMeasurementTime.durationStr) == false ) || 
                        (fOngoingInterleavedScanSettings_v2017_04_.ScanResolution.Equals(scanResolution==kScanResolution_NaturalBinning ? "NaturalBinning" : scanResolution.ToString(System.Globalization.CultureInfo.InvariantCulture)) == false ) ||
                        (fOngoingInterleavedScanSettings_v2017_04_.ScansPerSpectrum.Equals(scansPerSpectrum) == false) ||
                        (fOngoingInterleavedScanSettings_v2017_04_.DelayBetweenCoAdds.Equals(delayBetweenCoAdds!=null ? delayBetweenCoAdds.durationStr : "PT0S") == false)
                       )
                    {
                        throw new System.NotSupportedException("You cannot change settings for InterleavedScan parameters in Pipelined mode.");
                    }
                }

                // A connection is opened only when there is none or the old one is no longer
                // connected. The host and port come from url_.
                if( (fPipelinedTCPClient_==null) || !fPipelinedTCPClient_.Connected )
                {
                    Uri url = new Uri(url_);
                    fPipelinedTCPClient_ = new TcpClient(url.Host,url.Port);

                    // This fills the pipeline on a new connection. With PipelineLength 3, two
                    // requests are sent here and one more below, so three are in flight before the
                    // first response is read. Each later call sends one and reads one, which keeps
                    // three outstanding.
                    for(uint p=0; p < fPipelineMode_.PipelineLength-1; p++ )
                    {
                        GeneratePipelinedInterleavedScan_v2017_04_();
                    }
                }
                // Sending before consuming keeps the pipeline at its full depth while this call
                // waits for the oldest response.
                GeneratePipelinedInterleavedScan_v2017_04_();
                return ConsumePipelinedInterleavedScanRequest_v2017_04_();
            }
            else if( (fPipelineMode_ != null) && (laserOpClient_2016_05_ != null) )
            {
                if( fOngoingInterleavedScanSettings_v2016_05_==null )
                {
                    fOngoingInterleavedScanSettings_v2016_05_ = new PRIVATE_.SELDERO_v2016_05.InterleavedScan()
                    {
                        SingleSpectrumMeasurementTime = singleSpectrumMeasurementTime.durationStr,
                        ScanResolution = scanResolution==kScanResolution_NaturalBinning ? "NaturalBinning" : scanResolution.ToString(System.Globalization.CultureInfo.InvariantCulture),
                        ScansPerSpectrum = scansPerSpectrum,
                        DelayBetweenCoAdds = delayBetweenCoAdds!=null ? delayBetweenCoAdds.durationStr : "PT0S"
                    };
                }
                else
                {
                    if( (fOngoingInterleavedScanSettings_v2016_05_.SingleSpectrumMeasurementTime.Equals(singleSpectrumMeasurementTime.durationStr) == false ) || 
                        (fOngoingInterleavedScanSettings_v2016_05_.ScanResolution.Equals(scanResolution==kScanResolution_NaturalBinning ? "NaturalBinning" : scanResolution.ToString(System.Globalization.CultureInfo.InvariantCulture)) == false ) ||
                        (fOngoingInterleavedScanSettings_v2016_05_.ScansPerSpectrum.Equals(scansPerSpectrum) == false) ||
                        (fOngoingInterleavedScanSettings_v2016_05_.DelayBetweenCoAdds.Equals(delayBetweenCoAdds!=null ? delayBetweenCoAdds.durationStr : "PT0S") == false)
                       )
                    {
                        throw new System.NotSupportedException("You cannot change settings for InterleavedScan parameters in Pipelined mode.");
                    }
                }

                if( (fPipelinedTCPClient_==null) || !fPipelinedTCPClient_.Connected )
                {
                    Uri url = new Uri(url_);
                    fPipelinedTCPClient_ = new TcpClient(url.Host,url.Port);

                    for(uint p=0; p < fPipelineMode_.PipelineLength-1; p++ )
                    {
                        GeneratePipelinedInterleavedScan_v2016_05_();
                    }
                }
                GeneratePipelinedInterleavedScan_v2016_05_();
                return ConsumePipelinedInterleavedScanRequest_v2016_05_();
            }
            else if( laserOpClient_2017_04_!=null )
            {
                // Ordinary, non-pipelined call through the service client, used when no pipeline
                // mode is set. The three newest versions take ScanResolution as a string, so
                // natural binning can be passed as the literal NaturalBinning.
                var parms = new PRIVATE_.SELDERO_v2017_04.InterleavedScan();
                parms.SingleSpectrumMeasurementTime = singleSpectrumMeasurementTime.durationStr;
                parms.ScanResolution = scanResolution==kScanResolution_NaturalBinning ? "NaturalBinning" : scanResolution.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parms.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    parms.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2017_04_.InterleavedScan( parms ) );
            }
            else if( laserOpClient_2016_05_!=null )
            {
                var parms = new PRIVATE_.SELDERO_v2016_05.InterleavedScan();
                parms.SingleSpectrumMeasurementTime = singleSpectrumMeasurementTime.durationStr;
                parms.ScanResolution = scanResolution==kScanResolution_NaturalBinning ? "NaturalBinning" : scanResolution.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parms.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    parms.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2016_05_.InterleavedScan( parms ) );
            }
			else if( laserOpClient_2015_05_!=null )
            {
                var parms = new PRIVATE_.SELDERO_v2015_05.InterleavedScan();
                parms.SingleSpectrumMeasurementTime = singleSpectrumMeasurementTime.durationStr;
                parms.ScanResolution = scanResolution==kScanResolution_NaturalBinning ? "NaturalBinning" : scanResolution.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parms.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    parms.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2015_05_.InterleavedScan( parms ) );
            }
			else if( laserOpClient_2014_07_!=null )
            {
                // This version takes a numeric resolution and has no way to ask for natural
                // binning, so that marker is rejected before any request is built.
                if( scanResolution==kScanResolution_NaturalBinning )
                {
                    throw new System.NotSupportedException("InterleavedScan "+nameof(kScanResolution_NaturalBinning)+" not supported on older SELDERO device");
                }
                var parms = new PRIVATE_.SELDERO_v2014_07.InterleavedScan();
                parms.SingleSpectrumMeasurementTime = singleSpectrumMeasurementTime.durationStr;
                parms.ScanResolution = scanResolution;
                parms.ScansPerSpectrum = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    parms.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                return cvt_( laserOpClient_2014_07_.InterleavedScan( parms ) );
            }
			else if( laserOpClient_2014_04_!=null )
            {
                if( scanResolution==kScanResolution_NaturalBinning )
                {
                    throw new System.NotSupportedException("InterleavedScan "+nameof(kScanResolution_NaturalBinning)+" not supported on older SELDERO device");
                }

                var parms = new PRIVATE_.IXROTOR_15_v2014_04.InterleavedScan();
                parms.SingleSpectrumMeasurementTime = singleSpectrumMeasurementTime.durationStr;
                // The oldest version uses different field names, DeltaResolution and
                // ScansPerResult, for the same two inputs.
                parms.DeltaResolution = scanResolution;
                parms.ScansPerResult = scansPerSpectrum;
                if( delayBetweenCoAdds!=null )
                {
                    parms.DelayBetweenCoAdds = delayBetweenCoAdds.durationStr;
                }
                var r = laserOpClient_2014_04_.InterleavedScan( parms );

                // The oldest client returns a collection of spectra. Only the first one is
                // converted and returned to the caller.
                foreach( var singleSpectrumResult in r )
                {
                    // only the first returned spectrum is handed back to the caller
                    return cvt_( singleSpectrumResult ); 
                }
                // Reached only when the device returned an empty collection, so callers using this
                // client can receive null.
                return null;
            }
			else  {
				throw new System.NotSupportedException("Not supported with this device");
			}
        }


		public double MoveTune( double waveNumber, LaserOnOffTransitionType duringTransition=LaserOnOffTransitionType.LaserOn ) 
		{
			// The single-value overload wraps the wavenumber in a one-element array and returns
			// element 0 of the result. If the device returns no values, the indexing throws.
			var wavenumbers = new System.Collections.Generic.List<double>();
			wavenumbers.Add(waveNumber);
			return MoveTune( wavenumbers.ToArray(), duringTransition )[0];
		}

		public double[]  MoveTune( double[] waveNumber, LaserOnOffTransitionType duringTransition=LaserOnOffTransitionType.LaserOn ) {
            var wavenumbers = new System.Collections.Generic.List<double>();

			// The three newest versions accept the whole array in one request and return one entry
			// per reported value, each of which is copied into the result list in order.
			if( laserOpClient_2017_04_!=null )
            {
                var arg = new PRIVATE_.SELDERO_v2017_04.MoveTune();
                arg.WaveNumber = waveNumber;
				arg.duringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2017_04_(duringTransition);

                var n = laserOpClient_2017_04_.MoveTune(arg);
                foreach( var v in n )
                {
                    wavenumbers.Add( v.WaveNumber );
                }
            }
			else if( laserOpClient_2016_05_!=null )
            {
                var arg = new PRIVATE_.SELDERO_v2016_05.MoveTune();
                arg.WaveNumber = waveNumber;
				arg.duringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2016_05_(duringTransition);

                var n = laserOpClient_2016_05_.MoveTune(arg);
                foreach( var v in n )
                {
                    wavenumbers.Add( v.WaveNumber );
                }
            }
			else if( laserOpClient_2015_05_!=null )
            {
                var arg = new PRIVATE_.SELDERO_v2015_05.MoveTune();
                arg.WaveNumber = waveNumber;
				arg.duringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2015_05_(duringTransition);

                var n = laserOpClient_2015_05_.MoveTune(arg);
                foreach( var v in n )
                {
                    wavenumbers.Add( v.WaveNumber );
                }
            }
			else if( laserOpClient_2014_07_!=null )
            {
                // The two oldest versions carry a single wavenumber per request, so any array
                // whose length is not exactly one is rejected before the call.
                if( waveNumber.Length != 1 )
                {
                    throw new System.NotSupportedException("this version of the WS API only supports a single wavenumber for MoveTune()");
                }
                var arg = new PRIVATE_.SELDERO_v2014_07.MoveTune();
                arg.waveNumber = waveNumber[0];
				arg.duringTransition = cvt_From_LaserOnOffTransitionType_SELDERO_v2014_07_(duringTransition);

                var n = laserOpClient_2014_07_.MoveTune(arg);
                wavenumbers.Add( n.WaveNumber );
            }
			else if( laserOpClient_2014_04_!=null )
            {
                if( waveNumber.Length != 1 )
                {
                    throw new System.NotSupportedException("this version of the WS API only supports a single wavenumber for MoveTune()");
                }
                var arg = new PRIVATE_.IXROTOR_15_v2014_04.MoveTune();
                arg.waveNumber = waveNumber[0];
				arg.duringTransition = cvt_From_LaserOnOffTransitionType_IXROTOR_15_v2014_04_(duringTransition);

                var n = laserOpClient_2014_04_.MoveTune(arg);
                wavenumbers.Add( n.WaveNumber );
            }
            else  {
                throw new System.NotSupportedException("Not supported with this device");
            }

            // The result holds the WaveNumber values taken from the device's reply, not the values
            // the caller passed in.
            return wavenumbers.ToArray();
		}

		public void ExternallyControlledTune() {
			// Sends an empty, version-specific request. Only the four newest versions support this
			// call, and the oldest client falls through to the exception.
			if( laserOpClient_2017_04_!=null )
            {
                laserOpClient_2017_04_.ExternallyControlledTune( new PRIVATE_.SELDERO_v2017_04.ExternallyControlledTune() );
            }
            else if( laserOpClient_2016_05_!=null )
            {
                laserOpClient_2016_05_.ExternallyControlledTune( new PRIVATE_.SELDERO_v2016_05.ExternallyControlledTune() );
            }
			else if( laserOpClient_2015_05_!=null )
            {
                laserOpClient_2015_05_.ExternallyControlledTune( new PRIVATE_.SELDERO_v2015_05.ExternallyControlledTune() );
            }
			else if( laserOpClient_2014_07_!=null )
            {
                laserOpClient_2014_07_.ExternallyControlledTune( new PRIVATE_.SELDERO_v2014_07.ExternallyControlledTune() );
            }
            else  {
                throw new System.NotSupportedException("Not supported with this device");
            }
		}

    }
}
