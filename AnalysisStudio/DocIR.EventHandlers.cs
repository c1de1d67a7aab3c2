/*
 * Handles events from the spectra tree, the spectra graph, the map view, the channel visibility
 * control and the tree's context menu. Tree nodes carry their data in Tag: spectra nodes hold a
 * spectra object, and channel and waveform nodes hold the WaveformPlot drawn on m_graphSpectra.
 * Deleting, checking and renaming nodes keeps the graph plots, markers and data objects in step
 * with the tree, while the menu-opening handler enables items from the types in the current
 * selection. Handlers that change shown data set Dirty, and graph changes are bracketed by
 * BeginUpdate/EndUpdate with any zoom/pan state saved first and restored afterwards. The menu
 * click handlers wrap their work so failures reach Program.ShowErrorMessage instead of escaping
 * the UI event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using AnalysisStudio.NanoIR;
using AnalysisStudio.SNOM;
using Lorvovia;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Controls;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Plot;
using NationalInstruments;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using WeifenLuo.WinFormsUI.Docking;
using Lorvovia.Metric;
using AnalysisStudio.Controls;
using System.Xml.Serialization;
using AnalysisStudio.BroadbandFTIR;

namespace AnalysisStudio
{
  public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, IOpusDataConsumer
  {
    #region Event Handling Methods

    /// <summary>
    /// Detaches deleted nodes from the graph and their data. A spectra-level node removes the plot
    /// and marker of each channel child, while a lone channel node removes only its own plot and
    /// marker and tells its parent SNOMSpectra to drop that plot.
    /// </summary>
    private void m_tvSpectra_NodesDeleted(SignalNodeCollection nodes)
    {
      Dirty = true;
      m_tvSpectra.BeginUpdate();
      foreach (TreeNode node in nodes)
      {
        SignalTreeNodeType type = GetNodeType(node);
        // Read before the switch because only the spectra-level branch uses it; the channel branch
        // reassigns it from the parent node.
        SNOMSpectra snomSpectra = node.Tag as SNOMSpectra;
        WaveformPlot plot = null;
        switch (type)
        {
          case SignalTreeNodeType.SPECTRA:
          case SignalTreeNodeType.SNOMSpectra:
          case SignalTreeNodeType.OPUSSpectrum: 
            foreach (TreeNode sub_node in node.Nodes)
            {
              switch (GetNodeType(sub_node))
              {
                case SignalTreeNodeType.WAVEFORM:
                case SignalTreeNodeType.SPECTRACHANNEL:
                case SignalTreeNodeType.SNOMChannel:
                case SignalTreeNodeType.OPUSChannel:
                  // These child node types are expected to hold a WaveformPlot in Tag; any other
                  // Tag type makes the cast throw.
                  plot = (WaveformPlot)sub_node.Tag;
                  m_graphSpectra.Plots.Remove(plot);
                  RemoveSpectraMarker(sub_node.Name);
                  break;
              }
            }

            // Raw IR spectra also reference deflection and FFT maps, which are cleared here along
            // with the plots.
            IRDocSpectra spectra = node.Tag as IRDocSpectra;
            if (spectra != null)
            {
              spectra.DeflectionMap = null;
              spectra.FFTMap = null;
            }

            if (snomSpectra != null)
            {
              snomSpectra.DereferenceAllPlots();
            }
            // Clearing Tag stops the deleted node from keeping the spectra object reachable.
            node.Tag = null;

            break;
          case SignalTreeNodeType.WAVEFORM:
          case SignalTreeNodeType.SPECTRACHANNEL:
          case SignalTreeNodeType.SNOMChannel:
          case SignalTreeNodeType.OPUSChannel:
            plot = (WaveformPlot)node.Tag;
            m_graphSpectra.Plots.Remove(plot);
            RemoveSpectraMarker(node.Name);

            node.Tag = null;
            // A channel node may have no parent, and the as-cast yields null for non-SNOM parents,
            // so only SNOM spectra are asked to drop the plot.
            snomSpectra = (node.Parent == null ? null : node.Parent.Tag) as SNOMSpectra;
            if (snomSpectra != null && plot != null)
            {
              snomSpectra.DereferencePlot(plot);
            }
            
            break;
        }
      }
      m_tvSpectra.EndUpdate();
    }

    /// <summary>
    /// Applies a check-box change to the graph. Checking a spectra node reloads it through
    /// LoadSpectrum. For a channel, the plot is shown only when the node is checked and its data
    /// type (the plot's Tag string) is enabled in the channel visibility control.
    /// </summary>
    private void m_tvSpectra_AfterCheck(object sender, TreeViewEventArgs e)
    {
      m_graphSpectra.BeginUpdate();
      try
      {
        object zoomState = null;
        // The zoom/pan state is captured before any plot changes so the user's view can be put
        // back once visibility has changed.
        if (m_graphSpectra.IsZoomed())
        {
          zoomState = m_graphSpectra.FetchZoomPanState();
        }

        Dirty = true;
        SignalTreeNodeType nodeType = GetNodeType(e.Node);
        SignalTreeNodeType parentNodeType = GetNodeType(e.Node.Parent);
        switch (nodeType)
        {
          case SignalTreeNodeType.SPECTRA:
          case SignalTreeNodeType.SNOMSpectra:
          case SignalTreeNodeType.OPUSSpectrum:
            LoadSpectrum(e.Node);
            break;
          case SignalTreeNodeType.SPECTRACHANNEL:
          case SignalTreeNodeType.SNOMChannel:
          case SignalTreeNodeType.OPUSChannel:
            switch (parentNodeType)
            {
              case SignalTreeNodeType.SPECTRA:
              case SignalTreeNodeType.SNOMSpectra:
              case SignalTreeNodeType.OPUSSpectrum:
                ((WaveformPlot)e.Node.Tag).Visible = e.Node.Checked && IsChannelVisible((string)((WaveformPlot)e.Node.Tag).Tag);
                // Effective visibility also needs the parent checked and drives the text colour.
                // For example, a checked channel under an unchecked spectra node with its data
                // type enabled gets Visible true, but is drawn grey and its Y axis is left
                // untouched.
                bool channelVisible = (e.Node.Parent != null) ? e.Node.Parent.Checked && IsChannelVisible((string)((WaveformPlot)e.Node.Tag).Tag) && e.Node.Checked 
                  : IsChannelVisible((string)((WaveformPlot)e.Node.Tag).Tag) && e.Node.Checked;
                e.Node.ForeColor = channelVisible ? System.Drawing.Color.Black : System.Drawing.Color.LightGray;
                if (channelVisible)
                {
                  ((NationalInstruments.UI.XYPlot)((WaveformPlot)e.Node.Tag)).YAxis.Visible = e.Node.Checked;
                }
                string tag = ((WaveformPlot)e.Node.Tag).Tag as string;
                if (tag != null)
                {
                  // Axes are checked after the visibility change, using the channel's data-type
                  // tag.
                  CheckForUnneededAxes(tag);
                }
                break;
            }
            break;
          // Waveform nodes belong to rendered spectra: the parent's Tag must be an
          // IRDocRenderedSpectra, otherwise the cast throws.
          case SignalTreeNodeType.WAVEFORM:
            ((WaveformPlot)e.Node.Tag).Visible = e.Node.Checked && IsChannelVisible((string)((WaveformPlot)e.Node.Tag).Tag);
            IRDocRenderedSpectraChannel renderedChannel = GetRenderedChannel((IRDocRenderedSpectra)e.Node.Parent.Tag, (WaveformPlot)e.Node.Tag);
            bool channelVisible2 = (e.Node.Parent != null) ? e.Node.Parent.Checked && IsChannelVisible((string)((WaveformPlot)e.Node.Tag).Tag) && e.Node.Checked 
              : IsChannelVisible((string)((WaveformPlot)e.Node.Tag).Tag) && e.Node.Checked;
            if (renderedChannel != null)
            {
              switch (parentNodeType)
              {
                case SignalTreeNodeType.SPECTRA:
                case SignalTreeNodeType.SNOMSpectra:
                case SignalTreeNodeType.OPUSSpectrum:
                  // The rendered channel's own Visible flag stores the check state, separate from
                  // the plot's visibility.
                  renderedChannel.Visible = e.Node.Checked;
                  e.Node.ForeColor = channelVisible2 ? System.Drawing.Color.Black : System.Drawing.Color.LightGray;
                  if (channelVisible2)
                  {
                    ((NationalInstruments.UI.XYPlot)((WaveformPlot)e.Node.Tag)).YAxis.Visible = e.Node.Checked && IsChannelVisible((string)((WaveformPlot)e.Node.Tag).Tag);
                  }
                  string tag2 = ((WaveformPlot)e.Node.Tag).Tag as string;
                  if (tag2 != null)
                  {
                    CheckForUnneededAxes(tag2);
                  }
                  break;
              }
            }
            break;
        }

        // Markers follow the node's new state, after plot visibility has been settled.
        UpdateMarkerVisibility(e.Node);

        if (zoomState != null)
        {
          m_graphSpectra.RestoreZoomPanState(zoomState);
        }
      }
      finally
      {
        // In finally so the graph leaves update mode even if a cast or load above throws.
        m_graphSpectra.EndUpdate();
      }
    }

    private void m_tvSpectra_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      // e.Label is NULL if the user hit ESC or simply did not change the text in the label control.
      // e.CancelEdit is true if the user hit ENTER
      if (e.Label == null || e.CancelEdit) { return; }

      // The new name goes to the object behind the node, so it travels with the data. Plain
      // channel nodes only change their displayed text.
      SignalTreeNodeType nodeType = GetNodeType(e.Node);
      switch (nodeType)
      {
        case SignalTreeNodeType.SPECTRA:
          if (e.Node.Tag is IRDocSpectra)
          {
            ((IRDocSpectra)e.Node.Tag).Label = e.Label;
          }
          else if (e.Node.Tag is IRDocRenderedSpectra)
          {
            ((IRDocRenderedSpectra)e.Node.Tag).Label = e.Label;
          }
          break;
        case SignalTreeNodeType.SNOMSpectra:
          if (e.Node.Tag is SNOMSpectra)
          {
            ((SNOMSpectra)e.Node.Tag).Label = e.Label;
          }
          break;
        case SignalTreeNodeType.OPUSSpectrum:
          if (e.Node.Tag is OpusFtirSpectrum)
          {
            ((OpusFtirSpectrum)e.Node.Tag).Label = e.Label;
          }
          break;
        case SignalTreeNodeType.SPECTRACHANNEL:
        case SignalTreeNodeType.SNOMChannel:
        case SignalTreeNodeType.OPUSChannel:
          e.Node.Text = e.Label;
          break;
        case SignalTreeNodeType.WAVEFORM:
          //Rename renderedFFTChannel
          if (e.Node.Tag is WaveformPlot && e.Node.Parent.Tag is IRDocRenderedSpectra)
          {
            // Finds the rendered channel by comparing its Plot reference with the node's
            // WaveformPlot.
            IRDocRenderedSpectraChannel renderedChannel = ((IRDocRenderedSpectra)e.Node.Parent.Tag).Channels.Find(c => c.Plot == e.Node.Tag);
            if (renderedChannel != null)
            {
              renderedChannel.Label = e.Label;
            }
          }
          break;
      }
    }

    private int SelectedSpectraNum
    {
      get
      {
        // Counts every selected node, whatever its type, not only spectra nodes.
        return m_tvSpectra.SelectedNodes.Count;
      }
    }

    private bool IsOnlySNOMSpectraSelected
    {
      get
      {
        // The guard is needed because All returns true on an empty selection.
        if (SelectedSpectraNum > 0)
        {
          return m_tvSpectra.SelectedNodes.All(node => GetNodeType(node).Equals(SignalTreeNodeType.SNOMSpectra));
        }
        return false;
      }
    }

    private bool IsOnlySNOMBroadbandSelected
    {
      get
      {
        // Has no count check, so an empty selection yields true, unlike IsOnlySNOMSpectraSelected.
        return m_tvSpectra.SelectedNodes.All(node => GetNodeType(node).Equals(SignalTreeNodeType.SNOMSpectra) && node.Tag is SNOMSpectra && (node.Tag as SNOMSpectra).IsBroadband);
      }
    }
    private bool IsOnlySNOMBroadbandWithRawDataSelected
    {
      get
      {
        if (m_tvSpectra.SelectedNodes.Count > 0)
        {
          return m_tvSpectra.SelectedNodes.All(node => GetNodeType(node).Equals(SignalTreeNodeType.SNOMSpectra) && node.Tag is SNOMSpectra && (node.Tag as SNOMSpectra).IsBroadband && (node.Tag as SNOMSpectra).HasRawData);
        }
        return false;
      }
    }

    public bool AllSelectedSpectraAreBroadband
    {
      get
      {
        // Same test as IsOnlySNOMBroadbandSelected, and likewise true when nothing is selected.
        return m_tvSpectra.SelectedNodes.All(node => GetNodeType(node).Equals(SignalTreeNodeType.SNOMSpectra) && node.Tag is SNOMSpectra && (node.Tag as SNOMSpectra).IsBroadband);
      }
    }

    /// <summary>
    /// Recomputes the enabled and visible state of the tree context menu items from the current
    /// selection; other menus are ignored. For example, with two channel nodes selected, Delete and
    /// Rename are disabled and Insert Cursor is enabled.
    /// </summary>
    private void m_tvSpectra_UpdateMenuRequest(ContextMenuStrip menu)
    {
      if (menu == m_signalTreeContextMenu)
      {
        int numSelectedSpectra = SelectedSpectraNum;
        SignalNodeCollection nodes = m_tvSpectra.SelectedNodes;

        bool hasSelection = CanCopy();
        bool onlyChannelsSelected = numSelectedSpectra > 0 && nodes.All(node => IsSpectraChannel(node));
        bool onlySpectraSelected = numSelectedSpectra > 0 && nodes.All(node => IsSpectra(node));
        bool onlyWaveformsSelected = numSelectedSpectra > 0 && nodes.All(node => IsWaveform(node));
        // Render entries appear only if every selected node is a spectra node and at least one of
        // them holds raw IRDocSpectra.
        bool renderableChannelsSelected = onlySpectraSelected && m_tvSpectra.SelectedNodes.Any(node => node.Tag is IRDocSpectra);
        Boolean allChecked = numSelectedSpectra > 0 && m_tvSpectra.SelectedNodes.All(node => GetNodeType(node) == SignalTreeNodeType.SNOMSpectra)
                                                    && m_tvSpectra.SelectedNodes.All(node => node.Tag is SNOMSpectra) && m_tvSpectra.SelectedNodes.All(node => (node.Tag as SNOMSpectra).HasRawData);

        m_copyToolStripMenuItem.Enabled = hasSelection;
        m_cutToolStripMenuItem.Enabled = hasSelection;
        // Paste depends on the stored copy source document, not on the current selection.
        m_pasteToolStripMenuItem.Enabled = CanPaste(m_copySrcDoc);
        m_renameToolStripMenuItem.Enabled = numSelectedSpectra == 1;
        m_deleteToolStripMenuItem.Enabled = numSelectedSpectra > 0 && !onlyChannelsSelected;
        m_showToolStripMenuItem.Enabled = numSelectedSpectra > 0 && nodes.Any(node => !node.Checked);
        hideToolStripMenuItem.Enabled = numSelectedSpectra > 0 && nodes.Any(node => node.Checked);
        m_selectLikeSignalsToolStripMenuItem.Visible = onlyWaveformsSelected;
        m_expandSelectedFoldersToolStripMenuItem.Enabled = numSelectedSpectra > 0 && nodes.Any(node => !node.IsExpanded);
        m_collapseSelectedFoldersToolStripMenuItem.Enabled = numSelectedSpectra > 0 && nodes.Any(node => node.IsExpanded);
        m_renderToolStripSeparator.Visible = renderableChannelsSelected;
        m_renderSpectraDataToolStripMenuItem.Visible = renderableChannelsSelected;

        // Recalculation needs every selected node to be a broadband SNOM spectrum with raw data;
        // the per-channel variant also needs exactly one node selected.
        if (IsOnlySNOMBroadbandWithRawDataSelected)
        {
          m_recalculateToolStripSeparator.Visible = true;
          recalculateSpectraBatchToolStripMenuItem.Visible = true;
          recalculateChannelSpectrumToolStripMenuItem.Visible = numSelectedSpectra == 1;
        }
        else
        {
          m_recalculateToolStripSeparator.Visible = false;
          recalculateSpectraBatchToolStripMenuItem.Visible = false;
          recalculateChannelSpectrumToolStripMenuItem.Visible = false;
      }

        m_insertCursorToolStripMenuItem.Enabled = onlyChannelsSelected;

        // Copy Format needs exactly one waveform to read from. Paste Format needs a property view
        // captured by an earlier copy.
        bool copyFormatEnabled = onlyWaveformsSelected && numSelectedSpectra == 1;
        bool pasteFormatEnabled = onlyWaveformsSelected && m_copyPropertyView != null;

        m_copyFormatToolStripMenuItem.Visible = copyFormatEnabled;
        m_pasteFormatToolStripMenuItem.Visible = pasteFormatEnabled;
        m_formatToolStripSeparator.Visible = (copyFormatEnabled || pasteFormatEnabled);
      }
    }

    private void m_map_EnableChanged(bool isEnabled)
    {
      // Forwards the map's enable state to the document's own enable handling.
      base.OnEnableChanged(isEnabled);
    }

    /// <summary>
    /// Moves the instrument to a clicked map location. On a Mirage system the target must lie
    /// within 0.7 of the height map range of the current position on each axis. For example, with
    /// range X 100 and current X 50 the limit is 70, so a click at X 130 (dx 80) is ignored without
    /// a message. Any scan is stopped first and the stage moves at maximum speed to the absolute
    /// position.
    /// </summary>
    private void m_map_LocationClicked(float x, float y, float z)
    {
      try
      {
        if (!m_rtDirector.IsInitialized())
        {
          // Thrown so the catch below reports the uninitialized system to the user.
          throw new Exception("System not initialized.");
        }
        if (m_rtDirector.NanoIR.IsMirage)
        {
          // Get current location
          AnalysisStudio.AFM.ScanPosition currPos = m_rtDirector.AFM.Controller.Position;

          // Check if selected position is within allowed range
          double dx = Math.Abs(currPos.X - x);
          double dy = Math.Abs(currPos.Y - y);
          double scale = 0.7;
          double rx = Math.Abs(scale * m_map.HeightMapRangeX);
          double ry = Math.Abs(scale * m_map.HeightMapRangeY);
          if (dx > rx || dy > ry)
          {
            return;
          }

          if (m_rtDirector.AFM.IsScanning)
          {
            // Stop scanning if it is occurring
            m_rtDirector.AFM.ScanStop();
          }

          // Set velocity to max
          Lorvovia.Stage.StagePositioner sp = m_rtDirector.AFM.Stage;
          sp.SetVelocityX(sp.AxisX.SpeedMax);
          sp.SetVelocityY(sp.AxisY.SpeedMax);
          sp.SetPosition(x, y);
        }
        else
        {
          Lorvovia.Stage.StagePosition stagePos = m_rtDirector.AFM.StagePosition;
          // The other path moves by a relative offset, computed from the current stage position.
          m_rtDirector.AFM.ScanMove(x - stagePos.x, y - stagePos.y, 20.0);
        }
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// Each marker's Tag holds a node reference string. Only waveform nodes are selected and
    /// scrolled into view, and clicks are ignored while the tree is disabled.
    /// </summary>
    private void m_map_MarkerClicked(PlotterMarker marker)
    {
      if (m_tvSpectra.Enabled)
      {
        TreeNode markerNode = NodeByReference((string)marker.Tag);
        if (IsWaveform(markerNode))
        {
          m_tvSpectra.SelectNode(markerNode);
          markerNode.EnsureVisible();
        }
      }
    }

    /// <summary>
    /// Replaces SelectedImages with the map's selection. Any image selection deselects the tree,
    /// and only a single image is loaded into the property editor; an empty selection clears the
    /// editor.
    /// </summary>
    private void m_map_DataSelected(List<PlotObjectHeightMap> heightMaps)
    {
      SelectedImages.Clear();
      foreach (PlotObjectHeightMap map in heightMaps)
      {
        SelectedImages.Add(map);
      }
      if (heightMaps.Count > 0)
      {
          m_tvSpectra.DeselectAllNodes();

        if (heightMaps.Count == 1)
        {
          Program.LoadObjectIntoPropertyEditor(SelectPropertyView(heightMaps[0]));
        }
      }
      else
      {
        Program.ClearPropertyEditor();
      }
    }

    /// <summary>
    /// Rebuilds all spectra and markers when a data type is shown or hidden, keeping the current
    /// zoom/pan. Changes made while view settings are loading are skipped, so loading does not mark
    /// the document dirty or reload each time.
    /// </summary>
    private void ctrlChannelVisibility_ChannelVisibilityChanged(string dataType, bool visible)
    {
      m_graphSpectra.BeginUpdate();
      try
      {
        if (!m_loadingViewSettings)
        {
          object zoomState = null;
          if (m_graphSpectra.IsZoomed())
          {
            zoomState = m_graphSpectra.FetchZoomPanState();
          }

          Dirty = true;
          ReloadSpectra();
          UpdateMarkerVisibility();

          if (zoomState != null)
          {
            m_graphSpectra.RestoreZoomPanState(zoomState);
          }
        }
      }
      finally
      {
        m_graphSpectra.EndUpdate();
      }
    }

    /// <summary>
    /// Only turning a data type on refreshes markers here; hiding one does nothing in this handler.
    /// </summary>
    private void ctrlChannelVisibility_MarkerVisibilityChanged(string dataType, bool visible)
    {
      if (visible)
      {
        UpdateMarkerVisibility();
      }
    }

    private void m_copyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        Copy();
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    private void m_cutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        Cut();
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    private void m_pasteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        Paste(m_copySrcDoc);
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// Starts in-place editing; the committed text is handled by m_tvSpectra_AfterLabelEdit.
    /// </summary>
    private void m_renameToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        if (m_tvSpectra.SelectedNodes.Count == 1)
        {
          m_tvSpectra.SelectedNodes[0].BeginEdit();
        }
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    private void m_deleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        Delete();
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// Only top-level nodes are collapsed; selected child nodes are skipped.
    /// </summary>
    private void m_collapseSelectedFoldersToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        foreach (TreeNode node in m_tvSpectra.SelectedNodes)
        {
          if (node.Parent == null)
          {
            node.Collapse();
          }
        }
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// As with collapse, only top-level nodes are expanded.
    /// </summary>
    private void m_expandSelectedFoldersToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        foreach (TreeNode node in m_tvSpectra.SelectedNodes)
        {
          if (node.Parent == null)
          {
            node.Expand();
          }
        }
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// Setting Checked raises AfterCheck for each node, and a single ReloadSpectra follows the
    /// loop. With an empty selection Dirty stays unchanged, but the reload still runs.
    /// </summary>
    private void m_showToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        foreach (TreeNode node in m_tvSpectra.SelectedNodes)
        {
          Dirty = true;
          node.Checked = true;
        }
        ReloadSpectra();
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// Mirror of Show: unchecks each selected node, then reloads once.
    /// </summary>
    private void m_hideToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        foreach (TreeNode node in m_tvSpectra.SelectedNodes)
        {
          Dirty = true;
          node.Checked = false;
        }
        ReloadSpectra();
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }

    /// <summary>
    /// Renders only SPECTRA nodes holding raw IRDocSpectra. Dirty is set even when no selected node
    /// qualifies.
    /// </summary>
    private void m_renderSpectraDataToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        Dirty = true;
        foreach (TreeNode node in m_tvSpectra.SelectedNodes)
        {
          if ((GetNodeType(node) == SignalTreeNodeType.SPECTRA) && (node.Tag is IRDocSpectra))
          {
            RenderSpectra(node);
          }
        }
      }
      catch (Exception ex)
      {
        Program.ShowErrorMessage(ex);
      }
    }
    #endregion
  }
}
