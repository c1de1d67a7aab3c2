/*
 * Handles the sweep document's UI events: the signal tree context menu, drag and drop, channel and
 * marker visibility, data grid editing, image map clicks and graph plot selection. Most handlers
 * wrap one document operation in try/catch and report failures with Program.ShowErrorMessage, so
 * exceptions do not escape the UI event. Handlers that change the document set Dirty. Handlers
 * that change tree check state or membership then call UpdateTreeVisibility, and some also call
 * UpdateMarkerVisibility or m_map.Reset, so the graph and map follow the tree. Selection flows
 * both ways: map markers and graph plots select tree nodes, while picking height maps on the map
 * clears the tree selection and fills the property editor.
 */
using Lorvovia.AXD;
using Lorvovia.Controls;
using System.Xaml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Shapes;


using NIPlot = NationalInstruments.UI.WaveformPlot;


namespace AnalysisStudio.Sweep
{
	public partial class DocSweep : DocAXD, ISweepConsumer, Force.IForceDistanceConsumer, NuDMA.INuDMASweepConsumer
	{
        #region Event Handlers
        #region Data Tree & Grid Events
        /// <summary>
        /// Sets the enabled and visible state of the signal tree context menu items before it is
        /// shown; any other menu passed in is ignored. The node-type flags test only
        /// SelectedNodes[0], so a mixed selection is judged by its first node.
        /// </summary>
        private void m_dataTree_UpdateMenuRequest(ContextMenuStrip menu)
		{
            if (menu == m_signalTreeContextMenu)
            {
                int selCount = m_dataTree.SelectedNodes.Count;
                TreeNode firstNode = m_dataTree.SelectedNodes.Count > 0 ? m_dataTree.SelectedNodes[0] : null;

                bool canCopy = CanCopy();

                // Example: if the first selected node is a SPECTRACHANNEL, canRender is true, so
                // Select Like Signals and Insert Cursor are shown and the render-spectra item is
                // hidden.
                bool canRender = (selCount > 0) && (GetNodeType(m_dataTree.SelectedNodes[0]) == SignalTreeNodeType.SPECTRACHANNEL);
                bool isSpectra = (selCount > 0) && (GetNodeType(m_dataTree.SelectedNodes[0]) == SignalTreeNodeType.SPECTRA);
                bool isWaveform = (selCount > 0) && (GetNodeType(m_dataTree.SelectedNodes[0]) == SignalTreeNodeType.WAVEFORM);

                m_copyToolStripMenuItem.Enabled = canCopy;
                m_cutToolStripMenuItem.Enabled = canCopy;
                m_pasteToolStripMenuItem.Enabled = CanPaste(m_copySrcDoc, firstNode);

                m_renameToolStripMenuItem.Enabled = (selCount == 1);
                m_deleteToolStripMenuItem.Enabled = CanDelete();
                m_showToolStripMenuItem.Enabled = (selCount > 0);
                hideToolStripMenuItem.Enabled = (selCount > 0);

                m_selectLikeSignalsToolStripMenuItem.Visible = canRender || isWaveform;

                m_renderToolStripSeparator.Visible = isSpectra;
                m_renderSpectraDataToolStripMenuItem.Visible = isSpectra;

                m_insertCursorToolStripMenuItem.Visible = canRender || isWaveform;

                // The export items depend only on the tree having any node at all. Passing false
                // to GetNodeCount counts top-level nodes without their subtrees, and the current
                // selection is not considered.
                fileExportCSVToolStripMenuItem.Enabled = m_dataTree.GetNodeCount(false) > 0;
                fileExportTSVToolStripMenuItem.Enabled = m_dataTree.GetNodeCount(false) > 0;
                fileExportGwyddionToolStripMenuItem.Enabled = m_dataTree.GetNodeCount(false) > 0;

                // Copy Format is offered for any single selection, but its click handler stores a
                // format only from a waveform. Paste Format needs a waveform as the first selected
                // node and a format already stored in m_copyPropertyView.
                bool hasDataToCopy = (selCount == 1);
                bool hasDataToPaste = isWaveform && (m_copyPropertyView != null);

                m_copyFormatToolStripMenuItem.Visible = hasDataToCopy;
                m_pasteFormatToolStripMenuItem.Visible = hasDataToPaste;
                m_formatToolStripSeparator.Visible = hasDataToCopy || hasDataToPaste;
            }
		}

