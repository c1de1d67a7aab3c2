/*
 * Contracts for nodes shown by CtrlDataTreeView: label, icon, check state, opacity and the
 * Children list the view walks, plus a typed Reference used for lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Lorvovia.EventArguments;

namespace Lorvovia.PlotWPF.TreeView
{
    public interface IDataTreeViewItem
    {
        string Label { get; set; }
        ImageSource Icon { set; }
        event EventHandler<EventArgsDataTreeItem> CheckChanged;
        List<IDataTreeViewItem> Children { get; }
        bool IsChecked { get; set; }
        double Opacity { get; set; }
    }

    public interface IReferenceItem<T>
    {
        T Reference { get; set; }
    }
}
