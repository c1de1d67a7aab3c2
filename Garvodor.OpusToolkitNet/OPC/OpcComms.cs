/*
 * Wraps OPUS OPC commands sent over DDE. Each method checks its arguments and builds one command
 * line from a fixed keyword plus space-separated arguments. It sends that line through a new
 * OPUSDde and passes the reply to Functions.CheckResult. A failed check raises OpusException with
 * the command and the reply; methods that return a value take it from
 * Functions.ExtractResult(result, 2). No state is kept between calls, so the caller supplies every
 * handle, and any failure in the send path gets the arguments and command added to the exception's
 * Data before it is rethrown.
 */
using System;
namespace Garvodor.OpusToolkitNet.OPC
{
    public class OpcComms
    {
        /// <summary>
        /// Sends OPC_SERVER_CONNECT with the given name (for example "Srv" gives
        /// "OPC_SERVER_CONNECT Srv") and returns the extracted reply field as an unparsed string.
        /// </summary>
        public string OPCServerConnect(string opcServerName)
        {
            // Declared before the try so the catch can record the command; it is still empty if
            // the failure comes before the command is built.
            string cmd = string.Empty;
            // This check sits outside the try, so this ArgumentException gets no Data entries.
            if (string.IsNullOrEmpty(opcServerName))
                throw new System.ArgumentException(Globals.ERR5, "opcServerName");

            try
            {
                cmd = "OPC_SERVER_CONNECT " + opcServerName;
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                // CheckResult takes the reply by ref, so result may be changed before it reaches
                // OpusException or ExtractResult.
                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);

                return Functions.ExtractResult(result, 2);
            }
            catch (Exception exception)
            {
                // The Data keys are the parameter names plus one key per method holding the
                // command text; throw; keeps the original stack trace.
                exception.Data.Add("opcServerName", opcServerName);
                exception.Data.Add("OPC.OpcComms.OPCServerConnect", cmd);
                throw;
            }
        }

        /// <summary>
        /// Uses the same send-and-check path as connect but returns nothing, so only a failed check
        /// or a send error shows a problem.
        /// </summary>
        public void OPCServerDisconnect(string opcServerHandle)
        {
            string cmd = string.Empty;
            if (string.IsNullOrEmpty(opcServerHandle))
                throw new System.ArgumentException(Globals.ERR5, "OPCServerDisconnect");

            try
            {
                cmd = "OPC_SERVER_DISCONNECT " + opcServerHandle;
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                exception.Data.Add("opcServerHandle", opcServerHandle);
                exception.Data.Add("OPC.OpcComms.OPCServerDisconnect", cmd);
                throw;
            }
        }

