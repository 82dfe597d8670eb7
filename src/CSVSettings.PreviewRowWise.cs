/*
 * Builds a row-wise preview of the CSV output in a text box and highlights the part that the most
 * recently changed checkbox affects. WriteRowWiseFormattedValues can be called several times, and
 * each call appends dimension step counts, data names and units to three segment fields per header
 * row: a leading segment, an Add segment that belongs to the changed data value checkbox, and a
 * Last segment after it. Write reads those fields and emits the dimension, name and unit rows,
 * with an optional tag name in front of each, then one data value row per step. Because Write only
 * reads what WriteRowWiseFormattedValues filled, the segments must be built before Write runs.
 * Colouring works by calling setTextColor before textBoxAddText and resetTextColor after it, so
 * the order of these calls decides which text is coloured.
 */
namespace Agilent.B1500.Test.Operation
{
    using Agilent.B1500.Test.Bench.ServiceInterface;
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using Agilent.B1500.Test.Operation.Common;

    public partial class CSVSettings : Form
    {
        /// <summary>
        /// True when changeCheckBox is the checkbox of any of the seven data value items. It calls
        /// Equals on changeCheckBox, so every caller in this class checks changeCheckBox for null
        /// before calling it.
        /// </summary>
        private bool checkDataVlueItem()
        {
            return (((((((this.changeCheckBox.Equals(this.dataValueItem1.CheckBox) || this.changeCheckBox.Equals(this.dataValueItem2.CheckBox)) || this.changeCheckBox.Equals(this.dataValueItem3.CheckBox)) || this.changeCheckBox.Equals(this.dataValueItem4.CheckBox)) || this.changeCheckBox.Equals(this.dataValueItem5.CheckBox)) || this.changeCheckBox.Equals(this.dataValueItem6.CheckBox)) || this.changeCheckBox.Equals(this.dataValueItem7.CheckBox)));
        }

