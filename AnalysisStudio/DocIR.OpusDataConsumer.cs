/*
 * Receives broadband FTIR spectra from an OPUS source and shows them in this IR document.
 * ReceiveData writes each incoming array into the spectrum stored on the current acquisition tree
 * node and counts it as a co-average. DataComplete then marks the document dirty, loads and
 * selects that node, clears the acquisition fields and re-enables the tree. Both methods expect
 * m_acqNode to be set by the start of acquisition.
 */
using System;
using System.Windows.Forms;
using Lorvovia.Controls;
using AnalysisStudio.NanoIR;
using AnalysisStudio.SNOM;
using NationalInstruments.UI;

namespace AnalysisStudio
{
    /// <summary>
    /// Represents a NanoIR document. This document contains a spectra acquistion tree view and a control that hosts
    /// the spectra graph. All IR acquisition types will be captured by this document.
    /// </summary>
    public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, BroadbandFTIR.IOpusDataConsumer
    {
        void BroadbandFTIR.IOpusDataConsumer.ReceiveData(double[] data, double dataStepSize_Wn)
        {
            if (InvokeRequired)
            {
                Exception locEx = null;
                // Invoke blocks until the delegate has run on the UI thread, so an exception
                // caught there is stored and rethrown here for the calling thread.
                Invoke(new Action(() =>
                {
                    try
                    {
                        ((BroadbandFTIR.IOpusDataConsumer)this).ReceiveData(data, dataStepSize_Wn);
                    }
                    catch (Exception ex)
                    {
                        locEx = ex;
                    }
                }));
                if (locEx != null)
                    throw locEx;
                else return;
            }
            try
            {
                OpusFtirSpectrum acqSpectrum = m_acqNode.Tag as OpusFtirSpectrum;
                if(acqSpectrum == null)
                    throw new Exception("Missing spectrum data acquisition information.");
                WaveformPlot graph = acqSpectrum.DataPlot;
                graph.DefaultIncrement = dataStepSize_Wn;
                int yLength = graph.GetYData().Length;
                // An empty plot accepts any length on the first iteration; after that, every array
                // must match it, so 2048 points followed by 1024 points fails.
                if (yLength > 0 && yLength != data.Length)
                    throw new Exception("Incompatible OPUS data length between iterations");
                acqSpectrum.DataPlot.PlotY(data);
                acqSpectrum.Data = data;
                // Each accepted array adds one to the co-average count.
                acqSpectrum.ExperimentSettings.CoAveragesNum++;
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to receive Opus data", ex);
            }
            finally
            {
                // This runs on success and on failure to resume zoom and pan, end the graph update
                // and rescale, while a restore error is shown instead of thrown.
                try
                {
                    m_graphSpectra.SuspendZoomPan = false;
                    m_graphSpectra.DoZoomPan();
                    m_graphSpectra.EndUpdate();
                    AutoScaleSpectraAxis();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "DocIR Restore State Error");
                }
            }
        }

        void BroadbandFTIR.IOpusDataConsumer.DataComplete()
        {
            if (InvokeRequired)
            {
                Exception locEx = null;
                Invoke(new Action(() =>
                {
                    try
                    {
                        ((BroadbandFTIR.IOpusDataConsumer)this).DataComplete();
                    }
                    catch (Exception ex)
                    {
                        locEx = ex;
                    }
                }));
                if (locEx != null)
                    throw locEx;
                else return;
            }
            Dirty = true;
            LoadSpectrum(m_acqNode);
            m_tvSpectra.SelectNode(m_acqNode);
            // With the node cleared, a later ReceiveData call fails and is wrapped in an error
            // until a new acquisition node is set.
            m_acqNode = null;
            m_acqSpectra = null;
            m_tvSpectra.Enabled = true;
            ReloadSpectra();
        }
    }
}
