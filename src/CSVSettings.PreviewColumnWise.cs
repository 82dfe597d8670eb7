/*
 * Builds the column-wise preview text of the measurement-data part and appends it line by line to
 * one of two text boxes. WriteColumnWiseFormattedValues2Dimensional can write a tag header row
 * first. Then, for each of three fixed indices, it calls the four-argument column once per checked
 * data-value group, and each call writes one row per name in that group. Every row joins optional
 * dimension, name and unit prefixes with a run of sequential numbers, using the shared static
 * delimiter. The segment that belongs to the checkbox held in changeCheckBox is bracketed by
 * setTextColor and resetTextColor, and textBoxAddText picks the target box.
 */
using System;
using System.Windows.Forms;
using Agilent.B1500.Test.Operation.Common;

using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.DataModels;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Agilent.B1500.Test.Methods.TracerTest.ServiceInterface;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GpibInterface.Operation;
using Agilent.B1500.Compression.Zip;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Profile;
using Agilent.B1500.DialogboxInterface.Operation;
using Agilent.B1500.DialogboxInterface.ServiceInterface;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Summary description for CSV settings.
    /// </summary>
    public partial class CSVSettings : Form
    {
        /// <summary>
        /// This handles steps command button section
        /// </summary>
        private void column(string[] listName, string[] listunit, ExtendedCheckBox dataValueCheckBox)
        {
            // count comes from steps1 and sets the number of value cells per row; with steps1
            // equal to 0 each row holds only its prefixes and the line break.
            int count = steps1;

            // One row is written per entry in listName; listunit is read with the same index, so
            // it needs at least as many entries.
            int dimension = listName.Length;

            string strLine = String.Empty;
            // The prefix strings are only assigned when their checkbox is checked, so an unchecked
            // prefix stays empty for every row.
            string steps = String.Empty;
            string dimensionsection = String.Empty;
            string dataunits = String.Empty;
            string dataline = String.Empty;
            string strData = String.Empty;

            for (int i = 0; i < dimension; i++)
            {
                int LastIndex = count - 1;
                dataline = String.Empty;
                strData = String.Empty;
                Double DblVal = 0.0;
                string strTmp;
                strLine = String.Empty;

                // Cells are the numbers 0 to count-1 in invariant culture, so steps1 = 3 with a
                // comma delimiter gives the row body "0,1,2". The last cell gets no trailing
                // delimiter.
                for (int j = 0; j < count; j++)
                {
                    DblVal = j;
                    // A NaN or infinite value becomes an empty cell, which keeps the number of
                    // cells in the row unchanged.
                    if (IsNanOrInfinity(DblVal) == true)
                    {
                        strTmp = String.Empty;
                    }
                    else
                    {
                        strTmp = (DblVal).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (j == LastIndex)
                    {
                        dataline = dataline + strTmp;
                    }
                    else
                    {
                        dataline = dataline + strTmp + delimiter;
                    }
                }


                if (true == measurmentSectionItem4.CheckBox.Checked)
                {
                    // The steps prefix holds steps1 and steps2, each followed by the delimiter,
                    // e.g. "3,2," with a comma.
                    steps = steps1.ToString() + delimiter + steps2.ToString() + delimiter;
                }

                if (true == measurmentSectionItem2.CheckBox.Checked)
                {
                    // Each prefix ends with the delimiter, so the parts can be concatenated
                    // directly in front of the value cells.
                    dimensionsection = GetFormattedData(listName[i].ToString()) + delimiter;
                }

                if (true == measurmentSectionItem3.CheckBox.Checked)
                {
                    dataunits = GetFormattedData(listunit[i].ToString()) + delimiter;
                }

                // The row needs its own "\r\n" because AppendText adds no line break.
                strData = dataline + "\r\n";
                // These branches only choose which segment is colored. The whole row is colored
                // when this group's own checkbox is the changed one and is checked; otherwise only
                // the prefix of the changed measurement-section checkbox is. Every branch appends
                // the same text in the same order, so the output differs only in coloring.
                if (changeCheckBox != null && dataValueCheckBox.CheckBox.Checked == true && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                {
                    strLine = steps + dimensionsection + dataunits + strData;
                    setTextColor();
                    textBoxAddText(strLine);
                    resetTextColor();
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
                {
                    setTextColor();
                    textBoxAddText(steps);
                    resetTextColor();
                    strLine = dimensionsection + dataunits + strData;
                    textBoxAddText(strLine);
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
                {
                    textBoxAddText(steps);
                    setTextColor();
                    textBoxAddText(dimensionsection);
                    resetTextColor();
                    strLine = dataunits + strData;
                    textBoxAddText(strLine);
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
                {
                    textBoxAddText(steps + dimensionsection);
                    setTextColor();
                    textBoxAddText(dataunits);
                    resetTextColor();
                    textBoxAddText(strData);
                }
                else
                {
                    // With no matching checkbox, or with changeCheckBox null, the row is appended
                    // in one uncolored piece.
                    strLine = steps + dimensionsection + dataunits + strData;
                    textBoxAddText(strLine);
                }
            }
        }

        /// <summary>
        /// This handles 2 Dimensional array section
        /// </summary>
        private void WriteColumnWiseFormattedValues2Dimensional()
        {
            string strTagCell = String.Empty;
            // Three fixed indices drive the loop at the end, so each checked group produces three
            // blocks of rows.
            int steps = 3;
            string Data = String.Empty;
            string strLine = String.Empty;
            string Dimensionsection = String.Empty;
            string datanames = String.Empty;
            string dataunits = String.Empty;

            int count = steps1;

            // The header row is written only when measurmentSectionItem1 is checked. It puts a tag
            // name in place of each prefix and of every value cell.
            if (true == measurmentSectionItem1.CheckBox.Checked)
            {
                if (true == measurmentSectionItem4.CheckBox.Checked)
                {
                    // The two dimension tags line up with the two cells of the steps1-and-index
                    // prefix in the data rows.
                    Dimensionsection = GetDimension1TagName() + delimiter + GetDimension2TagName() + delimiter;
                }
                if (true == measurmentSectionItem2.CheckBox.Checked)
                {
                    datanames = GetDataNamesTagName(false) + delimiter;
                }
                if (true == measurmentSectionItem3.CheckBox.Checked)
                {
                    dataunits = GetDataUnitTagName(false) + delimiter;
                }

				string dataValueTagName = GetDataValueTagName(false);
				// One data-value tag is written per value cell. The loop writes count-1 tags, each
				// followed by the delimiter, and the next line adds the last tag with the line
				// break, so count = 3 gives "tag,tag,tag". With count 0 or 1 the loop is skipped,
				// but a single tag is still written.
				for (int i = 0; i < count - 1; i++)
				{
					strTagCell = dataValueTagName + delimiter;
					Data = Data + strTagCell;
				}
				strTagCell = dataValueTagName + "\r\n";

                Data = Data + strTagCell;

                // Highlighting works as in column: the full header is colored when
                // measurmentSectionItem1 itself changed, otherwise only the prefix of the changed
                // measurement-section checkbox.
                if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
                {
                    strLine = Dimensionsection + datanames + dataunits + Data;
                    setTextColor();
                    textBoxAddText(strLine);
                    resetTextColor();
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
                {
                    setTextColor();
                    textBoxAddText(Dimensionsection);
                    resetTextColor();
                    strLine = datanames + dataunits + Data;
                    textBoxAddText(strLine);
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
                {
                    textBoxAddText(Dimensionsection);
                    setTextColor();
                    textBoxAddText(datanames);
                    resetTextColor();
                    strLine = dataunits + Data;
                    textBoxAddText(strLine);
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
                {
                    textBoxAddText(Dimensionsection + datanames);
                    setTextColor();
                    textBoxAddText(dataunits);
                    resetTextColor();
                    textBoxAddText(Data);
                }
                else
                {
                    strLine = Dimensionsection + datanames + dataunits + Data;
                    textBoxAddText(strLine);
                }
            }

            // The index is the outer loop and the groups are checked inside it. The output
            // therefore holds all checked groups for index 0, then all for index 1, then all for
            // index 2.
            for (int i = 0; i < steps; i++)
            {
                if (true == dataValueItem1.CheckBox.Checked)
                {
                    // The group's name and unit arrays give one row per name. Passing the group's
                    // checkbox lets column color the whole row when that group was the one
                    // changed.
                    column(XYGraphName, XYGraphUnit, dataValueItem1, i);
                }
                if (true == dataValueItem2.CheckBox.Checked)
                {
                    column(ListDisplayName, ListDisplayUnit, dataValueItem2, i);
                }
                if (true == dataValueItem3.CheckBox.Checked)
                {
                    column(ParameterDisplayName, ParameterDisplayUnit, dataValueItem3, i);
                }
                if (true == dataValueItem4.CheckBox.Checked)
                {
                    column(UserFunctionName, UserFunctionUnit, dataValueItem4, i);
                }
                if (true == dataValueItem5.CheckBox.Checked)
                {
                    column(AnalysisFunctionName, AnalysisFunctionUnit, dataValueItem5, i);
                }
                if (true == dataValueItem6.CheckBox.Checked)
                {
                    column(AnyUserFunctionName, AnyUserFunctionUnit, dataValueItem6, i);
                }
                if (true == dataValueItem7.CheckBox.Checked)
                {
                    column(AnyAnalysisFunctionName, AnyAnalysisFunctionUnit, dataValueItem7, i);
                }
            }
        }

        /// <summary>
        /// This handles 2 Dimensional array section for multi file support.
        /// </summary>
        /// <param name="steps">2rd dimension index</param>
        private void column(string[] listName, string[] listunit, ExtendedCheckBox dataValueCheckBox, int steps)
        {
            int count = steps1;

            int dimension = listName.Length;

            string strLine = String.Empty;
            string Dimensionsection = String.Empty;
            string datanames = String.Empty;
            string dataunits = String.Empty;
            string dataline = String.Empty;
            string strData = String.Empty;

            for (int i = 0; i < dimension; i++)
            {
                int LastIndex = count - 1;
                dataline = String.Empty;
                strData = String.Empty;
                Double DblVal = 0.0;
                string strTmp;
                strLine = String.Empty;

                for (int j = 0; j < count; j++)
                {
                    // Numbers continue across indices. With steps1 = 4, index 0 rows read 0..3,
                    // index 1 rows read 4..7 and index 2 rows read 8..11.
                    DblVal = j + steps1 * steps;
                    if (IsNanOrInfinity(DblVal) == true)
                    {
                        strTmp = String.Empty;
                    }
                    else
                    {
                        strTmp = (DblVal).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }

                    if (j == LastIndex)
                    {
                        dataline = dataline + strTmp;
                    }
                    else
                    {
                        dataline = dataline + strTmp + delimiter;
                    }
                }


                if (true == measurmentSectionItem4.CheckBox.Checked)
                {
                    // The dimension prefix holds steps1 and the one-based index, e.g. "4,2," for
                    // steps1 = 4 at index 1 with a comma delimiter.
                    Dimensionsection = steps1.ToString() + delimiter + (steps + 1).ToString() + delimiter;
                }

                if (true == measurmentSectionItem2.CheckBox.Checked)
                {
                    datanames = GetFormattedData(listName[i].ToString()) + delimiter;
                }

                if (true == measurmentSectionItem3.CheckBox.Checked)
                {
                    dataunits = GetFormattedData(listunit[i].ToString()) + delimiter;
                }

                strData = dataline + "\r\n";
                // The coloring choice is the same as in the three-argument column, with the
                // dimension prefix in place of the steps prefix.
                if (changeCheckBox != null && dataValueCheckBox.CheckBox.Checked == true && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                {
                    strLine = Dimensionsection + datanames + dataunits + strData;
                    setTextColor();
                    textBoxAddText(strLine);
                    resetTextColor();
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
                {
                    setTextColor();
                    textBoxAddText(Dimensionsection);
                    resetTextColor();
                    strLine = datanames + dataunits + strData;
                    textBoxAddText(strLine);
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
                {
                    textBoxAddText(Dimensionsection);
                    setTextColor();
                    textBoxAddText(datanames);
                    resetTextColor();
                    strLine = dataunits + strData;
                    textBoxAddText(strLine);
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
                {
                    textBoxAddText(Dimensionsection + datanames);
                    setTextColor();
                    textBoxAddText(dataunits);
                    resetTextColor();
                    textBoxAddText(strData);
                }
                else
                {
                    strLine = Dimensionsection + datanames + dataunits + strData;
                    textBoxAddText(strLine);
                }
            }
        }

        /// <summary>
        /// Returns true for NaN and for either infinity; callers then write an empty cell instead
        /// of text such as "NaN".
        /// </summary>
        private bool IsNanOrInfinity(double dbValue)
        {
            bool status = false;
            if (Double.IsInfinity(dbValue) || (Double.IsNaN(dbValue)))
            {
                status = true;
            }
            return status;
        }

        /// <summary>
        /// Formatting output file for notepad.
        /// This method handles the Add text to text box.
        /// </summary>
        private void textBoxAddText(string strData)
        {

            // Output goes to textBoxMain when the identification or setup-data section is set to
            // save as a separate file, otherwise to textBoxAll. Both checkboxes are read again on
            // every call.
            if (identificationSaveAsSeparate.Checked == true || setupDataSaveAsSeparate.Checked == true)
            {
                textBoxMain.AppendText(strData);
            }
            else
            {
                textBoxAll.AppendText(strData);
            }
        }

        private void textBoxSeparateAddText(string strData)
        {
            // Appends to textBoxSeparate whatever those checkboxes say, and adds no line break.
            textBoxSeparate.AppendText(strData);
        }

        /// <summary>
        /// Three option labels; the array is static readonly, so all dialog instances share this
        /// one array.
        /// </summary>
        private static readonly string[] extensionCandidates = new string[] { "Save with measurement data", "Do not save", "Save as separate file" };
        /// <summary>
        /// Static, so every CSVSettings instance shares one delimiter. It starts empty, and cells
        /// are joined with whatever value it holds at the moment a row is built.
        /// </summary>
        private static string delimiter = string.Empty;
    }
}