		/// <summary>
		/// Moves the selected nodes under the node at the drop point by duplicating each one there
		/// and then removing the source. Only drops that carry a TreeNode format are acted on.
		/// </summary>
		private void m_dataTree_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
			{
				// DragEventArgs gives screen coordinates, so they are converted to tree client
				// coordinates before hit-testing for the target node.
				Point clientPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
				TreeNode selNode = ((TreeView)sender).GetNodeAt(clientPoint);

				if (CanMove(selNode))
				{
					Dirty = true;

					foreach (TreeNode node in m_dataTree.SelectedNodes)
					{
						DuplicateNode(node, selNode, this);
						RemoveNode(node);
					}

					// After the move, the target is expanded and all selection and highlighting
					// are cleared. Plot and marker visibility are recomputed, and the map is reset
					// so it reflects the new tree layout.
					selNode.Expand();
					m_dataTree.SelectedNode = null;
					m_dataTree.SelectedNodes.Clear();
					UnPaintAllNodes();
					UpdateTreeVisibility();
                    UpdateMarkerVisibility();
					m_map.Reset();
				}
			}
		}

		private void m_ctrlChannelVisibility_ChannelVisibilityChanged(string dataType, bool visible)
		{
            // BeginUpdate and EndUpdate bracket the change so the graph redraws once. The finally
            // block makes sure EndUpdate runs even if the visibility update throws.
            m_graph.BeginUpdate();
            try
            {
                object zoomPanState = null;
                // Zoom and pan state is captured only while the graph is zoomed. It is restored
                // after UpdateTreeVisibility so the user's view survives a channel toggle.
                if (m_graph.IsZoomed())
                {
                    zoomPanState = m_graph.FetchZoomPanState();
                }
                Dirty = true;
                UpdateTreeVisibility();
                if (zoomPanState != null)
                {
                    m_graph.RestoreZoomPanState(zoomPanState);
                }
            }
            finally
            {
                m_graph.EndUpdate();
            }
        }

        /// <summary>
        /// Only showing a marker type triggers an update; hiding one does nothing here, and
        /// dataType is not used.
        /// </summary>
        private void m_ctrlChannelVisibility_MarkerVisibilityChanged(string dataType, bool visible)
        {
            if (visible)
            {
                UpdateMarkerVisibility();
            }
        }
        #endregion


