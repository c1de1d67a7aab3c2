/*
 * Defines two HDF5 group wrappers for SNOM spectra: GroupSnomData, a standalone group of settings
 * attributes plus a float Data dataset, and MeasurementSnomSpectra, a measurement group that owns
 * channels and interferograms. A measurement passes its own group handle to each child's Create,
 * giving channels the spectrum length set at construction and giving interferograms no length. A
 * child is kept only when Create does not return -1. Closing a measurement closes its channels,
 * then its interferograms, then the base group. Each GroupSnomData closes its attributes and
 * dataset before releasing its own group through the native H5Gclose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorvovia.HDF5
{
    public partial class GroupSnomData
    {
        public AttributeString Type;
        public AttributeString DataSignal;
        public AttributeString Color;
        public AttributeBool HighPower;
        public AttributeString Label;
        public AttributeString LineType;
        public AttributeDouble Offset;
        public AttributeDouble Scale;
        public AttributeDouble Sens;
        public AttributeDouble SensOffset;
        public AttributeDouble SigDigits;
        public AttributeString Units;
        public AttributeDouble AcqPoints;
        public AttributeBool BiDirectional;
        /// <summary>
        /// The only dataset in this group; it is closed and flushed in the same passes as the
        /// attributes.
        /// </summary>
        public DatasetFloat Data;
        public AttributeBool IsBroadBand;
        public AttributeDouble SweepEnd;
        public AttributeDouble SweepStart;
        public AttributeDouble SweepTime;
        public AttributeString SweepTimeString;
        public AttributeString SweepUnits;
        public AttributeDouble Wavenumber;

        /// <summary>
        /// Native group identifier, -1 while no group is held; HID exposes it for lookups such as
        /// GetInterferogram.
        /// </summary>
        long m_hGroup = -1;
        string m_strName = "";
        string m_strType = "";

        [DllImport("hdf5.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int H5Gclose(long groupID);

        /// <summary>
        /// The handle starts at -1, so Close makes no native call until a handle has been assigned.
        /// </summary>
        public GroupSnomData(string name)
        {
            m_strName = name;
            m_hGroup = -1;
        }

        public void Close()
        {
            // Attributes and the Data dataset are closed before the group handle is released. The
            // handle is then reset to -1, so a second Close skips H5Gclose.
            CloseAttributes();

            long hid = m_hGroup;
            if (hid != -1)
            {
                H5Gclose(m_hGroup);
                m_hGroup = -1;
            }
        }

        public long HID
        {
            get { return m_hGroup; }
        }

        /// <summary>
        /// The setter only replaces the stored string; it does not touch a group that is already
        /// open.
        /// </summary>
        public string Name
        {
            set { m_strName = value; }
            get { return m_strName; }
        }

        /// <summary>
        /// Each member is closed only if assigned, so a group with some attributes left unset can
        /// still be closed.
        /// </summary>
        protected void CloseAttributes()
        {
            if (Type != null)
                Type.Close();
            if (DataSignal != null)
                DataSignal.Close();
            if (Color != null)
                Color.Close();
            if (HighPower != null)
                HighPower.Close();
            if (Label != null)
                Label.Close();
            if (LineType != null)
                LineType.Close();
            if (Offset != null)
                Offset.Close();
            if (Scale != null)
                Scale.Close();
            if (Sens != null)
                Sens.Close();
            if (SensOffset != null)
                SensOffset.Close();
            if (SigDigits != null)
                SigDigits.Close();
            if (Units != null)
                Units.Close();
            if (AcqPoints != null)
                AcqPoints.Close();
            if (BiDirectional != null)
                BiDirectional.Close();
            if (Data != null)
                Data.Close();
            if (IsBroadBand != null)
                IsBroadBand.Close();
            if (SweepEnd != null)
                SweepEnd.Close();
            if (SweepStart != null)
                SweepStart.Close();
            if (SweepTime != null)
                SweepTime.Close();
            if (SweepTimeString != null)
                SweepTimeString.Close();
            if (SweepUnits != null)
                SweepUnits.Close();
            if (Wavenumber != null)
                Wavenumber.Close();
        }

        /// <summary>
        /// No null checks: every attribute and Data must be assigned first. Otherwise the first
        /// unassigned member throws, and the members after it are not flushed.
        /// </summary>
        protected void FlushAttributes()
        {
            Type.Flush();
            DataSignal.Flush();
            Color.Flush();
            HighPower.Flush();
            Label.Flush();
            LineType.Flush();
            Offset.Flush();
            Scale.Flush();
            Sens.Flush();
            SensOffset.Flush();
            SigDigits.Flush();
            Units.Flush();
            AcqPoints.Flush();
            BiDirectional.Flush();
            Data.Flush();
            IsBroadBand.Flush();
            SweepEnd.Flush();
            SweepStart.Flush();
            SweepTime.Flush();
            SweepTimeString.Flush();
            SweepUnits.Flush();
            Wavenumber.Flush();
        }
    }

    public partial class MeasurementSnomSpectra : GroupHdf
    {
        public AttributeString Type;
        public AttributeString Label;
        public AttributeBool Visible;
        public AttributeInt DataPoints;
        public AttributeDouble WavenumberStart;
        public AttributeDouble WavenumberIncr;
        public AttributePosition Location;
        public AttributeString TimeStamp;
        public AttributeDouble LaserPower;
        public AttributeDouble RefArmPower;
        public AttributeDouble Polarization;
        public AttributeDouble OAPFocusPos;
        public AttributeStringCSV DataSources;
        public AttributeInt ZIndex;

        /// <summary>
        /// Spectrum length passed to every channel's Create, so all channels of one measurement
        /// have the same length.
        /// </summary>
        ulong m_len;
        List<ChannelSnomSpectra> m_lstChannels;
        /// <summary>
        /// Interferogram groups created under this measurement's group; unlike channels, they
        /// receive no length from m_len.
        /// </summary>
        List<GroupSnomData> m_lstInterferograms;


        public MeasurementSnomSpectra(string name, ulong Len) : base(name)
        {
            // After base(name) has run, the inherited handle is reset to -1 and the name is stored
            // again.
            m_hGroup = -1;
            m_strName = name;
            m_len = Len;

            m_lstChannels = new List<ChannelSnomSpectra>();
            m_lstInterferograms = new List<GroupSnomData>();
        }

        /// <summary>
        /// Only forwards to the base class; channels and interferograms are added afterwards
        /// through their own Add methods.
        /// </summary>
        public override long Create(long fileID)
        {
            return base.Create(fileID);
        }


        public override void Close()
        {
            // Channels, then interferograms, are closed and cleared before base.Close, so every
            // child is released before its parent group and a repeated Close finds empty lists.
            foreach (var item in m_lstChannels)
                item.Close();
            m_lstChannels.Clear();

            foreach (var item in m_lstInterferograms)
                item.Close();
            m_lstInterferograms.Clear();

            base.Close();
        }

        /// <summary>
        /// Linear search of channels by HID, returning the first match or null.
        /// </summary>
        public ChannelSnomSpectra GetChannel(long hid)
        {
            foreach (var item in m_lstChannels)
                if (item.HID == hid)
                    return item;
            return null;
        }

        /// <summary>
        /// Searches interferograms only, returning the first whose HID equals hid or null; channels
        /// are not searched.
        /// </summary>
        public GroupSnomData GetInterferogram(long hid)
        {
            foreach (var item in m_lstInterferograms)
                if (item.HID == hid)
                    return item;
            return null;
        }

        public void AddChannel(ChannelSnomSpectra chan)
        {
            // Creates the channel under this group's current handle with length m_len; if Create
            // returns -1 the channel is not listed and is never closed by this measurement.
            if (chan.Create(m_hGroup, m_len) != -1)
                m_lstChannels.Add(chan);
        }

        public void AddInterferogram(GroupSnomData snomData)
        {
            // Interferograms receive only the parent handle; a Create result of -1 leaves them out
            // of the list.
            if (snomData.Create(m_hGroup) != -1)
                m_lstInterferograms.Add(snomData);
        }

        /// <summary>
        /// Closes even when chan is not listed; List.Remove then returns false.
        /// </summary>
        public void RemoveChannel(ChannelSnomSpectra chan)
        {
            chan.Close();
            m_lstChannels.Remove(chan);
        }

        public ulong Size
        {
            get { return m_len; }
        }

        public List<ChannelSnomSpectra> Channels
        {
            get { return m_lstChannels; }
        }

        /// <summary>
        /// Live list, so interferograms added through it bypass Create and removed ones are not
        /// closed.
        /// </summary>
        public List<GroupSnomData> Interferograms
        {
            get { return m_lstInterferograms; }
        }

        /// <summary>
        /// Base attributes close first, then each of this class's own attributes only if assigned.
        /// </summary>
        protected override void CloseAttributes()
        {
            base.CloseAttributes();

            if (Label != null)
                Label.Close();
            if (Visible != null)
                Visible.Close();
            if (DataSources != null)
                DataSources.Close();
            if (DataPoints != null)
                DataPoints.Close();
            if (WavenumberStart != null)
                WavenumberStart.Close();
            if (WavenumberIncr != null)
                WavenumberIncr.Close();
            if (Location != null)
                Location.Close();
            if (TimeStamp != null)
                TimeStamp.Close();
            if (LaserPower != null)
                LaserPower.Close();
            if (RefArmPower != null)
                RefArmPower.Close();
            if (Polarization != null)
                Polarization.Close();
            if (OAPFocusPos != null)
                OAPFocusPos.Close();
            if (ZIndex != null)
                ZIndex.Close();
        }

        /// <summary>
        /// Dereferences every attribute without a null check, so all must be assigned before
        /// FlushAttributes runs, or it throws partway through.
        /// </summary>
        protected override void FlushAttributes()
        {
            base.FlushAttributes();

            Label.Flush();
            Visible.Flush();
            DataSources.Flush();
            DataPoints.Flush();
            WavenumberStart.Flush();
            WavenumberIncr.Flush();
            Location.Flush();
            TimeStamp.Flush();
            LaserPower.Flush();
            RefArmPower.Flush();
            Polarization.Flush();
            OAPFocusPos.Flush();
            ZIndex.Flush();
        }
    }
}
