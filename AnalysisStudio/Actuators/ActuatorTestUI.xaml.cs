/*
 * Hosts a panel for driving one actuator by hand. The actuator's range and units configure a
 * numeric editor and a formatted position readout, and up to four pairs of step buttons are wired
 * to the actuator's step definitions. Step buttons all go through ArrowButton_Click, which looks
 * up the clicked button in two dictionaries filled by CreateStepControls to find the action and
 * the step to apply. Move Now queues a thread-pool task that reads the editor value, moves and
 * waits while Cancel is shown; Cancel sets the shared cxEvent and stops the actuator. Members that
 * touch controls from other threads go through the Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.Actuators
{
    public partial class ActuatorTestUI : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ActuatorTestUI()
        {
            // Leaves Actuator null and does not run CreateStepControls, so no step button is wired
            // and the handlers that check Actuator do nothing.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ActuatorTestUI(IActuator actuator)
        {
            InitializeComponent();

            // Set first because CreateStepControls at the end reads it.
            Actuator = actuator;

            // PositionData is a copy of the minimum-range value, so it carries the units, prefix
            // and digit settings used to format positionText; it must exist before the Position
            // setter below, which writes into it.
            PositionData = actuator.RangeMin.Clone();
            PositionData.RangeMin = actuator.RangeMin.Value;
            PositionData.RangeMax = actuator.RangeMax.Value;
            Position = actuator.Position;

            // Gives the editor the same units, prefix, digit settings and range as the readout,
            // starting at the current position.
            dtPosition.Metric = actuator.RangeMin.Metric;
            dtPosition.DenomMetric = actuator.RangeMin.DenomMetric;
            dtPosition.Prefix = actuator.RangeMin.Prefix;
            dtPosition.SignificantDigits = actuator.RangeMin.SignificantDigits;
            dtPosition.ShowAllSigDigits = actuator.RangeMin.ShowAllSigDigits;
            dtPosition.RangeMin = actuator.RangeMin.Value;
            dtPosition.RangeMax = actuator.RangeMax.Value;
            dtPosition.Value = actuator.Position;

            // Runs last, after Actuator is set, because it reads the actuator's step list.
            CreateStepControls();
        }

        /// <summary>
        /// Holds the last shown position and formats it for positionText.
        /// </summary>
        protected DataValue PositionData { get; set; }

        protected IActuator Actuator { get; set; }

        /// <summary>
        /// Maps each wired step button to OnStepUp or OnStepDown; filled together with ButtonSteps
        /// by CreateStepControls and read by ArrowButton_Click.
        /// </summary>
        protected Dictionary<Button, Action<IStep>> ButtonClick { get; set; }

        /// <summary>
        /// Maps each wired step button to the step it applies; the up and down buttons of one
        /// column share the same step.
        /// </summary>
        protected Dictionary<Button, IStep> ButtonSteps { get; set; }

        /// <summary>
        /// Builds a fresh array on every get, pairing the four XAML step columns with their buttons
        /// and label in display order.
        /// </summary>
        protected StepControlBlock[] StepBlocks
        {
            get
            {
                return
                    new StepControlBlock[]
                {
                    new StepControlBlock() {Element = buttonColumn1, ButtonUp = btnUp1, ButtonDown = btnDown1, Label = buttonLabel1},
                    new StepControlBlock() {Element = buttonColumn2, ButtonUp = btnUp2, ButtonDown = btnDown2, Label = buttonLabel2},
                    new StepControlBlock() {Element = buttonColumn3, ButtonUp = btnUp3, ButtonDown = btnDown3, Label = buttonLabel3},
                    new StepControlBlock() {Element = buttonColumn4, ButtonUp = btnUp4, ButtonDown = btnDown4, Label = buttonLabel4},
                };
            }
        }

        /// <summary>
        /// Groups one column's container, its up and down buttons and its label.
        /// </summary>
        protected class StepControlBlock
        {
            public UIElement Element;

            public Button ButtonUp;

            public Button ButtonDown;

            public TextBlock Label;
        }

        /// <summary>
        /// Steps the actuator in the positive direction; does nothing without an actuator.
        /// </summary>
        protected void OnStepUp(IStep step)
        {
            if (Actuator != null)
                Actuator.StepPos(step);
        }

        protected void OnStepDown(IStep step)
        {
            if (Actuator != null)
                Actuator.StepNeg(step);
        }

        /// <summary>
        /// Shows one button column per actuator step, up to the four columns available, and
        /// collapses the rest.
        /// </summary>
        protected void CreateStepControls()
        {
            if (Actuator != null)
            {
                IStep[] steps = Actuator.StepControl;
                StepControlBlock[] blocks = StepBlocks;

                // New dictionaries are made on each call, so calling again does not hit duplicate
                // keys in Add.
                ButtonClick = new Dictionary<Button, Action<IStep>>();
                ButtonSteps = new Dictionary<Button, IStep>();
                // Pairs steps with columns by index; e.g. 2 steps give zip = 2, so columns 3 and 4
                // are collapsed and columns 1 and 2 are wired, while any steps beyond the fourth
                // get no buttons.
                var zip = Math.Min(steps.Length, blocks.Length);

                for (var i = zip; i < blocks.Length; i++)
                    blocks[i].Element.Visibility = Visibility.Collapsed;

                for (var i = 0; i < zip; i++)
                {
                    blocks[i].Label.Text = steps[i].Label;

                    ButtonClick.Add(blocks[i].ButtonUp, OnStepUp);
                    ButtonSteps.Add(blocks[i].ButtonUp, steps[i]);

                    ButtonClick.Add(blocks[i].ButtonDown, OnStepDown);
                    ButtonSteps.Add(blocks[i].ButtonDown, steps[i]);

                    blocks[i].Element.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Write-only: turns a position into readout text from any thread.
        /// </summary>
        public double Position
        {
            set
            {
                Action<double> doit = delegate (double pos)
                {
                    PositionData.Value = pos;
                    this.positionText.Text = PositionData.String;
                };

                // Off the UI thread the update is queued with BeginInvoke, so the setter returns
                // before the text changes.
                if (positionText.Dispatcher.CheckAccess())
                    doit(value);
                else
                    positionText.Dispatcher.BeginInvoke(DispatcherPriority.Normal, doit, value);
            }
        }


        /// <exception cref="System.Exception"></exception>
        public double PositionEdit
        {
            // Reads the editor on the UI thread, blocking with Invoke when called from another
            // thread as the move task does; any failure is rethrown wrapped with the property
            // name.
            get
            {
                try
                {
                    Func<double> doit = delegate ()
                        {
                            return this.dtPosition.Value;
                        };

                    if (this.Dispatcher.CheckAccess())
                        return doit();
                    else
                        return (double)this.Dispatcher.Invoke(doit);
                }
                catch (Exception eek)
                {
                    throw new Exception("Error getting 'PositionEdit'", eek);
                }
            }

            // Writes the editor synchronously on the UI thread and wraps failures the same way.
            set
            {
                try
                {
                    Action<double> doit = delegate (double val)
                    {
                        this.dtPosition.Value = val;
                    };

                    if (this.Dispatcher.CheckAccess())
                        doit(value);
                    else
                        this.Dispatcher.Invoke(doit, value);
                }
                catch (Exception eek)
                {
                    throw new Exception("Error setting 'PositionEdit'", eek);
                }

            }
        }

        /// <summary>
        /// Reset when a move starts and set by Cancel; handed to WaitStopped along with the move's
        /// one-day timeout.
        /// </summary>
        private readonly ManualResetEvent cxEvent = new ManualResetEvent(false);

        private void dtPosition_ValueChanged(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Swaps Move Now for Cancel, then runs the move on a thread-pool thread; the UI thread
        /// must stay free because the task's PositionEdit read and its final button restore both
        /// Invoke back onto it.
        /// </summary>
        private void buttonMoveNow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cleared before the task starts so a Cancel from an earlier move does not carry
                // over.
                cxEvent.Reset();
                buttonCancel.Visibility = Visibility.Visible;
                buttonMoveNow.Visibility = Visibility.Collapsed;

                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        if (Actuator != null)
                        {
                            // PositionEdit is read here on the worker thread, so the target is the
                            // editor value at the moment the task runs.
                            Actuator.MoveTo(PositionEdit);
                            Actuator.WaitStopped(TimeSpan.FromDays(1), cxEvent);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the move or the wait are reported from the worker thread;
                        // the finally block still restores the buttons.
                        Program.ShowErrorMessage(ex, "Error");
                    }
                    finally
                    {
                        Action done = delegate
                        {
                            buttonCancel.Visibility = Visibility.Collapsed;
                            buttonMoveNow.Visibility = Visibility.Visible;
                        };

                        // On a pool thread CheckAccess is false, so the buttons are restored
                        // through Invoke.
                        if (Dispatcher.CheckAccess())
                            done();
                        else
                            Dispatcher.Invoke(done);
                    }
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Motor Control Error");
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The event is set before Stop is called, so it is set even if Stop throws.
                cxEvent.Set();
                Actuator.Stop();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Motor Control Error");
            }
        }

        private void ArrowButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void ArrowButton_LostMouseCapture(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles every step button: the sender is looked up in both dictionaries and, if wired,
        /// its stored up or down action is called with its step; unwired buttons are ignored.
        /// </summary>
        private void ArrowButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button btn = sender as Button;

                if ((btn != null) && ButtonClick.ContainsKey(btn) && ButtonSteps.ContainsKey(btn))
                {
                    ButtonClick[btn](ButtonSteps[btn]);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Motor Control Error");
            }
        }
    }
}
