/*
 * Presents several line-scan acquisition providers as one, splitting the channels requested at
 * Start among them. SortChannelsByProviders builds two maps: provider to its channels, and channel
 * to its owning provider. State, CurrentLineNumber and GetLineInfo then use only providers that
 * got channels, while Stop, Suspend, Resume and the pause flag go to every provider. GetData
 * routes each channel to its owning provider. Start must run before the channel-based members,
 * because only Start fills the maps. Any failure is rethrown wrapped in a message naming the
 * member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.Data;
using AnalysisStudio.SNOM;

namespace AnalysisStudio.NanoIR
{
    internal class HardwareInterfaceAggregateLS : INanoIRProviderLS
    {
        public HardwareInterfaceAggregateLS(IEnumerable<INanoIRProviderLS> providers)
        {
            m_providers = providers;
        }

        void SortChannelsByProviders(IEnumerable<DataChannel> acqChannels)
        {
            try
            {
                // Both maps are rebuilt from scratch on each Start, so channels from an earlier
                // run are forgotten.
                m_dataChannel2ProviderMap.Clear();
                m_provider2DataChannelsMap.Clear();
                IEnumerable<DataChannel> channelsForProvider = null;
                foreach (var provider in m_providers)
                {
                    if (provider is HardwareInterfaceNanoIR6455)
                    {
                        // either the root or compound channel belongs to IR6455:
                        channelsForProvider = acqChannels.Where(ch => ch.IsLorvovia).Concat(
                            acqChannels.Where(ch => ch.IsCompound && 
                            new CompoundChannel(ch).RootComponentDataChannels.Any(rch => rch.IsLorvovia)));
                    }
                    else if (provider is LockinInterfaceZurich)
                    {
                        // either the root or compound channel belongs to Zurich:
                        channelsForProvider = acqChannels.Where(ch => ch.IsZI).Concat(
                            acqChannels.Where(ch => ch.IsCompound &&
                            new CompoundChannel(ch).RootComponentDataChannels.Any(rch => rch.IsZI)));
                    }
                    else
                        throw new Exception("Unrecognized controller type.");
                    m_provider2DataChannelsMap[provider] = channelsForProvider;
                    foreach (DataChannel channel in m_provider2DataChannelsMap[provider])
                    {
                        // A compound channel with roots on both hardware types is claimed by both
                        // providers, and that case throws here.
                        if (!m_dataChannel2ProviderMap.ContainsKey(channel))
                            m_dataChannel2ProviderMap[channel] = provider;
                        else if (m_dataChannel2ProviderMap[channel] != provider)
                            throw new Exception(
                                "Multiple HW providers for compound channels are not supported.\n" +
                                string.Format("Check {0} channel definition", channel.Label));
                    }
                }
                IEnumerable<DataChannel> unassignedChannels =
                    acqChannels.Where(ch => !m_dataChannel2ProviderMap.Keys.Contains(ch));
                if (unassignedChannels != null && unassignedChannels.Any())
                {
                    // The message pluralises on the count, for example "channel: A." for one and
                    // "channels: A, B." for two.
                    throw new Exception(string.Format("No controller found for channel{0}: {1}.",
                        unassignedChannels.Count() == 1 ? "" : "s",
                        string.Join(", ", unassignedChannels.Select(ch => ch.Label))));
                }
            }
            catch (Exception e)
            {
                throw new Exception("HardwareInterfaceAggregateLS.SortChannels error.", e);
            }
        }

        AcqState INanoIRProviderBase.State
        {
            get
            {
                try
                {
                    IEnumerable<INanoIRProviderLS> assignedProviders =
                        m_providers.Where(prov => m_provider2DataChannelsMap.ContainsKey(prov) && m_provider2DataChannelsMap[prov].Any());

                    // The lowest AcqState among providers that have channels is returned, so the
                    // aggregate reports the least advanced one. With no assigned provider the
                    // result is IDLE.
                    return assignedProviders.Any() ? assignedProviders.Min(prov => prov.State) : AcqState.IDLE;
                }
                catch (Exception e)
                {
                    throw new Exception("HardwareInterfaceAggregateLS.State error.", e);
                }
            }
        }

        void INanoIRProviderLS.Start(IEnumerable<DataChannel> acqChannels, int numPoints, double timeConstantSec, double delaySec, AcqTrigger triggerOpt, int numIterations, int skipDataCount, int trigSubsample)
        {
            try
            {
                SortChannelsByProviders(acqChannels);

                // Every provider is started, including those whose mapped sequence is empty.
                foreach (var provider in m_providers)
                    provider.Start(m_provider2DataChannelsMap[provider], numPoints, timeConstantSec, delaySec, triggerOpt, numIterations, skipDataCount, trigSubsample);
            }
            catch (Exception e)
            {
                throw new Exception("HardwareInterfaceAggregateLS.Start error.", e);
            }
        }

        void INanoIRProviderLS.Stop()
        {
            try
            {
                foreach (var provider in m_providers)
                    provider.Stop();
            }
            catch (Exception e)
            {
                throw new Exception("HardwareInterfaceAggregateLS.Stop error.", e);
            }
        }

        AcqState INanoIRProviderLS.Suspend()
        {
            try
            {
                // ToArray makes every provider suspend before the minimum is taken.
                var states = m_providers.Select(prov => prov.Suspend()).ToArray();

                return states.Any() ? states.Min() : AcqState.IDLE;
            }
            catch (Exception e)
            {
                throw new Exception("HardwareInterfaceAggregateLS.Suspend error.", e);
            }
        }

        void INanoIRProviderLS.Resume(AcqState state)
        {
            try
            {
                foreach (var provider in m_providers)
                    provider.Resume(state);
            }
            catch (Exception e)
            {
                throw new Exception("HardwareInterfaceAggregateLS.Resume error.", e);
            }
        }

        bool INanoIRProviderLS.IsInstrumentPaused
        {
            // Paused if any provider reports paused. The setter applies the same value to all of
            // them.
            get { return m_providers.Any(prov => prov.IsInstrumentPaused); }
            set { foreach (INanoIRProviderLS prov in m_providers) prov.IsInstrumentPaused = value; }
        }

        uint INanoIRProviderLS.CurrentLineNumber
        {
            get
            {
                try
                {
                    IEnumerable<INanoIRProviderLS> assignedProviders = 
                        m_providers.Where(prov => m_provider2DataChannelsMap.ContainsKey(prov) && m_provider2DataChannelsMap[prov].Any());

                    // The smallest line number is the last line that every assigned provider has
                    // reached.
                    return assignedProviders.Any() ? assignedProviders.Min(prov => prov.CurrentLineNumber) : 0; 
                }
                catch (Exception e)
                {
                    throw new Exception("HardwareInterfaceAggregateLS.CurrentLineNumber error.", e);
                }
            }
        }

        LineInfo INanoIRProviderLS.GetLineInfo(uint lineNumber)
        {
            try
            {
                // The indexer throws for any provider missing from the map, so this requires a
                // prior Start. Because the query is deferred, First() and the loop each call
                // GetLineInfo on the providers.
                var lineInfos = m_providers.
                    Where(prov => m_provider2DataChannelsMap[prov].Any()).
                    Select(prov => prov.GetLineInfo(lineNumber));
                // First() throws when no provider has channels, and that error is wrapped below.
                LineInfo outLineInfo = lineInfos.First();
                foreach (var li in lineInfos)
                {
                    // The shortest DataLength wins, so the result covers only data that every
                    // provider has. Start index and line number must agree exactly.
                    outLineInfo.DataLength = Math.Min(outLineInfo.DataLength, li.DataLength);
                    if (outLineInfo.DataStartIndex != li.DataStartIndex)
                        throw new Exception("DataStartIndex mismatch.");
                    if (outLineInfo.LineNumber != li.LineNumber)
                        throw new Exception("LineNumber mismatch.");
                }
                return outLineInfo;
            }
            catch (Exception e)
            {
                throw new Exception("HardwareInterfaceAggregateLS.GetLineInfo error.", e);
            }
        }


        double[] INanoIRProviderLS.GetData(DataChannel acqChannel, UInt32 offset, UInt32 count)
        {
            try
            {
                // A channel that was not in the last Start has no map entry, so the lookup throws
                // and the error is wrapped.
                return m_dataChannel2ProviderMap[acqChannel].GetData(acqChannel, offset, count);
            }
            catch (Exception e)
            {
                throw new Exception("HardwareInterfaceAggregateLS.GetData error.", e);
            }
        }

        /// <summary>
        /// Kept as the sequence given to the constructor and enumerated again by each member.
        /// </summary>
        IEnumerable<INanoIRProviderLS> m_providers;
        Dictionary<INanoIRProviderLS, IEnumerable<DataChannel>> m_provider2DataChannelsMap = new Dictionary<INanoIRProviderLS, IEnumerable<DataChannel>>();
        Dictionary<DataChannel, INanoIRProviderLS> m_dataChannel2ProviderMap = new Dictionary<DataChannel, INanoIRProviderLS>();
    }
}
