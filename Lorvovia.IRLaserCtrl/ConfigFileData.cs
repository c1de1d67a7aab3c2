/*
 * Loads and saves numeric lookup tables as tab-separated text, interpolates values from them, and
 * defines event argument types for the laser controller. ConfigFileTable holds a column-by-row
 * grid of doubles. It writes the grid as UTF-16 text with en-US number formatting and reads it
 * back, taking the column count from the first line. ConfigFile2DTable narrows that grid to two
 * columns, and ConfigFileAxisFocusCorrection adds ordered insertion, removal, lookup and linear
 * interpolation of focus against position. ConfigFileFocusCalibration keeps its own jagged
 * wavenumber/focus table in the same text format, adds rows in wavenumber order on demand and
 * interpolates focus for a wavenumber.
 */
using System;
using System.Text;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Table is addressed as Table[column, row]; a null Table counts as zero columns and zero rows.
    /// </summary>
    public class ConfigFileTable
    {
        public int NumColumns
        {
            get
            {
                return (Table == null) ? 0 : Table.GetLength(0);
            }
        }

        public int NumRows
        {
            get
            {
                return (Table == null) ? 0 : Table.GetLength(1);
            }
        }

        /// <summary>
        /// XmlSerializer cannot handle multidimensional arrays, so the grid is excluded from XML
        /// serialization and is read and written as text by Serialize and InPlaceDeserialize.
        /// </summary>
        [XmlIgnore]
        public double[,] Table { get; set; }
        /// <summary>
        /// A fixed en-US culture keeps '.' as the decimal separator whatever the machine locale, so
        /// written files parse back the same way.
        /// </summary>
        private static CultureInfo m_cultureUSEnglish = CultureInfo.CreateSpecificCulture("en-US");

        /// <summary>
        /// Writes one line per row, with tabs between columns and CRLF at the end, and overwrites
        /// any existing file. Values use G6 (six significant digits), so 3.14159265 is stored as
        /// 3.14159. A null Table gives an empty file.
        /// </summary>
        public void Serialize(string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Unicode))
            {
                for (int y = 0; y < NumRows; y++)
                {
                    for (int x = 0; x < NumColumns - 1; x++)
                    {
                        sw.Write(String.Format(m_cultureUSEnglish.NumberFormat, "{0:G6}\t", Table[x, y]));
                    }
                    // The last column is written separately so each line ends with CRLF rather
                    // than a trailing tab.
                    sw.Write(String.Format(m_cultureUSEnglish.NumberFormat, "{0:G6}\r\n", Table[NumColumns - 1, y]));
                }
            }
        }

        /// <summary>
        /// If the file is absent, Table is left as it was; any read or parse failure sets Table to
        /// null instead of throwing.
        /// </summary>
        public virtual void InPlaceDeserialize(string filename)
        {
            if (File.Exists(filename))
            {
                try
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        char[] delimeters = { '\n', '\t' };
                        // The column count comes from the first line alone, e.g. "1.5\t2\r\n"
                        // gives 2 columns once Trim removes the '\r'.
                        string firstLine = sr.ReadLine();
                        string[] values = firstLine.Trim().Split(delimeters, StringSplitOptions.RemoveEmptyEntries);
                        int numColumns = values.Length;
                        // The first line is joined back on because the reader has already consumed
                        // it. Splitting on both newline and tab flattens the file into one token
                        // list in row order, and RemoveEmptyEntries drops blank lines. Any '\r'
                        // left at a line end is removed by the Trim at parse time.
                        string[] table = (firstLine + '\n' + sr.ReadToEnd()).Trim().Split(delimeters, StringSplitOptions.RemoveEmptyEntries);
                        // Integer division: 7 tokens over 2 columns gives 3 rows, and the leftover
                        // token makes the last read run past the array, which ends in the catch
                        // with Table null.
                        int numRows = table.Length / numColumns;
                        Table = new double[numColumns, numRows];
                        // i moves through the flat token list one row at a time, so i / numColumns
                        // is the row index.
                        for (int i = 0; i < table.Length; i += numColumns)
                        {
                            int iRow = i / numColumns;
                            for (int j = 0; j < numColumns; j++)
                            {
                                Table[j, iRow] = Double.Parse(table[i + j].Trim(), m_cultureUSEnglish);
                            }
                        }
                    }
                }
                catch
                {
                    Table = null;
                }
            }
        }

        /// <summary>
        /// Always returns an object; a missing or unreadable file yields a table with NumRows 0
        /// rather than null.
        /// </summary>
        public static ConfigFileTable Deserialize(string filename)
        {
            ConfigFileTable configTable = new ConfigFileTable();
            configTable.InPlaceDeserialize(filename);
            return configTable;
        }
    }
    #region ConfigFile2DTable
    public class ConfigFile2DTable : ConfigFileTable
    {          
        public int Length
        {
            get
            {
                return NumRows;
            }
            // Any assignment allocates a new zeroed two-column table and drops the old values, so
            // Insert and Remove keep the old array before resizing. Zero or negative sets Table to
            // null.
            set
            {
                if (value <= 0)
                {
                    Table = null;
                }
                else
                {
                    Table = new double[2, value];
                }
            }
        }

        /// <summary>
        /// Hides the base factory so the instance has this type; the inherited InPlaceDeserialize
        /// still accepts files with any column count.
        /// </summary>
        public static new ConfigFile2DTable Deserialize(string filename)
        {
            ConfigFile2DTable configTable = new ConfigFile2DTable();
            configTable.InPlaceDeserialize(filename);
            return configTable;
        }
    }
    #endregion ConfigFile2DTable

    /// <summary>
    /// Rows are position/focus pairs; GetValue and Insert rely on positions being in ascending
    /// order.
    /// </summary>
    public class ConfigFileAxisFocusCorrection : ConfigFile2DTable
    {
        public const int POSITION = 0;
        public const int FOCUS = 1;

        public static new ConfigFileAxisFocusCorrection Deserialize(string filename)
        {
            ConfigFileAxisFocusCorrection configTable = new ConfigFileAxisFocusCorrection();
            configTable.InPlaceDeserialize(filename);
            return configTable;
        }

        /// <summary>
        /// Piecewise-linear interpolation of focus against position, clamped to the first or last
        /// focus outside the table, and 0 when empty. Example: rows (0, 2) and (10, 4) with pos 5
        /// give i = 0, val = 0.5, and 2 + 2 × 0.5 = 3.
        /// </summary>
        public double GetValue(double pos)
        {
            int n = Length;
            if (n <= 0)
            {
                return 0;
            }
            else if (Table[0, 0] >= pos)
            {
                return Table[1, 0];
            }
            else if (Table[0, n - 1] <= pos)
            {
                return Table[1, n - 1];
            }
            else
            {
                int i = 0;
                // Stops at the last row whose position is <= pos; the clamping checks above put
                // pos strictly between the first and last positions, so i + 1 stays in range.
                while (Table[0, i + 1] <= pos && i < n - 1)
                {
                    i++;
                }
                double val = (pos - Table[0, i]) / (Table[0, i + 1] - Table[0, i]);
                return Table[1, i] + (Table[1, i + 1] - Table[1, i]) * val;
            }
        }

        public double PositionValue(int i)
        {
            return Table[POSITION, i];
        }

        public double FocusValue(int i)
        {
            return Table[FOCUS, i];
        }

        /// <summary>
        /// Uses exact floating-point equality and returns the first matching row, or -1.
        /// </summary>
        public int FindPosition(double position)
        {
            int n = Length;
            for (int i = 0; i < n; i++)
            {
                if (position == PositionValue(i))
                {
                    return i;
                }
            }
            return -1;
        }

        public int FindFocus(double value)
        {
            int n = Length;
            for (int i = 0; i < n; i++)
            {
                if (value == FocusValue(i))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Builds a table one row longer by merging the old rows with the new pair. Old rows whose
        /// position is &lt;= the new one come first, so an equal position lands after the existing
        /// ones. After placement, position becomes +infinity so each later slot takes the next old
        /// row. Example: old positions 1 and 3, inserting 2, gives 1, 2, 3.
        /// </summary>
        public void Insert(double position, double value)
        {
            double[,] tabOld = Table;
            // Reads the old row count and reallocates through the Length setter; tabOld still
            // holds the previous values.
            Length++;
            if (Length == 1 || tabOld == null)
            {
                Table[0, 0] = position;
                Table[1, 0] = value;
            }
            else
            {
                int n = Length;
                int iOld = 0;
                for (int i = 0; i < n; i++)
                {
                    // iOld < n - 1 caps reads at the old row count, so when every old position is
                    // <= the new one the pair goes into the last slot.
                    if (iOld < n - 1 && tabOld[0, iOld] <= position)
                    {
                        Table[0, i] = tabOld[0, iOld];
                        Table[1, i] = tabOld[1, iOld];
                        iOld++;
                    }
                    else
                    {
                        Table[0, i] = position;
                        Table[1, i] = value;
                        position = Double.PositiveInfinity;
                    }
                }
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored. The remaining rows shift up in order, and removing the
        /// only row leaves Table null through the Length setter.
        /// </summary>
        public void Remove(int index)
        {
            if (0 <= index && index < Length && Length > 0)
            {
                double[,] tabOld = Table;
                int n = Length;
                Length = n - 1;
                int jNew = 0;
                for (int i = 0; i < n; i++)
                {
                    if (i != index)
                    {
                        Table[0, jNew] = tabOld[0, i];
                        Table[1, jNew] = tabOld[1, i];
                        jNew++;
                    }
                }
            }
        }

        /// <summary>
        /// Removes a row only when the first row matching the position is also the first row
        /// matching the focus value, both compared exactly.
        /// </summary>
        public void Remove(double position, double value)
        {
            int iPosition = FindPosition(position);
            int iFocus = FindFocus(value);
            if ((iPosition == iFocus) && (iPosition >= 0))
            {
                Remove(iPosition);
            }
        }

        /// <summary>
        /// Shifts the focus column to a mean of zero, e.g. 1 and 3 become -1 and 1. With zero rows
        /// avg is 0/0 = NaN, but nothing is written.
        /// </summary>
        public void NormalizeValues()
        {
            double avg = 0;
            int n = Length;
            for (int i = 0; i < n; i++)
            {
                avg += Table[FOCUS, i];
            }
            avg = avg / n;
            for (int i = 0; i < n; i++)
            {
                Table[FOCUS, i] -= avg;
            }
        }
    }

    /// <summary>
    /// Table[column][row] holds one array per column; the columns are kept the same length, and
    /// GetValue expects wavenumbers in ascending order.
    /// </summary>
    public class ConfigFileFocusCalibration
    {
        public enum TableColumn { WAVENUMBER, FOCUSPOSITION, NUM_COLUMNS };
        private const int NumColumns = (int)TableColumn.NUM_COLUMNS;
        /// <summary>
        /// Starts with two empty columns, so GetValue returns 0 and Serialize writes an empty file.
        /// </summary>
        public double[][] Table = new double[NumColumns][] { new double[0], new double[0] };
        public double SnapStepSize = 1.0;
        static CultureInfo m_cultureUSEnglish = CultureInfo.CreateSpecificCulture("en-US");

        public void Serialize(string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Unicode))
            {
                // The row count is taken from the wavenumber column, and each other column is
                // indexed to the same length.
                int numRows = Table[ICol(TableColumn.WAVENUMBER)].Length;

                for (int y = 0; y < numRows; y++)
                {
                    for (int x = 0; x < NumColumns - 1; x++)
                    {
                        sw.Write(String.Format(m_cultureUSEnglish.NumberFormat, "{0:G6}\t", Table[x][y]));
                    }
                    sw.Write(String.Format(m_cultureUSEnglish.NumberFormat, "{0:G6}\r\n", Table[NumColumns - 1][y]));
                }
            }
        }

        /// <summary>
        /// Unlike ConfigFileTable, the column count is fixed at two and no exception is caught, so
        /// parse errors reach the caller. A missing file gives an empty calibration.
        /// </summary>
        public static ConfigFileFocusCalibration Deserialize(string filename)
        {
            ConfigFileFocusCalibration calib = new ConfigFileFocusCalibration();
            if (File.Exists(filename))
            {
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs))
                {
                    // There is no RemoveEmptyEntries here; the '\r' from CRLF stays on tokens and
                    // is removed by Trim before parsing.
                    string[] values = sr.ReadToEnd().Trim().Split('\n', '\t');
                    int numRows = values.Length / NumColumns;
                    for (int j = 0; j < NumColumns; j++)
                    {
                        calib.Table[j] = new double[numRows];
                    }
                    for (int i = 0; i < values.Length; i += NumColumns)
                    {
                        int iRow = i / NumColumns;
                        for (int j = 0; j < NumColumns; j++)
                        {
                            calib.Table[j][iRow] = Double.Parse(values[i + j].Trim(), m_cultureUSEnglish);
                        }
                    }
                }
            }
            else
            {
                calib = new ConfigFileFocusCalibration();
            }
            return calib;
        }

        /// <summary>
        /// Same clamped linear interpolation as ConfigFileAxisFocusCorrection.GetValue, but the
        /// upper end is tested first and the row count comes from the wavenumber column.
        /// </summary>
        public double GetValue(double wavenumber)
        {
            int iFocus = ICol(TableColumn.FOCUSPOSITION);
            if (Table[iFocus] == null || Table[iFocus].Length == 0)
            {
                return 0;
            }
            else
            {
                int iWavenum = ICol(TableColumn.WAVENUMBER);
                int numEntries = Table[iWavenum].Length;
                if (Table[iWavenum][numEntries - 1] <= wavenumber)
                {
                    return Table[iFocus][numEntries - 1];
                }
                else if (Table[iWavenum][0] >= wavenumber)
                {
                    return Table[iFocus][0];
                }
                else
                {
                    int i = 0;
                    while (Table[iWavenum][i + 1] <= wavenumber && i < numEntries - 1)
                    {
                        i++;
                    }
                    double val = (wavenumber - Table[iWavenum][i]) / (Table[iWavenum][i + 1] - Table[iWavenum][i]);
                    return Table[iFocus][i] + (Table[iFocus][i + 1] - Table[iFocus][i]) * val;
                }
            }
        }

        /// <summary>
        /// Rounds to the nearest multiple of SnapStepSize by adding half a step and truncating:
        /// with step 0.5, 1.3 gives 1.55 / 0.5 = 3.1, then 3, then 1.5.
        /// </summary>
        public double SnapToSteps(double val)
        {
            return (int)((val + SnapStepSize * 0.5) / SnapStepSize) * SnapStepSize;
        }
        /// <summary>
        /// Matches within 0.001, so values read back from a G6 file still find their row.
        /// </summary>
        private int WavenumIndex(double wavenumber)
        {
            int iWavenum = ICol(TableColumn.WAVENUMBER);
            for (int i = 0; i < Table[iWavenum].Length; i++)
            {
                if (Math.Abs(Table[iWavenum][i] - wavenumber) < 0.001)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Inserts a row before the first larger wavenumber, or at the end, and rebuilds every
        /// column one longer. The new row's other columns are 0, and its index is returned: adding
        /// 1100 to 1000, 1200 returns 1.
        /// </summary>
        private int AddWavenumIndex(double wavenumber)
        {
            int iCol = ICol(TableColumn.WAVENUMBER);
            int iRow = Table[iCol].Length;
            for (int i = 0; i < Table[iCol].Length; i++)
            {
                if (Table[iCol][i] > wavenumber)
                {
                    iRow = i;
                    break;
                }
            }
            int numRows = Table[iCol].Length + 1;
            double[][] tabNew = new double[NumColumns][];
            for (int i = 0; i < NumColumns; i++)
            {
                tabNew[i] = new double[numRows];
            }
            //Copy pre-existing values in
            for (int i = 0; i < iRow; i++)
            {
                for (int j = 0; j < NumColumns; j++)
                {
                    tabNew[j][i] = Table[j][i];
                }
            }
            //Insert new wavenumber
            tabNew[iCol][iRow] = wavenumber;
            for (int j = iCol + 1; j < NumColumns; j++)
            {
                tabNew[j][iRow] = 0;
            }
            //Copy remaining post-existing values in
            for (int i = iRow + 1; i < numRows; i++)
            {
                for (int j = 0; j < NumColumns; j++)
                {
                    tabNew[j][i] = Table[j][i - 1];
                }
            }
            // Every column array is replaced, so arrays taken earlier from Table or Wavenumbers no
            // longer reflect the table.
            Table = tabNew;
            return iRow;
        }

        /// <summary>
        /// Writes one cell in the row whose wavenumber matches within 0.001, creating that row
        /// first if needed, so updating FOCUSPOSITION for a new wavenumber adds a row and then sets
        /// its focus.
        /// </summary>
        public void UpdateValue(TableColumn col, double wavenumber, double val)
        {
            int iCol = (int)col;
            int iRow = WavenumIndex(wavenumber);
            if (iRow < 0)
            {
                iRow = AddWavenumIndex(wavenumber);
            }
            if (iRow >= 0 && iRow < Table[iCol].Length)
            {
                Table[iCol][iRow] = val;
            }
        }

        public int ICol(TableColumn col)
        {
            return (int)col;
        }

        /// <summary>
        /// Returns the column array itself, so writes through it change the table until the next
        /// added row replaces it.
        /// </summary>
        public double[] Wavenumbers
        {
            get { return Table[ICol(TableColumn.WAVENUMBER)]; }
        }
    }
    #region IR Laser Event Args
    public class IRLaserBeamSafetyEventArgs : EventArgs
    {
        public bool IsSafeOperation { get; set; }
    }

    public class IRLaserErrorEventArgs : EventArgs
    {
        public string ErrorMessage { get; set; }
        public bool IsLaserStopped { get; set; }

        public IRLaserErrorEventArgs() : base()
        {
        }
        public IRLaserErrorEventArgs(string errorMsg) : this()
        {
            this.ErrorMessage = errorMsg;
        }
        public IRLaserErrorEventArgs(string errorMsg, bool isLaserStopped) : this(errorMsg)
        {
            this.IsLaserStopped = isLaserStopped;
        }
    }

    public class IRLaserOperationEventArgs : EventArgs
    {
        /// <summary>
        /// Derived rather than stored: true exactly when no Exception was set.
        /// </summary>
        public bool WasSuccessful
        {
            get { return Exception == null; }
        }
        public Exception Exception { get; set; }

        public IRLaserOperationEventArgs() : base()
        {
        }

        public IRLaserOperationEventArgs(Exception exception) : this()
        {
            this.Exception = exception;
        }
    }

    #endregion IR Laser Event Args
}
