// Progress reporting of long acquisitions onto a progress bar with text (no copy of it was found).
using System;
using System.Windows.Forms;

namespace AnalysisStudio
{
    /// <summary>A progress bar that shows a percentage and a message.</summary>
    public interface IProgressBarAndText
    {
        void Show(int percent, string message);
    }

    /// <summary>Counts the steps of a task and shows them on a progress bar.</summary>
    public class TaskProgressUpdater
    {
        private readonly IProgressBarAndText m_display;
        private readonly int m_total;
        private int m_done;
        private string m_message = "";

        public TaskProgressUpdater(IProgressBarAndText display, int totalSteps)
        {
            m_display = display;
            m_total = totalSteps;
        }

        /// <summary>Messages shown in turn as the task passes through equal parts of its steps.</summary>
        public string[] PreloadedMessages { get; set; }

        /// <summary>A task of unknown length shows its messages without a percentage.</summary>
        public bool IsIndeterminate { get; set; }

        public void StartTask(string message)
        {
            m_done = 0;
            m_message = message ?? "";
            Refresh();
        }

        public void UpdateMessage(string message)
        {
            m_message = message ?? "";
            Refresh();
        }

        public void UpdateProgress(int steps)
        {
            // Steps add up across calls. A negative count lowers the progress.
            m_done += steps;
            Refresh();
        }

        public void EndTask()
        {
            m_done = 0;
            m_message = "";
            // This skips Refresh, so the bar always ends at 0 with no text, even when preloaded
            // messages are set.
            m_display.Show(0, "");
        }

        private void Refresh()
        {
            // Percent is 100·done/total, worked in long so a large step count cannot overflow, and
            // capped at 100. Example: 3 of 8 steps gives 37. A total of zero or less, or an
            // indeterminate task, always shows 0.
            int percent = IsIndeterminate ? 0 : m_total > 0 ? Math.Min(100, (int)(100L * m_done / m_total)) : 0;
            string message = m_message;
            if (PreloadedMessages != null && PreloadedMessages.Length > 0)
            {
                // The preloaded message index grows with the share of steps done. Example: 4
                // messages, 3 of 8 steps gives index 1, the second message. When done reaches
                // total the index is 4, which is clamped to the last message. If any preloaded
                // messages are set, they replace the message passed in.
                long index = m_total > 0 ? (long)m_done * PreloadedMessages.Length / m_total : 0;
                message = PreloadedMessages[Math.Min(PreloadedMessages.Length - 1, (int)index)];
            }
            m_display.Show(percent, message);
        }
    }

    public class ProgressBarAndTextWPF : IProgressBarAndText
    {
        private readonly Lorvovia.Controls.TextProgressBarWPF m_bar;

        public ProgressBarAndTextWPF(Lorvovia.Controls.TextProgressBarWPF bar) { m_bar = bar; }

        public void Show(int percent, string message)
        {
            // From a non-UI thread the call is queued to the bar's dispatcher and returns before
            // the bar changes. The queued call re-enters Show on the UI thread.
            if (!m_bar.Dispatcher.CheckAccess())
            {
                m_bar.Dispatcher.BeginInvoke(new Action(() => Show(percent, message)));
                return;
            }
            // The range is reset on every call so that the 0 to 100 percent always fills the bar
            // exactly.
            m_bar.Minimum = 0;
            m_bar.Maximum = 100;
            m_bar.Value = percent;
            m_bar.Message = message;
        }
    }
}

namespace Lorvovia.Utility
{
    public class ProgressBarAndText : AnalysisStudio.IProgressBarAndText
    {
        private readonly Lorvovia.Controls.TextProgressBar m_bar;

        public ProgressBarAndText(Lorvovia.Controls.TextProgressBar bar) { m_bar = bar; }

        public void Show(int percent, string message)
        {
            // As in the WPF version, off-thread calls are queued with BeginInvoke and return at
            // once.
            if (m_bar.InvokeRequired)
            {
                m_bar.BeginInvoke(new Action(() => Show(percent, message)));
                return;
            }
            m_bar.Minimum = 0;
            m_bar.Maximum = 100;
            m_bar.Value = percent;
            m_bar.Message = message;
        }
    }
}
