/*
 * Holds an open HDF5 file handle and five lists of measurement and view-settings groups created in
 * that file, and closes them all together. Each Add method passes the file handle to the group's
 * Create and keeps the group only when Create does not return -1, so Close later shuts only groups
 * that were created. Remove methods close a group before dropping it from its list. Close shuts
 * every tracked group, then the document attributes, then the file itself through the native
 * H5Fclose. Dispose routes to the same Close.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Lorvovia.HDF5
{
    public partial class DocNanoIR : DocHDF, IDisposable
    {
        public AttributeString Type;

        /// <summary>
        /// Native HDF5 file identifier handed to every group's Create; Close treats -1 as no open
        /// file and resets it to -1 after closing.
        /// </summary>
        private long m_hFile;

        List<MeasurementSpectra> m_lstMeasurementsSpectra;
        List<MeasurementAfmImage> m_lstMeasurementsAfm;
        List<MeasurementSnomSpectra> m_lstMeasurementsSnomSpectra;
        
        List<GroupViewSpectraSettings> m_lstViewSpectra;
        List<GroupViewAFMSettings> m_lstViewAfm;

        [DllImport("hdf5.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int H5Fclose(long fileID);

        // The bulk of the clean-up code is implemented in Close().
        public override void Close()
        {
            // Child groups are closed before the document attributes and the file. Each list is
            // cleared after its loop, so a second Close finds nothing left to close.
            foreach (var item in m_lstMeasurementsSpectra)
                item.Close();
            m_lstMeasurementsSpectra.Clear();

            foreach (var item in m_lstMeasurementsAfm)
                item.Close();
            m_lstMeasurementsAfm.Clear();

            foreach (var item in m_lstMeasurementsSnomSpectra)
                item.Close();
            m_lstMeasurementsSnomSpectra.Clear();

            foreach (var group in m_lstViewSpectra)
                group.Close();
            m_lstViewSpectra.Clear();

            foreach (var group in m_lstViewAfm)
                group.Close();
            m_lstViewAfm.Clear();
            
            CloseAttributes();

            // The handle is set to -1 after H5Fclose, so a repeated Close skips the native call
            // instead of closing the same identifier twice.
            long hid = m_hFile;
            if (hid != -1)
            {
                H5Fclose(m_hFile);
                m_hFile = -1;
            }
        }

        /// <summary>
        /// Linear search of the spectra list only, returning the first measurement whose HID equals
        /// hid, or null if none matches; AFM and SNOM measurements are not searched.
        /// </summary>
        public MeasurementSpectra GetMeasurement(long hid)
        {
            foreach (MeasurementSpectra meas in m_lstMeasurementsSpectra)
                if (meas.HID == hid)
                    return meas;
            return null;
        }

        /// <summary>
        /// Create's result is compared with -1, so a measurement whose Create returns -1 is neither
        /// listed nor closed later by Close. The other Add methods below follow the same rule.
        /// </summary>
        public void AddMeasurementSpectra(MeasurementSpectra meas)
        {
            if (meas.Create(m_hFile) != -1)
                m_lstMeasurementsSpectra.Add(meas);
        }

        public void AddMeasurementAfm(MeasurementAfmImage meas)
        {
            if (meas.Create(m_hFile) != -1)
                m_lstMeasurementsAfm.Add(meas);
        }

        public void AddMeasurementSnomSpectra(MeasurementSnomSpectra meas)
        {
            if (meas.Create(m_hFile) != -1)
                m_lstMeasurementsSnomSpectra.Add(meas);
        }

        public void AddViewSpectra(GroupViewSpectraSettings group)
        {
            if (group.Create(m_hFile) != -1)
                m_lstViewSpectra.Add(group);
        }

        public void AddViewAfm(GroupViewAFMSettings group)
        {
            if (group.Create(m_hFile) != -1)
                m_lstViewAfm.Add(group);
        }

        /// <summary>
        /// Close runs even if meas is not in the list; List.Remove then just returns false.
        /// </summary>
        public void RemoveMeasurementSpectra(MeasurementSpectra meas)
        {
            meas.Close();
            m_lstMeasurementsSpectra.Remove(meas);
        }

        public void RemoveMeasurementAfm(MeasurementAfmImage meas)
        {
            meas.Close();
            m_lstMeasurementsAfm.Remove(meas);
        }

        public void RemoveMeasurementSnomSpectra(MeasurementSnomSpectra meas)
        {
            meas.Close();
            m_lstMeasurementsSnomSpectra.Remove(meas);
        }

        public void RemoveViewSpectra(GroupViewSpectraSettings group)
        {
            group.Close();
            m_lstViewSpectra.Remove(group);
        }

        public void RemoveViewAfm(GroupViewAFMSettings group)
        {
            group.Close();
            m_lstViewAfm.Remove(group);
        }

        /// <summary>
        /// Returns a fresh random GUID in its default 36-character hyphenated form of 8-4-4-4-12
        /// hex digits, so repeated calls give distinct names with overwhelming likelihood.
        /// </summary>
        public string GetUniqueName()
        {
            Guid guid = Guid.NewGuid();
            return guid.ToString();
        }

        /// <summary>
        /// Returns the live list, not a copy: items added through it skip Create, and items removed
        /// through it are not closed.
        /// </summary>
        public List<MeasurementSpectra> MeasurementsSpectra
        {
            get { return m_lstMeasurementsSpectra; }
        }

        public List<MeasurementAfmImage> MeasurementsAfm
        {
            get { return m_lstMeasurementsAfm; }
        }

        public List<MeasurementSnomSpectra> MeasurementsSnomSpectra
        {
            get { return m_lstMeasurementsSnomSpectra; }
        }

        public List<GroupViewSpectraSettings> SpectraViews
        {
            get { return m_lstViewSpectra; }
        }

        public List<GroupViewAFMSettings> AfmViews
        {
            get { return m_lstViewAfm; }
        }

        protected override void CloseAttributes()
        {
            if (Type != null)
                Type.Close();
        }

        /// <summary>
        /// Unlike CloseAttributes, this does not check Type for null, so Type must be assigned
        /// before flushing.
        /// </summary>
        protected override void FlushAttributes()
        {
            Type.Flush();
        }

        /// <summary>
        /// Close runs only when disposing is true; a call with false does nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Close();
        }

        /// <summary>
        /// Runs the disposing path and tells the garbage collector not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
