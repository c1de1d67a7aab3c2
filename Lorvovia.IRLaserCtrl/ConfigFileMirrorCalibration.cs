/*
 * Holds a mirror calibration table as one array of doubles per column, where column 0 holds
 * wavenumbers in ascending order and each other column holds a setting for each row. Deserialize
 * builds the table from a tab-separated text file, and Serialize writes it back in the same
 * layout; both use en-US number formatting. Value reads a column at any wavenumber by linear
 * interpolation between rows, and clamps to the first or last row outside the table. UpdateValue
 * finds the row within 0.001 of a wavenumber, or has AddWavenumIndex insert a sorted new row by
 * replacing Table with new arrays.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;

namespace Lorvovia.IRLaserCtrl
{
    public class ConfigFileMirrorCalibration
    {
        /// <summary>
        /// Column indices into Table. NUM_COLUMNS is 11 and marks the count. Every name after it is
        /// an alias with an explicit value, so it shares the index of an earlier column instead of
        /// adding one.
        /// </summary>
        public enum TableColumn
        {
            WAVENUMBER = 0, M12METER, M12TIP, M13METER, M13TIP, M14METER, M14TIP, M20, M30, MREFX, MREFY,
            NUM_COLUMNS,
            M13Tip = M13TIP, M14Tip = M14TIP, M13TipACDCMotorSetting = M13TIP, M14TipACDCMotorSetting = M14TIP,
            M13ElectroOptic = M13METER, M14ElectroOptic = M14METER, M13MeterMotorSetting = M13METER, M14MeterMotorSetting = M14METER,
            M20ACDCMotorSetting = M20, M30ACDCMotorSetting = M30, MREFxMotorSetting = MREFX, MREFyMotorSetting = MREFY,
            t3VnomM13 = M13TIP, t3VnomM14 = M14TIP, t3VOffSetM13 = M13METER, t3VOffSetM14 = M14METER, t3VnomM20 = M20, t3VnomM30 = M30
        };

        /// <summary>
        /// Indexed as [column][row]. Returns 0.0 when either index is outside the arrays, so
        /// Serialize writes zeros for a column shorter than the wavenumber column.
        /// </summary>
        public double GetSafeTableValue(int m, int n)
        {
            if (0 <= m && m < Table.Length && 0 <= n && n < Table[m].Length)
            {
                return Table[m][n];
            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// A fixed culture makes files use '.' as the decimal separator and parse the same way on
        /// any machine locale.
        /// </summary>
        static System.Globalization.CultureInfo m_cultureUSEnglish =
            System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

        /// <summary>
        /// Writes one line per wavenumber row: all 11 columns separated by tabs, then CRLF, encoded
        /// as UTF-16. FileMode.Create replaces an existing file. G6 keeps six significant digits,
        /// so 1234.5678 is written as 1234.57 and does not round-trip exactly.
        /// </summary>
        public void Serialize(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.Unicode))
                {
                    for (int j = 0; j < Table[ICol(TableColumn.WAVENUMBER)].Length; j++) // for each row in the table
                    {
                        for (int i = 0; i < (int)TableColumn.NUM_COLUMNS - 1; i++) // for each column
                        {
                            writer.Write(string.Format(m_cultureUSEnglish.NumberFormat, "{0:G6}\t", GetSafeTableValue(i, j)));
                        }
                        writer.Write(string.Format(m_cultureUSEnglish.NumberFormat, "{0:G6}\r\n", GetSafeTableValue((int)TableColumn.NUM_COLUMNS - 1 /* last column*/, j)));
                    }
                }// writer
            } // stream
        }

        /// <summary>
        /// Each non-empty line of the file becomes one row in every column. If the file is missing,
        /// every column is an empty array instead. A malformed number makes Double.Parse throw.
        /// </summary>
        public static ConfigFileMirrorCalibration Deserialize(string filename)
        {
            ConfigFileMirrorCalibration machine = new ConfigFileMirrorCalibration();
            if (File.Exists(filename))
            {
                using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    // The default StreamReader detects the byte order mark that Serialize writes,
                    // so the UTF-16 text reads back correctly.
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // Splitting on '\n' alone leaves '\r' at the end of each row; the per-row
                        // Trim removes it.
                        string[] rows = reader.ReadToEnd().Trim().Split(
                            new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

                        // initialize columns
                        for (int i = 0; i < (int)TableColumn.NUM_COLUMNS; i++)
                        {
                            machine.Table[i] = new double[rows.Length];
                        }

                        // fill in the values
                        for (int j = 0; j < rows.Length; j++) // for each row
                        {
                            string[] entries = rows[j].Trim().Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < (int)TableColumn.NUM_COLUMNS; i++) // for each column
                            {
                                // A short row gets 0.0 for its missing columns, and entries past
                                // the 11th are ignored.
                                machine.Table[i][j] =
                                    i < entries.Length ? Double.Parse(entries[i].Trim(), m_cultureUSEnglish) : 0.0;
                            }
                        }
                    }// reader
                }//stream
            }
            else
            {
                // Empty arrays rather than null, so Value returns 0.0 for any column of a table
                // with no file.
                machine = new ConfigFileMirrorCalibration();
                for (int i = 0; i < (int)TableColumn.NUM_COLUMNS; i++)
                {
                    machine.Table[i] = new double[0];
                }
            }

            return machine;
        }

        /// <summary>
        /// Assumes the wavenumber column ascends. Example: wavenumbers {1000, 1100, 1200} with
        /// values {0, 10, 20} at 1050 stop the search at i = 0, give u = 0.5 and return 5. Any
        /// failure is rethrown with the wavenumber, the column and the table sizes in the message.
        /// </summary>
        public double Value(TableColumn col, double wavenumber)
        {
            try
            {
                int icol = (int)col;
                if (Table[icol] == null || Table[icol].Length == 0) return 0.0;

                int iWavenum = ICol(TableColumn.WAVENUMBER);
                int n = Table[iWavenum].Length;

                // These two clamps leave the wavenumber strictly inside the table, so the search
                // loop stops at some i with i + 1 < n. With one row, one of the two clamps always
                // returns.
                if (Table[iWavenum][n - 1] <= wavenumber)
                {
                    return Table[icol][n - 1];
                }

                if (Table[iWavenum][0] >= wavenumber)
                {
                    return Table[icol][0];
                }

                int i = 0;
                for (; Table[iWavenum][i + 1] <= wavenumber && i < n - 1; i++) ;

                double u = (wavenumber - Table[iWavenum][i]) / (Table[iWavenum][i + 1] - Table[iWavenum][i]);
                return Table[icol][i] + (Table[icol][i + 1] - Table[icol][i]) * u;
            }
            catch (Exception ex)
            {
                string message = "Error reading mirror calibration table value.";
                // The detail lines have their own try, so a second failure while building them
                // still throws the base message.
                try
                {
                    message += string.Format("\n\nwn = {0}, column = {1}", wavenumber, col);
                    message += string.Format("\nTable[{0}, {1}]", Table.Length, Table[0].Length);
                    message += string.Format("\nTable[{0}].Length = {1}", (int)col, Table[(int)col].Length);
                }
                catch
                {
                }
                throw new Exception(message, ex);
            }
        }

        /// <summary>
        /// Returns the first row whose wavenumber lies within 0.001 of the argument, or -1 if there
        /// is none.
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
        /// Inserts the row before the first larger wavenumber, which keeps the column ascending.
        /// Example: {1000, 1200} with 1100 gives idx 1 and length 3. Every column is rebuilt, so
        /// all columns must already have the wavenumber column's length. Arrays taken earlier from
        /// Table or Wavenumbers stop belonging to the table.
        /// </summary>
        private int AddWavenumIndex(double wavenumber)
        {
            int iWavenum = ICol(TableColumn.WAVENUMBER);
            int idx = Table[iWavenum].Length;
            for (int i = 0; i < Table[iWavenum].Length; i++)
            {
                if (Table[iWavenum][i] > wavenumber)
                {
                    idx = i;
                    break;
                }
            }

            int length = Table[iWavenum].Length + 1;
            double[][] table = new double[(int)ConfigFileMirrorCalibration.TableColumn.NUM_COLUMNS][];
            for (int icol = 0; icol < (int)ConfigFileMirrorCalibration.TableColumn.NUM_COLUMNS; icol++)
            {
                table[icol] = new double[length];
            }

            for (int i = 0; i < idx; i++)
            {
                for (int icol = 0; icol < (int)ConfigFileMirrorCalibration.TableColumn.NUM_COLUMNS; icol++)
                {
                    table[icol][i] = Table[icol][i];
                }
            }

            table[iWavenum][idx] = wavenumber;
            for (int icol = 1; icol < (int)ConfigFileMirrorCalibration.TableColumn.NUM_COLUMNS; icol++)
            {
                table[icol][idx] = 0.0;
            }

            for (int i = idx + 1; i < length; i++)
            {
                for (int icol = 0; icol < (int)ConfigFileMirrorCalibration.TableColumn.NUM_COLUMNS; icol++)
                {
                    table[icol][i] = Table[icol][i - 1];
                }
            }

            Table = table;
            return idx;
        }

        /// <summary>
        /// If no row lies within 0.001 of the wavenumber, a row is inserted first; its other
        /// columns stay 0.0 until they are updated too.
        /// </summary>
        public void UpdateValue(TableColumn col, double wavenumber, double val)
        {
            int icol = (int)col;
            int idx = WavenumIndex(wavenumber);
            if (idx < 0) idx = AddWavenumIndex(wavenumber);

            if (idx >= 0 && idx < Table[icol].Length)
            {
                Table[icol][idx] = val;
            }
        }

        public int ICol(TableColumn col)
        {
            return (int)col;
        }

        /// <summary>
        /// Returns the current array itself, which AddWavenumIndex replaces when it inserts a row.
        /// </summary>
        public double[] Wavenumbers
        {
            get
            {
                return this.Table[ICol(TableColumn.WAVENUMBER)];
            }
        }

        const int NumColumns = (int)(TableColumn.NUM_COLUMNS); // to save the ICol funcs from appearing everywhere
        /// <summary>
        /// Columns are null in a new instance until Deserialize or AddWavenumIndex fills them.
        /// </summary>
        public double[][] Table = new double[NumColumns][];
    }

}
