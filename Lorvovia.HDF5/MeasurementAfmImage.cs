/*
 * Represents an AFM image measurement as an HDF5 group whose channels all share the X and Y
 * lengths given at construction. AddChannel creates each channel under this group's handle with
 * those lengths, and keeps it only when creation does not return -1. Close shuts every kept
 * channel before the base group closes. Attributes are closed with null checks but flushed without
 * them, so every one must be assigned before a flush.
 */
using System;
using System.Collections.Generic;

namespace Lorvovia.HDF5
{
    public partial class MeasurementAfmImage : GroupHdf
    {
        public AttributeString Type;
        public AttributeString Label;
        public AttributeStringCSV Tags;
        public AttributePosition Position;
        public AttributeRotation Rotation;
        public AttributeDouble ImageSizeX;
        public AttributeDouble ImageSizeY;
        public AttributeInt ResolutionX;
        public AttributeInt ResolutionY;
        public AttributeString TimeStamp;
        public AttributeDouble DriftCorrectionX;
        public AttributeDouble DriftCorrectionY;
        public AttributeBool Visible;
        public AttributeInt ZIndex;

        /// <summary>
        /// Point counts along X and Y, fixed at construction and handed unchanged to every
        /// channel's Create.
        /// </summary>
        ulong m_lenX;
        ulong m_lenY;

        List<ChannelAfmImage> m_lstChannels;


        public MeasurementAfmImage(string name, ulong xLen, ulong yLen) : base(name)
        {
            m_lenX = xLen;
            m_lenY = yLen;
            m_lstChannels = new List<ChannelAfmImage>();
        }

        /// <summary>
        /// Only forwards to the base class; channels are not created here but one at a time through
        /// AddChannel.
        /// </summary>
        public override long Create(long fileID)
        {
            return base.Create(fileID);
        }

        public override void Close()
        {
            // Channels are closed and the list is cleared before base.Close, so children are
            // released before the parent group and a second Close has no channels left.
            foreach (var item in m_lstChannels)
                item.Close();
            m_lstChannels.Clear();

            base.Close();
        }

        public ChannelAfmImage GetChannel(long hid)
        {
            foreach (var item in m_lstChannels)
                if (item.HID == hid)
                    return item;
            return null;
        }

        public void AddChannel(ChannelAfmImage chan)
        {
            // Uses m_hGroup as it is at call time, so the channel is created under whatever group
            // handle this measurement currently holds. It is listed only if its Create does not
            // return -1.
            if (chan.Create(m_hGroup, m_lenX, m_lenY) != -1)
                m_lstChannels.Add(chan);
        }

        public void RemoveChannel(ChannelAfmImage chan)
        {
            // Close runs even when chan is not listed; List.Remove then returns false.
            chan.Close();
            m_lstChannels.Remove(chan);
        }

        public ulong SizeX
        {
            get { return m_lenX; }
        }

        public ulong SizeY
        {
            get { return m_lenY; }
        }

        /// <summary>
        /// Live list; changes made through it skip Create and Close.
        /// </summary>
        public List<ChannelAfmImage> Channels
        {
            get { return m_lstChannels; }
        }

        protected override void CloseAttributes()
        {
            // Base attributes are closed first, then this class's own, each only when assigned, so
            // a partly filled measurement can still close.
            base.CloseAttributes();

            if (Label != null)
                Label.Close();
            if (Tags != null)
                Tags.Close();
            if (Position != null)
                Position.Close();
            if (Rotation != null)
                Rotation.Close();
            if (ImageSizeX != null)
                ImageSizeX.Close();
            if (ImageSizeY != null)
                ImageSizeY.Close();
            if (ResolutionX != null)
                ResolutionX.Close();
            if (ResolutionY != null)
                ResolutionY.Close();
            if (TimeStamp != null)
                TimeStamp.Close();
            if (DriftCorrectionX != null)
                DriftCorrectionX.Close();
            if (DriftCorrectionY != null)
                DriftCorrectionY.Close();
            if (Visible != null)
                Visible.Close();
            if (ZIndex != null)
                ZIndex.Close();
        }

        /// <summary>
        /// Every attribute here is dereferenced without a null check, so an unassigned one throws
        /// NullReferenceException and the attributes after it are not flushed.
        /// </summary>
        protected override void FlushAttributes()
        {
            base.FlushAttributes();

            Label.Flush();
            Tags.Flush();
            Position.Flush();
            Rotation.Flush();
            ImageSizeX.Flush();
            ImageSizeY.Flush();
            ResolutionX.Flush();
            ResolutionY.Flush();
            TimeStamp.Flush();
            DriftCorrectionX.Flush();
            DriftCorrectionY.Flush();
            Visible.Flush();
            ZIndex.Flush();
        }
    }
}