        /// <summary>
        /// Appends the whole preview to the text box, first the header rows built from the segment
        /// fields and then the data value rows. The outer split is on measurmentSectionItem1: when
        /// it is checked, each row starts with its tag name and the delimiter. When it is not
        /// checked, rows hold only the joined segments. Within each section, changeCheckBox decides
        /// which part is coloured.
        /// </summary>
        private void Write()
        {
            if (this.measurmentSectionItem1.CheckBox.Checked)
            {
                // The dimension section writes two rows, one from the Dimension1 segments and one
                // from Dimension2. Each row is its leading, Add and Last segments joined in that
                // order.
                if (this.measurmentSectionItem4.CheckBox.Checked)
                {
                    if (this.changeCheckBox != null)
                    {
                        // measurmentSectionItem1 itself changed, so only the tag name and
                        // delimiter are coloured and the segment text follows in the normal
                        // colour.
                        if (this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                        {
                            this.setTextColor();
                            this.strRowData = this.GetDimension1TagName() + delimiter;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                            this.strRowData = (this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                            this.textBoxAddText(this.strRowData);
                            this.setTextColor();
                            this.strRowData = this.GetDimension2TagName() + delimiter;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                            this.strRowData = (this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                            this.textBoxAddText(this.strRowData);
                        }
                        else if (this.changeCheckBox.Equals(this.measurmentSectionItem4.CheckBox))
                        {
                            // The dimension section's own box changed, so both rows are coloured,
                            // tag included. The colour is reset once, after the whole block.
                            this.setTextColor();
                            this.strRowData = ((this.GetDimension1TagName() + delimiter) + this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                            this.textBoxAddText(this.strRowData);
                            this.setTextColor();
                            this.strRowData = ((this.GetDimension2TagName() + delimiter) + this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                            this.textBoxAddText(this.strRowData);
                        }
                        else if (this.checkDataVlueItem())
                        {
                            // A data value box changed. The tag and leading segment stay plain and
                            // only the Add segment is coloured, which is the text
                            // WriteRowWiseFormattedValues collected for that box.
                            this.strRowData = this.GetDimension1TagName() + delimiter + this.strDimension1;
                            this.textBoxAddText(this.strRowData);
                            this.setTextColor();
                            this.textBoxAddText(this.strAddDimension1);
                            this.resetTextColor();
                            this.strRowData = this.strLastDimension1;
                            this.textBoxAddText(this.strRowData);
                            this.strRowData = this.GetDimension2TagName() + delimiter + this.strDimension2;
                            this.textBoxAddText(this.strRowData);
                            this.setTextColor();
                            this.textBoxAddText(this.strAddDimension2);
                            this.resetTextColor();
                            this.strRowData = this.strLastDimension2;
                            this.textBoxAddText(this.strRowData);
                        }
                        else
                        {
                            // Some other box changed, so both rows are written in the normal
                            // colour.
                            this.strRowData = ((this.GetDimension1TagName() + delimiter) + this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                            this.textBoxAddText(this.strRowData);
                            this.strRowData = ((this.GetDimension2TagName() + delimiter) + this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                            this.textBoxAddText(this.strRowData);
                        }
                    }
                    else
                    {
                        // With no changed box known, nothing is coloured.
                        this.strRowData = ((this.GetDimension1TagName() + delimiter) + this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                        this.textBoxAddText(this.strRowData);
                        this.strRowData = ((this.GetDimension2TagName() + delimiter) + this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                        this.textBoxAddText(this.strRowData);
                    }
                    // Restores the normal colour after any branch above, including the one that
                    // coloured whole rows without resetting in between.
                    this.resetTextColor();
                }
                // The data names row follows the same four cases as the dimension rows: tag only
                // coloured, whole row coloured, Add segment only coloured, or plain.
                if (this.measurmentSectionItem2.CheckBox.Checked)
                {
                    if (this.changeCheckBox != null)
                    {
                        if (this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                        {
                            this.setTextColor();
                            this.strRowData = this.GetDataNamesTagName(false) + delimiter;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                            this.strRowData = (this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                        }
                        else if (this.changeCheckBox.Equals(this.measurmentSectionItem2.CheckBox))
                        {
                            this.setTextColor();
                            this.strRowData = ((this.GetDataNamesTagName(false) + delimiter) + this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                        }
                        else if (this.checkDataVlueItem())
                        {
                            this.strRowData = this.GetDataNamesTagName(false) + delimiter + this.strDataNames;
                            this.textBoxAddText(this.strRowData);
                            this.setTextColor();
                            this.textBoxAddText(this.strAddDataNames);
                            this.resetTextColor();
                            this.strRowData = this.strLastDataNames;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                        }
                        else
                        {
                            this.strRowData = ((this.GetDataNamesTagName(false) + delimiter) + this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                            this.textBoxAddText(this.strRowData);
                        }
                    }
                    else
                    {
                        this.strRowData = ((this.GetDataNamesTagName(false) + delimiter) + this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                        this.textBoxAddText(this.strRowData);
                    }
                }
                // The units row uses the same cases again, with the DataUnits segments and their
                // tag name.
                if (this.measurmentSectionItem3.CheckBox.Checked)
                {
                    if (this.changeCheckBox != null)
                    {
                        if (this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                        {
                            this.setTextColor();
                            this.strRowData = this.GetDataUnitTagName(false) + delimiter;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                            this.strRowData = (this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                        }
                        else if (this.changeCheckBox.Equals(this.measurmentSectionItem3.CheckBox))
                        {
                            this.setTextColor();
                            this.strRowData = ((this.GetDataUnitTagName(false) + delimiter) + this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                        }
                        else if (this.checkDataVlueItem())
                        {
                            this.strRowData = this.GetDataUnitTagName(false) + delimiter + this.strDataUnits;
                            this.textBoxAddText(this.strRowData);
                            this.setTextColor();
                            this.textBoxAddText(this.strAddDataUnits);
                            this.resetTextColor();
                            this.strRowData = this.strLastDataUnits;
                            this.textBoxAddText(this.strRowData);
                            this.resetTextColor();
                        }
                        else
                        {
                            this.strRowData = ((this.GetDataUnitTagName(false) + delimiter) + this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                            this.textBoxAddText(this.strRowData);
                        }
                    }
                    else
                    {
                        this.strRowData = ((this.GetDataUnitTagName(false) + delimiter) + this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                        this.textBoxAddText(this.strRowData);
                    }
                }
            }
            else
            {
                // Without tags, rows are just the joined segments. The highlighting cases stay the
                // same, except that a change of measurmentSectionItem1 now colours whole rows.
                if (this.measurmentSectionItem4.CheckBox.Checked)
                {
                    // A change of either the dimension box or measurmentSectionItem1 colours both
                    // complete dimension rows.
                    if ((this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.measurmentSectionItem4.CheckBox) || this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox)))
                    {
                        this.strRowData = (this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                        this.setTextColor();
                        this.textBoxAddText(this.strRowData);
                        this.strRowData = (this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                        this.setTextColor();
                        this.textBoxAddText(this.strRowData);
                    }
                    else if (this.changeCheckBox != null && this.checkDataVlueItem())
                    {
                        // The three segments are written one at a time, so only the Add segment of
                        // each row is coloured.
                        this.textBoxAddText(this.strDimension1);
                        this.setTextColor();
                        this.textBoxAddText(this.strAddDimension1);
                        this.resetTextColor();
                        this.textBoxAddText(this.strLastDimension1);
                        this.resetTextColor();
                        this.textBoxAddText(this.strDimension2);
                        this.setTextColor();
                        this.textBoxAddText(this.strAddDimension2);
                        this.resetTextColor();
                        this.textBoxAddText(this.strLastDimension2);
                    }
                    else
                    {
                        this.strRowData = (this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                        this.textBoxAddText(this.strRowData);
                        this.strRowData = (this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                        this.textBoxAddText(this.strRowData);
                    }
                    this.resetTextColor();
                }
                if (this.measurmentSectionItem2.CheckBox.Checked)
                {
                    if ((this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.measurmentSectionItem2.CheckBox) || this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox)))
                    {
                        this.setTextColor();
                        // Unlike the other branches, this one stores the joined row back into
                        // strDataNames rather than into strRowData. After this call strDataNames
                        // holds the whole row, not just its leading segment.
                        this.strDataNames = (this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                        this.textBoxAddText(this.strDataNames);
                        this.resetTextColor();
                    }
                    else if (this.changeCheckBox != null && this.checkDataVlueItem())
                    {
                        // Only strAddDataNames is written between setTextColor and resetTextColor.
                        this.strRowData = this.strDataNames;
                        this.textBoxAddText(this.strRowData);
                        this.setTextColor();
                        this.textBoxAddText(this.strAddDataNames);
                        this.resetTextColor();
                        this.strRowData = this.strLastDataNames;
                        this.textBoxAddText(this.strRowData);
                        this.resetTextColor();
                    }
                    else
                    {
                        this.resetTextColor();
                        this.strRowData = (this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                        this.textBoxAddText(this.strRowData);
                    }
                }
                if (this.measurmentSectionItem3.CheckBox.Checked)
                {
                    if ((this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.measurmentSectionItem3.CheckBox) || this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox)))
                    {
                        this.setTextColor();
                        // As with the names row, the joined units row is kept in strDataUnits
                        // itself.
                        this.strDataUnits = (this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                        this.textBoxAddText(this.strDataUnits);
                        this.resetTextColor();
                    }
                    else if (this.changeCheckBox != null && this.checkDataVlueItem())
                    {
                        this.strRowData = this.strDataUnits;
                        this.textBoxAddText(this.strRowData);
                        this.setTextColor();
                        this.textBoxAddText(this.strAddDataUnits);
                        this.resetTextColor();
                        this.strRowData = this.strLastDataUnits;
                        this.textBoxAddText(this.strRowData);
                        this.resetTextColor();
                    }
                    else
                    {
                        this.resetTextColor();
                        this.strRowData = (this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                        this.textBoxAddText(this.strRowData);
                    }
                }
            }
            // Data value rows are written only when vecterCheckCount() is non-zero. That count
            // gives the number of columns in each row, and steps1 gives the number of rows.
            if (this.vecterCheckCount() != 0)
            {
                // The loop below runs over indices 0 through steps1 - 1, so it writes steps1 rows.
                // A steps1 of 0 or less writes none.
                int lastStep = this.steps1 - 1;
                int lastColumn = this.vecterCheckCount() - 1;
                for (int i = 0; i <= lastStep; i++)
                {
                    // Every row starts with empty text in all three parts, so one row's split
                    // never carries over into the next.
                    string leadingValues = string.Empty;
                    string trailingValues = string.Empty;
                    string changedValues = string.Empty;
                    double value;
                    string valueText = string.Empty;
                    // vecterCheckCount() is read again on each pass, so the column count is taken
                    // from its current result.
                    for (int j = 0; j < this.vecterCheckCount(); j++)
                    {
                        // The text of each cell is its column index j.
                        value = j;

                        // When IsNanOrInfinity reports true, the cell text is left empty and only
                        // its delimiter or line end is written.
                        if (IsNanOrInfinity(value))
                        {
                            valueText = string.Empty;
                        }
                        else
                        {
                            // The invariant culture keeps the number text the same whatever
                            // culture the machine is set to.
                            valueText = value.ToString(CultureInfo.InvariantCulture);
                        }

                        // The last column ends the row with CRLF, and every other column is
                        // followed by the delimiter.
                        if (j == lastColumn)
                        {
                            // totalCount() - 1 is the column index that decides the split. Smaller
                            // indices go to leadingValues, that index goes to changedValues, and
                            // larger ones go to trailingValues.
                            if (j == (this.totalCount() - 1))
                            {
                                // When dataValueItem1 is the changed box, columns 0 and 1 are both
                                // coloured. A last column at index 1 therefore closes
                                // changedValues.
                                if (this.dataValueItem1.CheckBox.Checked && (this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.dataValueItem1.CheckBox) && (j == 1)))
                                {
                                    changedValues = (changedValues + valueText) + "\r\n";
                                }
                                else if ((this.changeCheckBox != null) && (this.changeCheckBox.Checked && (changedValues == string.Empty)))
                                {
                                    // If the changed box is checked and changedValues is still
                                    // empty, this last column by itself forms the coloured text.
                                    changedValues = (changedValues + valueText) + "\r\n";
                                }
                                else if ((changedValues != string.Empty) || (changedValues == string.Empty))
                                {
                                    // In the remaining cases the row end goes to trailingValues.
                                    trailingValues = (trailingValues + valueText) + "\r\n";
                                }
                                else
                                {
                                    changedValues = (changedValues + valueText) + "\r\n";
                                }
                            }
                            else
                            {
                                // A last column past the split index is always part of the
                                // trailing text.
                                trailingValues = (trailingValues + valueText) + "\r\n";
                            }
                        }
                        else
                        {
                            // When dataValueItem1 is the changed box, columns 0 and 1 both go to
                            // changedValues. The continue skips the index split below for those
                            // two columns.
                            if (this.dataValueItem1.CheckBox.Checked && (this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.dataValueItem1.CheckBox) && ((j == 0) || (j == 1))))
                            {
                                changedValues = (changedValues + valueText) + delimiter;
                                continue;
                            }
                            // Example: with 4 columns and a totalCount() of 2, column 0 goes to
                            // leading, column 1 to changed and column 2 to trailing. Column 3 is
                            // the last column, so it goes to trailing with CRLF. The row reads
                            // 0,1,2,3, and when a data value box changed only 1 and its delimiter
                            // are coloured.
                            if (j == (this.totalCount() - 1))
                            {
                                changedValues = (changedValues + valueText) + delimiter;
                            }
                            else if (j > (this.totalCount() - 1))
                            {
                                trailingValues = (trailingValues + valueText) + delimiter;
                            }
                            else
                            {
                                leadingValues = (leadingValues + valueText) + delimiter;
                            }
                        }
                    }
                    // Each value row is written with the same tag and highlighting cases as the
                    // header rows, using the tag name from GetDataValueTagName.
                    if (this.measurmentSectionItem1.CheckBox.Checked)
                    {
                        if (this.changeCheckBox != null)
                        {
                            // measurmentSectionItem1 changed, so only the tag prefix of the value
                            // row is coloured.
                            if (this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                            {
                                this.setTextColor();
                                this.strRowData = this.GetDataValueTagName(false) + delimiter;
                                this.textBoxAddText(this.strRowData);
                                this.resetTextColor();
                                this.strRowData = (leadingValues + changedValues) + trailingValues;
                                this.textBoxAddText(this.strRowData);
                            }
                            else if (this.checkDataVlueItem())
                            {
                                // A data value box changed, so only changedValues is coloured,
                                // between the plain tag with leading text and the plain trailing
                                // text.
                                this.strRowData = this.GetDataValueTagName(false) + delimiter + leadingValues;
                                this.textBoxAddText(this.strRowData);
                                this.setTextColor();
                                this.textBoxAddText(changedValues);
                                this.resetTextColor();
                                this.strRowData = trailingValues;
                                this.textBoxAddText(this.strRowData);
                            }
                            else
                            {
                                // Any other changed box leaves the value row plain.
                                this.strRowData = ((this.GetDataValueTagName(false) + delimiter) + leadingValues + changedValues) + trailingValues;
                                this.textBoxAddText(this.strRowData);
                            }
                        }
                        else
                        {
                            this.strRowData = ((this.GetDataValueTagName(false) + delimiter) + leadingValues + changedValues) + trailingValues;
                            this.textBoxAddText(this.strRowData);
                        }
                    }
                    else if (((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox)))
                    {
                        // Without tags, a change of measurmentSectionItem1 colours the entire
                        // value row.
                        this.setTextColor();
                        this.strRowData = (leadingValues + changedValues) + trailingValues;
                        this.textBoxAddText(this.strRowData);
                    }
                    else if (this.changeCheckBox != null && this.checkDataVlueItem())
                    {
                        // The row is written in three calls so that only changedValues is
                        // coloured.
                        this.strRowData = leadingValues;
                        this.textBoxAddText(this.strRowData);
                        this.setTextColor();
                        this.textBoxAddText(changedValues);
                        this.resetTextColor();
                        this.strRowData = trailingValues;
                        this.textBoxAddText(this.strRowData);
                    }
                    else
                    {
                        // No relevant change, so the value row is written in one piece.
                        this.strRowData = (leadingValues + changedValues) + trailingValues;
                        this.textBoxAddText(this.strRowData);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one group of names, units and dimension step counts to the segment fields that
        /// Write later joins into rows. dataValueCheckBox is the checkbox of this group. If it is
        /// the changed box, the text goes to the Add segment, which Write colours. Once an Add
        /// segment holds text, later text goes to the Last segment; before that it goes to the
        /// leading segment. Example: for groups A, B and C with one name each, and B changed, A
        /// goes to strDataNames, B to strAddDataNames, and C, the final group, to strLastDataNames
        /// with CRLF.
        /// </summary>
        private void WriteRowWiseFormattedValues(string[] listName, string[] listUnit, int lastDataValue, ExtendedCheckBox dataValueCheckBox)
        {

            // Nothing is appended unless both lists have entries. listUnit is read at the same
            // indices as listName, so it needs at least as many entries as listName.
            if (listName.Length > 0 && listUnit.Length > 0)
            {
                int lastIndex = listName.Length - 1;
                this.vecterCheckCount();

                // Each name adds one column to every enabled header row. The dimension rows
                // therefore receive steps1 and steps2 once per name.
                for (int i = 0; i <= lastIndex; i++)
                {
                    // Only sections whose checkbox is checked collect text. Write reads the same
                    // checkboxes, so an unchecked section is neither built nor shown.
                    if (this.measurmentSectionItem4.CheckBox.Checked)
                    {
                        // The row ends with CRLF only at the final name of the call in which
                        // vecterCheckCount() equals lastDataValue. Every other entry ends with the
                        // delimiter.
                        if ((i == (lastIndex)) && ((this.vecterCheckCount() == lastDataValue)))
                        {
                            // i == 1 together with i == lastIndex means listName has exactly two
                            // entries. In that case, with dataValueItem1 changed, the row end
                            // stays in the Add segments.
                            if ((this.dataValueItem1.CheckBox.Checked && this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.dataValueItem1.CheckBox) && (i == 1)))
                            {
                                this.strAddDimension1 = (this.strAddDimension1 + this.steps1.ToString()) + "\r\n";
                                this.strAddDimension2 = (this.strAddDimension2 + this.steps2.ToString()) + "\r\n";
                            }
                            else if ((((this.changeCheckBox != null) && dataValueCheckBox.CheckBox.Checked) && (this.changeCheckBox.Equals(dataValueCheckBox.CheckBox))) && ((this.strAddDimension1 == string.Empty) || (this.strAddDimension2 == string.Empty)))
                            {
                                // The final entry of the changed group goes to Add only while at
                                // least one Add dimension segment is still empty.
                                this.strAddDimension1 = (this.strAddDimension1 + this.steps1.ToString()) + "\r\n";
                                this.strAddDimension2 = (this.strAddDimension2 + this.steps2.ToString()) + "\r\n";
                            }
                            else if ((this.strAddDimension1 != string.Empty) || (this.strAddDimension2 != string.Empty))
                            {
                                // When Add text already exists, the row end goes to the Last
                                // segments, after the coloured run.
                                this.strLastDimension1 = (this.strLastDimension1 + this.steps1.ToString()) + "\r\n";
                                this.strLastDimension2 = (this.strLastDimension2 + this.steps2.ToString()) + "\r\n";
                            }
                            else if ((this.strAddDimension1 == string.Empty) || (this.strAddDimension2 == string.Empty))
                            {
                                // With both Add segments empty, the row end also goes to Last.
                                this.strLastDimension1 = (this.strLastDimension1 + this.steps1.ToString()) + "\r\n";
                                this.strLastDimension2 = (this.strLastDimension2 + this.steps2.ToString()) + "\r\n";
                            }
                            else
                            {
                                this.strAddDimension1 = (this.strAddDimension1 + this.steps1.ToString()) + "\r\n";
                                this.strAddDimension2 = (this.strAddDimension2 + this.steps2.ToString()) + "\r\n";
                            }
                        }
                        else if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                        {
                            // Non-final entries of the changed group always go to Add, so all of
                            // that group's columns form one coloured run.
                            this.strAddDimension1 = (this.strAddDimension1 + this.steps1.ToString()) + delimiter;
                            this.strAddDimension2 = (this.strAddDimension2 + this.steps2.ToString()) + delimiter;
                        }
                        else if ((this.strAddDimension1 != string.Empty) || (this.strAddDimension2 != string.Empty))
                        {
                            // Once the coloured run has started, entries from later groups go to
                            // the Last segments.
                            this.strLastDimension1 = (this.strLastDimension1 + this.steps1.ToString()) + delimiter;
                            this.strLastDimension2 = (this.strLastDimension2 + this.steps2.ToString()) + delimiter;
                        }
                        else
                        {
                            // Until any Add text exists, entries go to the leading dimension
                            // segments.
                            this.strDimension1 = (this.strDimension1 + this.steps1.ToString()) + delimiter;
                            this.strDimension2 = (this.strDimension2 + this.steps2.ToString()) + delimiter;
                        }
                    }
                    // The names row uses the same placement rules as the dimension rows, except
                    // that it checks only strAddDataNames. The text comes from GetFormattedData
                    // applied to the name at index i.
                    if (this.measurmentSectionItem2.CheckBox.Checked)
                    {
                        // The row ends with CRLF only at the final name of the final group.
                        if ((i == lastIndex) && ((this.vecterCheckCount() == lastDataValue)))
                        {
                            if ((this.dataValueItem1.CheckBox.Checked && (this.changeCheckBox != null)) && (this.changeCheckBox.Equals(this.dataValueItem1.CheckBox) && (i == 1)))
                            {
                                // This is the two-name case with dataValueItem1 changed: the row
                                // end stays in the coloured segment.
                                this.strAddDataNames = (this.strAddDataNames + this.GetFormattedData(listName[i].ToString())) + "\r\n";
                            }
                            else if ((((this.changeCheckBox != null) && dataValueCheckBox.CheckBox.Checked) && (this.changeCheckBox.Equals(dataValueCheckBox.CheckBox))) && (this.strAddDataNames == string.Empty))
                            {
                                // The changed group's final name stays in Add only while
                                // strAddDataNames is still empty.
                                this.strAddDataNames = (this.strAddDataNames + this.GetFormattedData(listName[i].ToString())) + "\r\n";
                            }
                            else if ((this.strAddDataNames == string.Empty) || (this.strAddDataNames != string.Empty))
                            {
                                // Every other final name goes to strLastDataNames, whether
                                // strAddDataNames is empty or not.
                                this.strLastDataNames = (this.strLastDataNames + this.GetFormattedData(listName[i].ToString())) + "\r\n";
                            }
                            else
                            {
                                this.strAddDataNames = (this.strAddDataNames + this.GetFormattedData(listName[i].ToString())) + "\r\n";
                            }
                        }
                        else if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                        {
                            // Names of the changed group go to the Add segment that Write colours.
                            this.strAddDataNames = (this.strAddDataNames + this.GetFormattedData(listName[i].ToString())) + delimiter;
                        }
                        else if (this.strAddDataNames != string.Empty)
                        {
                            // A name that comes after the coloured run goes to the Last segment.
                            this.strLastDataNames = (this.strLastDataNames + this.GetFormattedData(listName[i].ToString())) + delimiter;
                        }
                        else
                        {
                            // A name that comes before any coloured text goes to the leading
                            // segment.
                            this.strDataNames = (this.strDataNames + this.GetFormattedData(listName[i].ToString())) + delimiter;
                        }
                    }
                    // The units row follows exactly the same placement as the names row, using
                    // listUnit at the same index.
                    if (this.measurmentSectionItem3.CheckBox.Checked)
                    {
                        // The row end again depends on both the last index and vecterCheckCount()
                        // matching lastDataValue.
                        if ((i == (lastIndex)) && ((this.vecterCheckCount() == lastDataValue)))
                        {
                            if ((this.dataValueItem1.CheckBox.Checked && (this.changeCheckBox != null)) && (this.changeCheckBox.Equals(this.dataValueItem1.CheckBox) && (i == 1)))
                            {
                                this.strAddDataUnits = (this.strAddDataUnits + this.GetFormattedData(listUnit[i].ToString())) + "\r\n";
                            }
                            else if ((((this.changeCheckBox != null) && dataValueCheckBox.CheckBox.Checked) && (this.changeCheckBox.Equals(dataValueCheckBox.CheckBox))) && (this.strAddDataUnits == string.Empty))
                            {
                                this.strAddDataUnits = (this.strAddDataUnits + this.GetFormattedData(listUnit[i].ToString())) + "\r\n";
                            }
                            else if ((this.strAddDataUnits == string.Empty) || (this.strAddDataUnits != string.Empty))
                            {
                                this.strLastDataUnits = (this.strLastDataUnits + this.GetFormattedData(listUnit[i].ToString())) + "\r\n";
                            }
                            else
                            {
                                this.strAddDataUnits = (this.strAddDataUnits + this.GetFormattedData(listUnit[i].ToString())) + "\r\n";
                            }
                        }
                        else if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                        {
                            // Units of the changed group go to strAddDataUnits.
                            this.strAddDataUnits = (this.strAddDataUnits + this.GetFormattedData(listUnit[i].ToString())) + delimiter;
                        }
                        else if (this.strAddDataUnits != string.Empty)
                        {
                            this.strLastDataUnits = (this.strLastDataUnits + this.GetFormattedData(listUnit[i].ToString())) + delimiter;
                        }
                        else
                        {
                            // Units that come before any coloured text go to the leading units
                            // segment.
                            this.strDataUnits = (this.strDataUnits + this.GetFormattedData(listUnit[i].ToString())) + delimiter;
                        }
                    }
                }
            }
        }
    }
}
