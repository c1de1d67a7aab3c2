using System;
using System.Linq;
using System.Text;
using NDde.Client;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Garvodor.OpusToolkitNet
{
    /// <summary>
    /// The result and the completion flag are per-instance fields, and every request resets the
    /// result before sending.
    /// </summary>
    internal class OPUSDde
    {
        private string _opusResult = string.Empty;
        private volatile bool _requestDone;

        internal string SendDde(string commandline)
        {
            //We have a limit on the requests
            //Up to 250 characters will use asynch calls.
            if (commandline.Length <= 250)
            {
                return RequestDdeAsynch(commandline);
            }
            return RequestDde(commandline);
        }

        /// <summary>
        /// Requests the DDE.
        /// </summary>
        /// <param name="cmdline">The cmd line.</param>
        /// <returns></returns>
        public string RequestDde(string cmdline)
        {
            _opusResult = string.Empty;
            try
            {
                using (var client = new DdeClient("OPUS", "System"))
                {
                    client.Disconnected += oClient_Disconnected;
                    var op = new Opus();
                    // A check for the OPUS process comes before connecting, and the thrown message
                    // comes back as the return value through the catch below.
                    if (!op.IsOpusRunning()) throw new Exception("OPUS not available.");
                    // A failed connect returns an empty string rather than an error message.
                    if (client.TryConnect() != 0) return "";
                    var messagesToSend = SplitMsg(cmdline);
                    try
                    {
                        //Advise Loop

                        foreach (string msg in messagesToSend)
                        {
                            // The command travels as advise item names in chunk order, and the
                            // fixed request after them then collects the reply.
                            client.StartAdvise(msg, 1, true, 5000);
                        }

                        // Start a request
                        _requestDone = false;
                        client.BeginRequest("COMMAND_SAY DDETest", 1, OnRequestComplete, client);

                        // Wait for the request to complete
                        while (!_requestDone && _opusResult == string.Empty) { Application.DoEvents(); System.Threading.Thread.Sleep(1); }

                    }
                    finally
                    {
                        //Loop to cancel the advises
                        foreach (string msg in messagesToSend)
                        {
                            // The advises are cancelled in finally, so they are stopped even when
                            // the request fails.
                            client.StopAdvise(msg, 5000);
                        }
                    }

                    if (client.IsConnected) client.Disconnect();
                    client.Disconnected -= oClient_Disconnected;

                    return _opusResult;
                }
            }
            catch (Exception ex)
            {
                // Every failure comes back as its message text, never as an exception, and
                // CheckResult judges it.
                return ex.Message;
            }
        }

        /// <summary>
        /// Requests the DDE. Assynch calls using DeBeginRequest
        /// This will only support 250-character requests!!!!
        /// </summary>
        /// <param name="cmdline">The cmdline.</param>
        /// <returns></returns>
        public string RequestDdeAsynch(string cmdline)
        {
            _opusResult = string.Empty;
            try
            {
                using (var client = new DdeClient("OPUS", "System"))
                {
                    client.Disconnected += oClient_Disconnected;
                    var op = new Opus();
                    if (!op.IsOpusRunning()) throw new Exception("OPUS not available.");
                    if (client.TryConnect() != 0) return "";
                    _requestDone = false;
                    client.BeginRequest(cmdline, 1, OnRequestComplete, client);
                    // Wait for the request to complete
                    while (!_requestDone && _opusResult == string.Empty) { Application.DoEvents(); System.Threading.Thread.Sleep(1); }
                    //Disconnect - Cancel everything
                    if (client.IsConnected) client.Disconnect();
                    client.Disconnected -= oClient_Disconnected;
                    return _opusResult;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Raised when the server initiates a disconnect; or the DdeClient object is disposed.
        /// </summary>
        void oClient_Disconnected(object sender, DdeDisconnectedEventArgs e)
        {
            //if close and didn't get the result, return message
            if (e.IsServerInitiated) _opusResult = "OPUS connection was lost.";
        }

        /// <summary>
        /// Splits the commandline when the message is over 250 characters.
        /// </summary>
        /// <param name="commandLine">The commandline.</param>
        /// <returns></returns>
        private List<string> SplitMsg(string commandLine)
        {
            var output = new List<string>();

            if (commandLine.Length <= 250)
            {
                output.Add(commandLine);
                return output;
            }

            while (commandLine.Length > 250)
            {
                // Each chunk is 249 characters plus "|" to make 250, so a 600-character command
                // becomes 250, 250 and 102, and a 499-character one becomes 250 and 250.
                output.Add(commandLine.Substring(0, 249) + "|");
                commandLine = commandLine.Remove(0, 249);
            }

            if (commandLine.Length > 0) output.Add(commandLine);

            return output;
        }

        /// <summary>
        /// Called when [request complete].
        /// </summary>
        /// <param name="result">The result.</param>
        private void OnRequestComplete(IAsyncResult result)
        {
            try
            {
                // Get the DdeClient from the result object's AsyncState.
                var client = (DdeClient)result.AsyncState;
                var response = client.EndRequest(result);
                // The reply bytes are decoded with Encoding.Default.
                _opusResult = Encoding.Default.GetString(response);
            }
            catch (Exception ex)
            {
                _opusResult = ex.Message;
            }
            // The flag is set last, after the result; the field is volatile, so the waiting loop
            // sees the result before it sees the flag.
            _requestDone = true;
        }
    }
}