        /// <summary>
        /// Both arguments are required, and an empty string also raises ArgumentNullException here,
        /// unlike the ArgumentException used by connect and disconnect.
        /// </summary>
        public string OPCAddGroup(string opcServerHandle, string groupName)
        {
            string cmd = string.Empty;
            if (string.IsNullOrEmpty(opcServerHandle))
                throw new ArgumentNullException("opcServerHandle");
            if (string.IsNullOrEmpty(groupName))
                throw new ArgumentNullException("groupName");

            try
            {
                // The arguments are joined with single spaces and not quoted, so a value
                // containing a space reaches OPUS as extra words; for example handle "3" and group
                // "G1" give "OPC_SERVER_ADD_GROUP 3 G1".
                cmd = string.Format("OPC_SERVER_ADD_GROUP {0} {1}", opcServerHandle, groupName);
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);

                return Functions.ExtractResult(result, 2);
            }
            catch (Exception exception)
            {
                exception.Data.Add("opcServerHandle", opcServerHandle);
                exception.Data.Add("groupName", groupName);
                exception.Data.Add("OPC.OpcComms.OPCAddGroup", cmd);
                throw;
            }
        }

        /// <summary>
        /// Sends the server handle, group handle and item name in that order and returns the
        /// extracted reply field.
        /// </summary>
        public string OPCAddItem(string opcServerHandle, string opcGroupHandle, string itemName)
        {
            string cmd = string.Empty;
            if (string.IsNullOrEmpty(opcServerHandle))
                throw new ArgumentNullException("opcServerHandle");
            if (string.IsNullOrEmpty(opcGroupHandle))
                throw new ArgumentNullException("opcGroupHandle");
            if (string.IsNullOrEmpty(itemName))
                throw new ArgumentNullException("itemName");

            try
            {
                cmd = string.Format("OPC_GROUP_ADD_ITEM {0} {1} {2}", opcServerHandle, opcGroupHandle, itemName);
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);

                return Functions.ExtractResult(result, 2);
            }
            catch (Exception exception)
            {
                exception.Data.Add("opcServerHandle", opcServerHandle);
                exception.Data.Add("opcGroupHandle", opcGroupHandle);
                exception.Data.Add("itemName", itemName);
                exception.Data.Add("OPC.OpcComms.OPCAddItem", cmd);
                throw;
            }
        }

        /// <summary>
        /// In the string overload the value is sent as text after the three handles, and an empty
        /// value is rejected the same way as the handles.
        /// </summary>
        public void OPCWriteValue(string opcServerHandle, string opcGroupHandle, string opcItemHandle, string itemValue)
        {
            string cmd = string.Empty;
            if (string.IsNullOrEmpty(opcServerHandle))
                throw new ArgumentNullException("opcServerHandle");
            if (string.IsNullOrEmpty(opcGroupHandle))
                throw new ArgumentNullException("opcGroupHandle");
            if (string.IsNullOrEmpty(opcItemHandle))
                throw new ArgumentNullException("opcItemHandle");
            if (string.IsNullOrEmpty(itemValue))
                throw new ArgumentNullException("itemValue");

            try
            {
                cmd = string.Format("OPC_ITEM_WRITE_STRING {0} {1} {2} {3}", opcServerHandle, opcGroupHandle, opcItemHandle, itemValue);
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                exception.Data.Add("opcServerHandle", opcServerHandle);
                exception.Data.Add("opcGroupHandle", opcGroupHandle);
                exception.Data.Add("opcItemHandle", opcItemHandle);
                exception.Data.Add("itemValue", itemValue);
                // The key names differ between the two overloads, so the Data entries show which
                // one failed.
                exception.Data.Add("OPC.OpcComms.OPCWriteValueString", cmd);
                throw;
            }
        }

        /// <summary>
        /// In the double overload the value itself is not checked, so any double, including NaN, is
        /// formatted and sent.
        /// </summary>
        public void OPCWriteValue(string opcServerHandle, string opcGroupHandle, string opcItemHandle, double itemValue)
        {
            string cmd = string.Empty;
            if (string.IsNullOrEmpty(opcServerHandle))
                throw new ArgumentNullException("opcServerHandle");
            if (string.IsNullOrEmpty(opcGroupHandle))
                throw new ArgumentNullException("opcGroupHandle");
            if (string.IsNullOrEmpty(opcItemHandle))
                throw new ArgumentNullException("opcItemHandle");

            try
            {
                // The invariant culture keeps the decimal point a dot, so 2.5 is sent as
                // "OPC_ITEM_WRITE_DOUBLE s g i 2.5" even where the current culture would write
                // 2,5.
                cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "OPC_ITEM_WRITE_DOUBLE {0} {1} {2} {3}", opcServerHandle, opcGroupHandle, opcItemHandle, itemValue);
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);
            }
            catch (Exception exception)
            {
                exception.Data.Add("opcServerHandle", opcServerHandle);
                exception.Data.Add("opcGroupHandle", opcGroupHandle);
                exception.Data.Add("opcItemHandle", opcItemHandle);
                // The double is boxed into Data as a number, not as its formatted text.
                exception.Data.Add("itemValue", itemValue);
                exception.Data.Add("OPC.OpcComms.OPCWriteValueDouble", cmd);
                throw;
            }
        }

        /// <summary>
        /// Returns the item value as the extracted reply string and leaves any parsing to the
        /// caller.
        /// </summary>
        public string OPCReadValue(string opcServerHandle, string opcGroupHandle, string opcItemHandle)
        {
            string cmd = string.Empty;
            if (string.IsNullOrEmpty(opcServerHandle))
                throw new ArgumentNullException("opcServerHandle");
            if (string.IsNullOrEmpty(opcGroupHandle))
                throw new ArgumentNullException("opcGroupHandle");
            if (string.IsNullOrEmpty(opcItemHandle))
                throw new ArgumentNullException("opcItemHandle");

            try
            {
                cmd = string.Format("OPC_ITEM_READ {0} {1} {2}", opcServerHandle, opcGroupHandle, opcItemHandle);
                var dde = new OPUSDde();
                var result = dde.SendDde(cmd);

                if (!Functions.CheckResult(ref result))
                    throw new OpusException(cmd, result);

                return Functions.ExtractResult(result, 2);
            }
            catch (Exception exception)
            {
                exception.Data.Add("opcServerHandle", opcServerHandle);
                exception.Data.Add("opcGroupHandle", opcGroupHandle);
                exception.Data.Add("opcItemHandle", opcItemHandle);
                exception.Data.Add("OPC.OpcComms.OPCReadValue", cmd);
                throw;
            }
        }
    }
}
