using System;
using System.Windows;
using System.Windows.Controls;

namespace Lorvovia.Controls
{
    /// <summary>
    /// WPF twin of TextProgressBar: a progress bar with a message (and optionally the percentage done) over it.
    /// </summary>
    public class TextProgressBarWPF : UserControl
    {
        private readonly ProgressBar m_bar = new ProgressBar { MinHeight = 18 };
        private readonly TextBlock m_text = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        private string m_message = "";
        private bool m_showPercent = true;

        public TextProgressBarWPF()
        {
            var grid = new Grid();
            grid.Children.Add(m_bar);
            grid.Children.Add(m_text);
            Content = grid;
            m_bar.ValueChanged += (s, e) => UpdateText();
            UpdateText();
        }

        public double Minimum { get { return m_bar.Minimum; } set { m_bar.Minimum = value; UpdateText(); } }
        public double Maximum { get { return m_bar.Maximum; } set { m_bar.Maximum = value; UpdateText(); } }
        public double Value { get { return m_bar.Value; } set { m_bar.Value = value; } }
        public string Message { get { return m_message; } set { m_message = value ?? ""; UpdateText(); } }
        public bool ShowPercent { get { return m_showPercent; } set { m_showPercent = value; UpdateText(); } }

        private void UpdateText()
        {
            double range = m_bar.Maximum - m_bar.Minimum;
            double done = range > 0 ? (m_bar.Value - m_bar.Minimum) / range : 0.0;
            string text = m_message;
            if (m_showPercent)
                text = (text.Length > 0 ? text + " " : "") + ((int)Math.Round(done * 100)).ToString() + "%";
            m_text.Text = text;
        }
    }
}