        /// <summary>
        /// Reloads the grid from the current data each time the tab changes. A load failure is
        /// reported instead of breaking the tab switch.
        /// </summary>
        private void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				LoadDataGridData();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		private void m_dataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			//remove handler to avoid it being added upon every edit event
			e.Control.KeyPress -= new KeyPressEventHandler(m_dataGrid_KeyPress);
			//add handler for when datagridview cell is in edit mode
			e.Control.KeyPress += new KeyPressEventHandler(m_dataGrid_KeyPress);
		}
		private void m_dataGrid_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Accepts digits, '.', '-' and Backspace and discards every other key. The filter does
			// not check where these characters appear, so text such as "1-.2" can still be typed;
			// the conversion in CellEndEdit then throws, and its catch reports the error.
			if ((char.IsNumber(e.KeyChar)) || (e.KeyChar == '.')
				 || (e.KeyChar == '-') || (e.KeyChar == (char)Keys.Back) || (e.KeyChar == '.'))
			{
				//if numbers or back then accept/process it
				e.Handled = false;
			}
			else
			{
				//reject/discard it
				e.Handled = true;
			}
		}
		/// <summary>
		/// Writes an edited cell back into a waveform. The column's Tag holds the node reference
		/// and the row index is the sample index. Example: editing row 3 replaces Y value 3, and
		/// PlotY redraws the whole array. Dirty is set before parsing, so a rejected value still
		/// marks the document changed.
		/// </summary>
		private void m_dataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				Dirty = true;
				string tag = (string)m_dataGrid.Columns[e.ColumnIndex].Tag;
				TreeNode node = NodeByReference(tag);
				if ((node != null) && (GetNodeType(node) == SignalTreeNodeType.WAVEFORM))
				{
					NIPlot plot = (NIPlot)node.Tag;
					double value = Program.Double(m_dataGrid[e.ColumnIndex, e.RowIndex].Value.ToString());

					double[] data = plot.GetYData();
					data[e.RowIndex] = value;
					plot.PlotY(data);
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Unable to update data value.");
			}
		}

        #region Context Menu
        /// <summary>
        /// The context menu handlers forward to the document's clipboard, delete and insert
        /// operations and show any failure under the "Document Error" caption.
        /// </summary>
        private void m_copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Copy();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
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
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		private void m_pasteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes m_copySrcDoc, the same value CanPaste checked when the menu opened.
				Paste(m_copySrcDoc);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		private void m_renameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_dataTree.SelectedNodes.Count == 1)
				{
					m_dataTree.SelectedNodes[0].BeginEdit();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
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
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		private void m_showToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                // isShowingOrHiding is raised while Checked is changed node by node and lowered
                // before a single UpdateTreeVisibility call, which then applies the whole batch at
                // once.
                isShowingOrHiding = true;

				foreach (TreeNode node in m_dataTree.SelectedNodes)
				{
					node.Checked = true;
				}

                isShowingOrHiding = false;
                UpdateTreeVisibility();
            }
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		private void m_hideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                isShowingOrHiding = true;

				foreach (TreeNode node in m_dataTree.SelectedNodes)
				{
					node.Checked = false;
				}

                isShowingOrHiding = false;
                UpdateTreeVisibility();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		private void m_insertFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				InsertFolder();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		private void m_insertCursorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				InsertCursor();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		/// <summary>
		/// Records the styling of the single selected waveform. Any other selection leaves the
		/// previously stored format unchanged.
		/// </summary>
		private void m_copyFormatToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_dataTree.SelectedNodes.Count == 1)
				{
					if (GetNodeType(m_dataTree.SelectedNodes[0]) == SignalTreeNodeType.WAVEFORM)
					{
						m_copyPropertyView = new WaveformPropertyView((NIPlot)m_dataTree.SelectedNodes[0].Tag);
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		/// <summary>
		/// Applies the stored line and point styling to each selected waveform or spectra channel
		/// and skips all other node types. The map marker takes the new line colour, and the
		/// property editor is reloaded to show the result.
		/// </summary>
		private void m_pasteFormatToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_copyPropertyView != null)
				{
					Dirty = true;
					foreach (TreeNode node in m_dataTree.SelectedNodes)
					{
						SignalTreeNodeType nodeType = GetNodeType(node);

						if ((nodeType == SignalTreeNodeType.WAVEFORM) || (nodeType == SignalTreeNodeType.SPECTRACHANNEL))
						{
							NIPlot plot = (NIPlot)node.Tag;
							plot.LineColor = m_copyPropertyView.LineColor;
							plot.LineStyle = m_copyPropertyView.LineStyle;
							plot.PointColor = m_copyPropertyView.PointColor;
							plot.PointStyle = m_copyPropertyView.PointStyle;
							plot.PointSize = m_copyPropertyView.PointSize;

							m_map.UpdateMarkerColor(node.Name, plot.LineColor);
						}
					}
					LoadSelectedTreeNodeProperties();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
        private void m_selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_dataTree.SelectAll();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Document Error");
            }
        }
        private void m_selectLikeSignalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection is copied to an array first because SelectLikeSignals changes
                // SelectedNodes while the loop runs.
                TreeNode[] selNodes = m_dataTree.SelectedNodes.ToArray();
                foreach (TreeNode selNode in selNodes)
                {
                    var selNodeType = GetNodeType(selNode);
                    if ((selNodeType == SignalTreeNodeType.WAVEFORM) || (selNodeType == SignalTreeNodeType.SPECTRACHANNEL))
                    {
                        m_dataTree.SelectLikeSignals(selNode);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Document Error");
            }
		}
        #endregion
        #region File submenu
        /// <summary>
        /// The export handlers report failures under a separate "Document Export Error" caption.
        /// </summary>
        private void fileExportCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ExportToCSV();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Document Export Error");
            }
        }
        private void fileExportGwyddionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ExportToGwyddion();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Document Export Error");
            }
        }
        private void fileExportTSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ExportToTSV();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Document Export Error");
            }
        }
        #endregion
        #region Image Map Events
        private void m_map_EnableChanged(bool isEnabled)
		{
			OnEnableChanged(isEnabled);
		}

		/// <summary>
		/// Moves the instrument to the clicked map location. A Mirage system drives the stage to an
		/// absolute position; other systems make a relative scanner move. Nothing moves until the
		/// director is initialized.
		/// </summary>
		private void m_map_LocationClicked(float x, float y, float z)
		{
			try
			{
				if (!rtDirector.IsInitialized())
				{
					throw new Exception("System not initialized.");
				}

				if (rtDirector.NanoIR.IsMirage)
				{
					{
					// for piezo stage hardware

					var curPosition = rtDirector.AFM.Controller.Position;
					
					// calculate rough distance in micrometers from current position
					double diffX = Math.Abs(curPosition.X - x);
					double diffY = Math.Abs(curPosition.Y - y);
					
					// we limit the movement to 70% of the range
					const double coeff = 0.70; 
					
					// calculate the range as magnitude*0.7
					double rangeX = Math.Abs(coeff*m_map.HeightMapRangeX);
					// The target must lie within 70% of the map range on each axis. Example: with
					// HeightMapRangeX 100, rangeX is 70, so a click 80 units away in X returns
					// without moving and without any message.
					double rangeY = Math.Abs(coeff*m_map.HeightMapRangeY);
					
					if(diffX > rangeX || diffY > rangeY)
					{
						// simple fix to avoid exceptions
						return;
					}

					// Any running scan is stopped before the stage moves, and both axes are set to
					// their maximum speed before SetPosition.
					if (rtDirector.AFM.IsScanning)
						rtDirector.AFM.ScanStop();

                    var stage = rtDirector.AFM.Stage;
					stage.SetVelocityX(stage.AxisX.SpeedMax);
					stage.SetVelocityY(stage.AxisY.SpeedMax);
					stage.SetPosition(x, y);
					}
				}
				else
				{
					// for closed-loop scanner hardware
					Lorvovia.Stage.StagePosition stagePos = rtDirector.AFM.StagePosition;
					// ScanMove takes an offset, so the target is given relative to the current
					// stage position.
					rtDirector.AFM.ScanMove(x - stagePos.x, y - stagePos.y, 20.0);
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Error");
			}
		}

		/// <summary>
		/// The marker's Tag holds the node reference. The node is selected only when the tree is
		/// enabled and the node is a waveform.
		/// </summary>
		private void m_map_MarkerClicked(Lorvovia.Plot.PlotterMarker marker)
		{
			try
			{
				if (m_dataTree.Enabled)
				{
					TreeNode node = NodeByReference((string)marker.Tag);
					if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
					{
						m_dataTree.SelectNode(node);
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}

        // called when object is clicked in ControlMultiImageListMap.DrawPointer()
        private void m_map_DataSelected(List<Lorvovia.Plot.PlotObjectHeightMap> heightMaps)
        {
            try
            {
                // An empty list clears the property editor. Otherwise the tree selection is
                // dropped and SelectedImages is replaced with the new maps; the editor is loaded
                // only when exactly one map is selected.
                if (heightMaps.Count > 0)
                {
                    // based on single image selection from DrawPointer(), deselect all nodes
                    m_dataTree.DeselectAllNodes();
                    // clear prior selectedImages and add the new selection
                    SelectedImages.Clear();
                    foreach(var map in heightMaps)
                        SelectedImages.Add(map);

                    if(heightMaps.Count == 1)
                    {
                    // select the property view for the single item selected and display
                    HeightMapPropertyView hmPropertyView = SelectPropertyView(heightMaps[0]);
                    Program.LoadObjectIntoPropertyEditor(hmPropertyView);
                    }
                }
                else
                {
                    Program.ClearPropertyEditor();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Document Error");
            }
        }
		#endregion

		#region Graph Events
		/// <summary>
		/// Selects the tree node behind the clicked plot and scrolls it into view. If no node
		/// matches the plot, the whole tree selection is cleared.
		/// </summary>
		private void m_graph_PlotSelectEvent(object sender, Lorvovia.Controls.TAGraphPlotSelectEventArgs e)
		{
			try
			{
				TreeNode node = NodeByPlot((NIPlot)e.m_plot);
				if (node != null)
				{
					m_dataTree.SelectNode(node);
					node.EnsureVisible();
				}
				else
				{
                    //This handles a plot that has lost its tag, for some reason
					m_dataTree.DeselectAllNodes();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "Document Error");
			}
		}
		#endregion
		#endregion
	}
}
