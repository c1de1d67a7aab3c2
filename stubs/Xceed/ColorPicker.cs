// Stand-in for the Extended WPF Toolkit's ColorPicker and ColorItem: a drop-down of the AvailableColors by name,
// whose SelectedColor (two-way bindable) follows the chosen item, with the colour's known name as tooltip.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xceed.Wpf.Toolkit.Core.Utilities;

namespace Xceed.Wpf.Toolkit
{
    public class ColorItem
    {
        public ColorItem(Color? color, string name)
        {
            Color = color;
            Name = name;
        }

        public Color? Color { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// This picker is a ComboBox that lists AvailableColors by name, unlike the toolkit's
    /// ColorPicker, which is a Control with its own drop-down palette and colour canvas.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color?), typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ColorPicker)d).OnSelectedColorChanged()));

        public ColorPicker()
        {
            // The list starts empty here, unlike the toolkit, which fills AvailableColors with its
            // named colours by default.
            AvailableColors = new ObservableCollection<ColorItem>();
            ItemsSource = AvailableColors;
            DisplayMemberPath = "Name";
        }

        public ObservableCollection<ColorItem> AvailableColors { get; }

        public Color? SelectedColor
        {
            get { return (Color?)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        private void OnSelectedColorChanged()
        {
            Color? color = SelectedColor;
            // A colour that is not in AvailableColors leaves no item selected, so the box shows
            // blank, while the toolkit's picker still shows any colour.
            SelectedItem = AvailableColors.FirstOrDefault(item => item.Color == color);
            ToolTip = color.HasValue ? ColorUtilities.GetColorName(color.Value) : null;
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            ColorItem item = SelectedItem as ColorItem;
            if (item != null)
                SelectedColor = item.Color;
        }
    }
}

namespace Xceed.Wpf.Toolkit.Core.Utilities
{
    /// <summary>Names of known colours: the WPF named colours, plus any a caller registers.</summary>
    internal static class ColorUtilities
    {
        public static readonly Dictionary<string, Color> KnownColors = typeof(Colors)
            .GetProperties(BindingFlags.Public | BindingFlags.Static)
            .ToDictionary(property => property.Name, property => (Color)property.GetValue(null, null));

        public static string GetColorName(Color color)
        {
            string name = KnownColors.FirstOrDefault(known => known.Value == color).Key;
            return name ?? color.ToString();
        }
    }
}
