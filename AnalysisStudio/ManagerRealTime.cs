/*
 * Coordinates a real-time acquisition with the rest of the application by raising events: hardware
 * setup and teardown, enabling and disabling controls, scan and array progress, abort, and map
 * parameter updates. The Do* and *Notify methods raise these events. Most *Notify methods and the
 * control methods run their handlers on the main form's thread via a blocking Invoke, and they
 * rethrow on the calling thread any exception a handler threw. The controller and state methods
 * (IsInitialized, ControllerConnect and similar) return false here, so Initialize throws unless a
 * subclass overrides them. Registry persistence hooks are called from the constructor and the
 * finalizer.
 */
using System;
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.PlugIns;
using Lorvovia.Data;
using Microsoft.Win32;
using Lorvovia.Plot;
using Lorvovia.Config;

namespace AnalysisStudio
{
    public class ManagerRealTime
    {
        public string                   AcquisitionTitle = "Scan";

        public int                      CurrentMapVertex { get; set; }

        public bool                     MapMode { get; set; }

        public bool                     ArrayMode { get; set; }

        /// <summary>
        /// Reads the shared hardware configuration each time; the value is not cached per instance.
        /// </summary>
        public Lorvovia.Config.ConfigFileHardware Hardware
        {
            get { return ConfigFile<ConfigFileHardware>.Config; }
        }

        public event InitializeHardwareHandler InitializeHardware;

        public event DeinitializeHardwareHandler DeinitializeHardware;

        public event UpdateHardwareHandler UpdateHardware;

        public event FinalizeInitHandler FinalizeInit;

        public event EnableControlsHandler EnableControls;

        public event DisableControlsHandler DisableControls;

        public event ArrayCompleteHandler ArrayComplete;

        public event ArrayNextScanRequestHandler ArrayNextScanRequest;

        public event ScanStartRequestHandler ScanStartRequest;

        public event ScanCompleteHandler ScanComplete;

        public event AbortRequestHandler AbortRequest;

        public event UpdateMapParametersHandler UpdateMapParameters;

        private ConfigFileStage m_stageConfig = new ConfigFileStage();
        private Lorvovia.Ir6455Usb.ScanPosition m_scanPosition = new Lorvovia.Ir6455Usb.ScanPosition();

        /// <summary>
        /// RegistryRestoreState is virtual, so a subclass override runs here before that subclass's
        /// own constructor body has run.
        /// </summary>
        public ManagerRealTime()
		{
            m_scanPosition.X = 0.0f;
            m_scanPosition.Y = 0.0f;

            RegistryRestoreState();
		}

        /// <summary>
        /// Runs on the finalizer thread when the instance is collected, so a RegistrySaveState
        /// override must not depend on the UI thread.
        /// </summary>
        ~ManagerRealTime()
        {
            RegistrySaveState();
        }

        public virtual void Cleanup()
        {
        }

        public virtual void RegistrySaveState()
        {
        }

        public virtual void RegistryRestoreState()
        {
        }

        /// <summary>
        /// Connects only when not already connected, then requires IsInitialized. With the base
        /// implementations it always throws.
        /// </summary>
        public virtual void Initialize()
        {
            if (!ControllerConnected())
            {
                Connect();
            }

            if (!IsInitialized())
            {
                throw new Exception("RTM failed to initialize.");
            }
        }

        /// <summary>
        /// These Do* raisers run their handlers on the caller's thread, unlike DoEnableControls and
        /// DoDisableControls.
        /// </summary>
        public virtual void DoInitializeHardware()
        {
            if (InitializeHardware != null)
            {
                InitializeHardware();
            }
        }

        public virtual void DoDeinitializeHardware()
        {
            if (DeinitializeHardware != null)
            {
                DeinitializeHardware();
            }
        }

        public virtual void DoUpdateHardware()
        {
            if(UpdateHardware != null)
            {
                UpdateHardware();
            }
        }

        public virtual void DoFinalizeInit()
        {
            if(FinalizeInit != null)
            {
                FinalizeInit();
            }
        }

        /// <summary>
        /// Hardware handlers are notified only if the manager reports itself initialized after
        /// Program.Initialize.
        /// </summary>
        public virtual void LoadHardwareConfig()
        {
            Program.Initialize();
            if (IsInitialized())
            {
                DoUpdateHardware();
            }
        }

        public virtual void Connect()
        {
            ControllerConnect();
        }

        /// <summary>
        /// Controls are disabled whatever the outcome, then an error is shown if the controller
        /// reports that it did not disconnect.
        /// </summary>
        public virtual void Disconnect()
        {
            bool disconnected = ControllerDisconnect();

            DoDisableControls();

            if (!disconnected)
            {
                Program.ShowErrorMessage("Controller failed to disconnect");
            }
        }

        public virtual bool IsInitialized()
        {
            return false;
        }

        public virtual bool ControllerConnected()
        {
            return false;
        }

        public virtual bool ControllerConnect()
        {
            return false;
        }

        public virtual bool ControllerDisconnect()
        {
            return false;
        }


        /// <summary>
        /// When called off the UI thread, the call re-enters itself through a blocking Invoke and
        /// then takes the direct path. Any handler exception is captured inside the lambda and
        /// rethrown here on the calling thread.
        /// </summary>
        public virtual void DoEnableControls()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                Exception exObj = null;
                Program.TheMainForm.Invoke(new Action(() =>
                {
                    try
                    {
                        DoEnableControls();
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return;
            }

            if (EnableControls != null)
            {
                EnableControls();
            }
        }

        private delegate void UpdateCallback();

        /// <summary>
        /// The flag reaches handlers through DisableControlsEventArgs. On the marshalled path the
        /// default of true is used instead.
        /// </summary>
        public virtual void DoDisableControls(bool isCancellable = true)
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                Exception exObj = null;
                Program.TheMainForm.Invoke(new Action(() =>
                {
                    try
                    {
                        DoDisableControls(); //dont pass through the isCancellable flag here -- it 
                        //cannot happen with the UI hanging and waiting for the control thread to complete
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return;
            }

            try 
            { 
                if (DisableControls != null)
                {
                    DisableControls(this, new DisableControlsEventArgs() { IsCancellableOperation = isCancellable });
                }
            }
            catch (Exception e)
            {
                // Lists the method name of every subscribed handler in the message, since the
                // failing one cannot be identified. The message is logged and the original
                // exception is wrapped.
                String ss = String.Format("Error invoking '{0}'. One of...", "DisableControls");
                foreach (Delegate d in DisableControls.GetInvocationList())
                {
                    ss += "\n" + d.Method.Name;
                }

                Console.WriteLine(ss);
                throw new Exception(ss, e);
            }
        }

        /// <summary>
        /// Uses the same marshal-and-rethrow pattern as DoEnableControls, so handlers always run on
        /// the main form's thread and the caller waits for them.
        /// </summary>
        public void ArrayCompleteNotify()
        {

            if (Program.TheMainForm.InvokeRequired)
            {
                Exception exObj = null;
                Program.TheMainForm.Invoke(new Action(() =>
                {
                    try
                    {
                        ArrayCompleteNotify();
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return;
            }

            if (ArrayComplete != null)
            {
                ArrayComplete();
            }

        }

        /// <summary>
        /// Same marshalling as ArrayCompleteNotify: the caller blocks until the handlers finish on
        /// the UI thread.
        /// </summary>
        public void ArrayNextScanRequestNotify()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                Exception exObj = null;
                Program.TheMainForm.Invoke(new Action(() =>
                {
                    try
                    {
                        ArrayNextScanRequestNotify();
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return;
            }

            if (ArrayNextScanRequest != null)
            {
                ArrayNextScanRequest();
            }

        }

        /// <summary>
        /// Same marshalling; a handler exception surfaces on the calling thread.
        /// </summary>
        public void ScanStartRequestNotify()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                Exception exObj = null;
                Program.TheMainForm.Invoke(new Action(() =>
                {
                    try
                    {
                        ScanStartRequestNotify();
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return;
            }

            if (ScanStartRequest != null)
            {
                ScanStartRequest();
            }

        }

        /// <summary>
        /// Same marshalling pattern as the other scan notifications.
        /// </summary>
        public void ScanCompleteNotify()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                Exception exObj = null;
                Program.TheMainForm.Invoke(new Action(() =>
                {
                    try
                    {
                        ScanCompleteNotify();
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return;
            }

            if (ScanComplete != null)
            {
                ScanComplete();
            }

        }

        /// <summary>
        /// Same marshalling pattern; handlers run on the main form's thread.
        /// </summary>
        public void AbortRequestNotify()
        {
            if (Program.TheMainForm.InvokeRequired)
            {
                Exception exObj = null;
                Program.TheMainForm.Invoke(new Action(() =>
                {
                    try
                    {
                        AbortRequestNotify();
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return;
            }

            if (AbortRequest != null)
            {
                AbortRequest();

            }
        }

        /// <summary>
        /// Unlike the other notifications, there is no marshalling here, so handlers run on
        /// whatever thread calls this.
        /// </summary>
        public void UpdateMapParametersNotify(MapParameters mapParams)
        {
            //fire off event to update maps.
            if (UpdateMapParameters != null)
            {
                UpdateMapParameters(mapParams);

            }

        }

    }
}
