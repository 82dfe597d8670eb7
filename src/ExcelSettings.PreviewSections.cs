/*
 * Builds delimited text lines from the option check boxes on this form, section by section:
 * identification lines, setup parameter lines and measurement data rows, each passed to
 * AddTextToDataGridView. Every value goes through GetFormattedData, which leaves numbers as they
 * are and wraps other text in the quote strings that SetQuotation stores, so SetQuotation has to
 * run after the quote setting changes and before formatting. The changeCheckBox field names the
 * option that was just changed; text belonging to that option is written between setTextColor and
 * resetTextColor calls, and a change to the parameter tag option recolours every tag match in
 * textBoxAll. WriteMeasurementdataSection empties the shared str* row fields, calls
 * WriteRowWiseFormattedValues once per checked data item, and then calls Write, which joins each
 * header row from a base, an Add and a Last segment.
 */
namespace Agilent.B1500.Test.Operation
{
    using Agilent.B1500.Profile;
    using Agilent.B1500.Transport.CSVExport.ServiceInterface;
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Agilent.B1500.Test.Operation.Common;

    public partial class ExcelSettings : Form
    {
        /// <summary>
        /// Read only for identification item index 9, which is written only when this is non-null
        /// and its Parameters column is marked visible.
        /// </summary>
        private Preference preference;
        /// <summary>
        /// The check box whose change triggered this rebuild, compared by Equals against each
        /// option's CheckBox. When it is null, no branch calls setTextColor, and every comparison
        /// below checks it for null first.
        /// </summary>
        private CheckBox changeCheckBox;
        /// <summary>
        /// dataValueItem1 to dataValueItem7 each choose one group of data columns. Item1 counts as
        /// two columns and each of the others as one, in WriteMeasurementdataSection,
        /// vecterCheckCount and totalCount alike.
        /// </summary>
        private ExtendedCheckBox dataValueItem7;
        private ExtendedCheckBox dataValueItem6;
        private ExtendedCheckBox dataValueItem5;
        private ExtendedCheckBox dataValueItem4;
        private ExtendedCheckBox dataValueItem3;
        private ExtendedCheckBox dataValueItem2;
        private ExtendedCheckBox dataValueItem1;
        /// <summary>
        /// columnWise and rowWise choose the measurement layout in WriteMeasurementdataSection;
        /// with neither checked, no measurement rows are written.
        /// </summary>
        private RadioButton columnWise;
        private RadioButton rowWise;
        /// <summary>
        /// In Write, measurmentSectionItem1 adds a leading tag cell to each row,
        /// measurmentSectionItem4 selects the two dimension rows, measurmentSectionItem2 the row
        /// built from strDataNames and measurmentSectionItem3 the row built from strDataUnits.
        /// </summary>
        private ExtendedCheckBox measurmentSectionItem4;
        private ExtendedCheckBox measurmentSectionItem3;
        private ExtendedCheckBox measurmentSectionItem2;
        private ExtendedCheckBox measurmentSectionItem1;
        /// <summary>
        /// identificationSectionItem1 to identificationSectionItem10 match switch cases 0 to 9 in
        /// WriteFormattedIdentificationSectionData, so item n governs IndentificationItem[n - 1]
        /// and its run of values.
        /// </summary>
        private ExtendedCheckBox identificationSectionItem9;
        private ExtendedCheckBox identificationSectionItem8;
        private ExtendedCheckBox identificationSectionItem7;
        private ExtendedCheckBox identificationSectionItem6;
        private ExtendedCheckBox identificationSectionItem5;
        private ExtendedCheckBox identificationSectionItem4;
        private ExtendedCheckBox identificationSectionItem3;
        private ExtendedCheckBox identificationSectionItem2;
        private ExtendedCheckBox identificationSectionItem1;
        /// <summary>
        /// When checked, WriteMeasurementdataSection skips the per-item row-wise calls and hands
        /// off to one of the two-dimensional writers instead.
        /// </summary>
        private ExtendedCheckBox dataValueItem8;
        /// <summary>
        /// setupSectionItem1 controls whether each parameter line starts with its section tag;
        /// setupSectionItem2 to setupSectionItem4 select the test, DUT and analysis parameter
        /// groups in WriteSetupDataSection.
        /// </summary>
        private ExtendedCheckBox setupSectionItem4;
        private ExtendedCheckBox setupSectionItem3;
        private ExtendedCheckBox setupSectionItem2;
        private ExtendedCheckBox setupSectionItem1;
        /// <summary>
        /// When checked, the identification section is left out entirely; setupDataDoNotSave does
        /// the same for the setup section.
        /// </summary>
        private RadioButton identificationDoNotSave;
        private RadioButton setupDataDoNotSave;
        /// <summary>
        /// Searched by WriteFormattedParameters so that every occurrence of a section tag can be
        /// recoloured.
        /// </summary>
        private RichTextBox textBoxAll;
        private ExtendedCheckBox identificationSectionItem10;
        /// <summary>
        /// Quote text put around non-numeric values by GetFormattedData; SetQuotation always sets
        /// prefix and suffix together.
        /// </summary>
        private string prefixQuotation;
        private string suffixQuotation;
        /// <summary>
        /// Substrings that force double quotes around a non-numeric value when the quote setting is
        /// NoQuote; see IsDelimiterOrNewLine.
        /// </summary>
        private string[] excludeOptions;
        /// <summary>
        /// Number of data value rows Write emits; zero or less writes the header rows only.
        /// </summary>
        private int steps1;
        /// <summary>
        /// Each of the four header rows (dimension 1, dimension 2, data names, data units) has a
        /// base, a Last and an Add field. Write joins them as base + Add + Last, and when a data
        /// item is the change it writes the Add part alone between setTextColor and resetTextColor,
        /// so only that part is set apart.
        /// </summary>
        private string strDimension1;
        private string strLastDimension1;
        private string strAddDimension1;
        private string strDimension2;
        private string strLastDimension2;
        private string strAddDimension2;
        private string strDataNames;
        private string strLastDataNames;
        private string strAddDataNames;
        private string strDataUnits;
        private string strLastDataUnits;
        private string strAddDataUnits;
        /// <summary>
        /// Scratch holder for the row Write is about to pass to AddTextToDataGridView; it carries
        /// nothing from one call to the next.
        /// </summary>
        private string strRowData;
        /// <summary>
        /// Identification item names, one per line, paired with IndentificationValue, a single flat
        /// list in which each item's values end with an "\r\n" entry.
        /// </summary>
        private string[] IndentificationItem;
        private string[] IndentificationValue;
        /// <summary>
        /// Each Item/Value pair below uses the same layout as the identification pair: names in one
        /// array, all values in one flat array with each name's values closed by an "\r\n" entry,
        /// read in order by WriteFormattedParameters.
        /// </summary>
        private string[] TestParametersItem;
        private string[] TestParametersValue;
        private string[] AppTestParametersItem;
        private string[] AppTestParametersValue;
        private string[] DUTParametersItem;
        private string[] DUTparamatersValue;
        private string[] AnalysisItem;
        private string[] AnalysisValue;
        /// <summary>
        /// Name and unit arrays for each data value group, passed in pairs to
        /// WriteRowWiseFormattedValues by WriteMeasurementdataSection, one pair per dataValueItem1
        /// to dataValueItem7.
        /// </summary>
        private string[] XYGraphName;
        private string[] XYGraphUnit;
        private string[] ListDisplayName;
        private string[] ListDisplayUnit;
        private string[] ParameterDisplayName;
        private string[] ParameterDisplayUnit;
        private string[] UserFunctionName;
        private string[] UserFunctionUnit;
        private string[] AnalysisFunctionName;
        private string[] AnalysisFunctionUnit;
        private string[] AnyUserFunctionName;
        private string[] AnyUserFunctionUnit;
        private string[] AnyAnalysisFunctionName;
        private string[] AnyAnalysisFunctionUnit;

        /// <summary>
        /// Maps the current quote setting to the prefix and suffix strings that GetFormattedData
        /// adds. A setting outside the three cases leaves both fields as they were.
        /// </summary>
        private void SetQuotation()
        {
            // GetCurrentQuotation is read again on each call, so the fields reflect the setting at
            // the time of the latest call only.
            switch (GetCurrentQuotation())
            {
                case EQuotation.SingleQuote:
                    this.prefixQuotation = "'";
                    this.suffixQuotation = "'";
                    return;

                case EQuotation.DoubleQuote:
                    this.prefixQuotation = "\"";
                    this.suffixQuotation = "\"";
                    return;

                case EQuotation.NoQuote:
                    this.prefixQuotation = string.Empty;
                    this.suffixQuotation = string.Empty;
                    return;
            }
        }

        /// <summary>
        /// Returns true as soon as any entry of excludeOptions occurs anywhere in strVal, and false
        /// when excludeOptions is empty.
        /// </summary>
        private bool IsDelimiterOrNewLine(string strVal)
        {
            bool bRet = false;
            int count = this.excludeOptions.Length;
            for (int i = 0; i < count; i++)
            {
                // string.IndexOf(string) compares using the current culture, and an empty entry
                // matches every value, because IndexOf of an empty string returns 0.
                if (strVal.IndexOf(this.excludeOptions[i]) >= 0)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Uses the exception from double.Parse as the answer: any failure, including a null or
        /// empty string, counts as not numeric.
        /// </summary>
        private bool IsNumeric(string strData)
        {
            bool bRet = true;
            try
            {
                // NumberStyles.Float allows surrounding white space, a leading sign, a decimal
                // point and an exponent, but no thousands separator, and the invariant culture
                // fixes '.' as the decimal mark: "-1.5E-3" is numeric, "1,000" is not.
                double.Parse(strData, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            catch
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Formats one cell value. Numbers pass through as they are and other text gets the
        /// configured quotes. With NoQuote, text that holds any excludeOptions entry still gets
        /// double quotes, so it is not split across cells or lines.
        /// </summary>
        private string GetFormattedData(string strData)
        {
            string strRet = strData;
            if (!this.IsNumeric(strData))
            {
                // Quoting is decided by GetCurrentQuotation rather than by the stored prefix, so
                // SetQuotation must already have run for the same setting, or the old quote
                // characters are used.
                if (this.GetCurrentQuotation() != EQuotation.NoQuote)
                {
                    strRet = this.prefixQuotation + strData + this.suffixQuotation;
                }
                else if (this.IsDelimiterOrNewLine(strData))
                {
                    // Double quotes are used here whatever the setting, since the setting itself
                    // asks for none.
                    strRet = "\"" + strData + "\"";
                }
            }
            // Trim runs after quoting, so space outside the value is removed but space inside the
            // quotes stays. With single quotes, " ab " becomes "' ab '", while the numeric " 12 "
            // is left unquoted and becomes "12".
            return strRet.Trim();
        }

        /// <summary>
        /// Moves the cursor past the next "\r\n" entry of IndentificationValue.
        /// </summary>
        private int SkipIdentificationItem(int index)
        {
            // Stops on the terminator or at the end of the list. For values ["A", "\r\n", "B",
            // "C", "\r\n"] and index 2, it stops at 4.
            while ((index < this.IndentificationValue.Length) && !this.IndentificationValue[index].Equals("\r\n"))
            {
                index++;
            }
            // Returns one past the terminator, 5 in that example. With no terminator left, it
            // returns Length + 1, and the later loops then find nothing to read.
            return (index + 1);
        }

        /// <summary>
        /// IndentificationValue is one flat list shared by every item. Each item's values run up to
        /// an "\r\n" entry, and j is the cursor into that list, carried from one item to the
        /// next. Items must therefore be visited in index order so that each one consumes its own
        /// run of values.
        /// </summary>
        private void WriteFormattedIdentificationSectionData()
        {
            // A checked do-not-save option skips the whole section, so no identification line is
            // written.
            if (!this.identificationDoNotSave.Checked)
            {
                string strLineData = string.Empty;
                string strData = string.Empty;
                int itemCount = this.IndentificationItem.Length;
                bool isNewLine = false;
                int i = 0;
                int j = 0;
                // Only indexes 0 to 9 have a case. Items past the tenth fall through with an empty
                // line, so they write nothing and do not move j.
                while (i < itemCount)
                {
                    // Every case repeats the same steps for its own check box: read the item's run
                    // of values when it is checked, and skip them when it is not.
                    switch (i)
                    {
                        case 0:
                            if (this.identificationSectionItem1.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        // A delimiter goes before each value, so the line is the
                                        // item name followed by delimiter-separated values. Name
                                        // Lot with values A1 and 7 under double quotes gives Lot,
                                        // the delimiter, "A1", the delimiter, then 7.
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        // The terminator itself is appended, so each line carries
                                        // its own "\r\n", and j moves past it so the next item
                                        // starts on its own values.
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                // setTextColor is called only when this item's box is the change;
                                // the matching resetTextColor follows the write after the switch.
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem1.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                // An unchecked item skips its values up to and with its
                                // terminator, whatever the number of its values.
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 1:
                            if (this.identificationSectionItem2.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem2.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 2:
                            if (this.identificationSectionItem3.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem3.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 3:
                            if (this.identificationSectionItem4.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem4.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 4:
                            if (this.identificationSectionItem5.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem5.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 5:
                            if (this.identificationSectionItem6.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem6.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 6:
                            if (this.identificationSectionItem7.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem7.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 7:
                            if (this.identificationSectionItem8.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem8.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 8:
                            if (this.identificationSectionItem9.CheckBox.Checked)
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem9.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;

                        case 9:
                            // Item index 9 also needs a Preference whose Parameters column is
                            // visible. Otherwise its values are skipped as for an unchecked item,
                            // so j still lines up with any later entries.
                            if (this.identificationSectionItem10.CheckBox.Checked && ((this.preference != null) && this.preference.UserPreferenceData.TestResult.Columns.Parameters.Visible))
                            {
                                while (j < this.IndentificationValue.Length)
                                {
                                    if (!this.IndentificationValue[j].Equals("\r\n"))
                                    {
                                        strData = strData + delimiter + this.GetFormattedData(this.IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        strData += this.IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                    j++;
                                }
                                strLineData = this.IndentificationItem[i] + strData;
                                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.identificationSectionItem10.CheckBox))
                                {
                                    this.setTextColor();
                                }
                            }
                            else
                            {
                                j = this.SkipIdentificationItem(j);
                            }
                            break;
                    }
                    // Unchecked and skipped items leave strLineData empty, so they write nothing.
                    // Each written line is followed by resetTextColor, the counterpart to the
                    // setTextColor call made for that item.
                    if (!isNewLine && (strLineData.Length > 0))
                    {
                        this.AddTextToDataGridView(strLineData);
                        this.resetTextColor();
                    }
                    // Both buffers are cleared for each item, because strData accumulates through
                    // the value loop and would otherwise run into the next line.
                    strLineData = string.Empty;
                    strData = string.Empty;
                    isNewLine = false;
                    i++;
                }
            }
        }

        /// <summary>
        /// Writes the selected parameter groups in a fixed order: test, DUT, then analysis.
        /// setupSectionItem1 selects no group here; it only turns the tag on in
        /// WriteFormattedParameters.
        /// </summary>
        private void WriteSetupDataSection()
        {
            if (!this.setupDataDoNotSave.Checked)
            {
                if (this.setupSectionItem2.CheckBox.Checked)
                {
                    this.WriteFormattedTestParametersData();
                }
                if (this.setupSectionItem3.CheckBox.Checked)
                {
                    this.WriteFormattedDUTParameterData();
                }
                if (this.setupSectionItem4.CheckBox.Checked)
                {
                    this.WriteFormattedAnalysisParametersData();
                }
            }
        }

        /// <summary>
        /// Writes the test parameters and the application test parameters as one group under the
        /// same tag.
        /// </summary>
        private void WriteFormattedTestParametersData()
        {
            // The tag already ends with the delimiter, so WriteFormattedParameters can put the
            // item name right after it.
            string strTag = this.GetTestParameterTagName(false) + delimiter;
            // The whole group is set apart when its own box is the change, or when the tag option
            // is the change and is now unchecked. When the tag option is the change and checked,
            // this branch is skipped and WriteFormattedParameters recolours the tags instead.
            // setTextColor is called before each of the two writes, and one resetTextColor follows
            // both.
            if ((this.changeCheckBox != null) && ((this.changeCheckBox.Equals(this.setupSectionItem1.CheckBox) && !this.setupSectionItem1.CheckBox.Checked) || this.changeCheckBox.Equals(this.setupSectionItem2.CheckBox)))
            {
                this.setTextColor();
                this.WriteFormattedParameters(this.TestParametersItem, this.TestParametersValue, strTag);
                this.setTextColor();
                this.WriteFormattedParameters(this.AppTestParametersItem, this.AppTestParametersValue, strTag);
            }
            else
            {
                this.WriteFormattedParameters(this.TestParametersItem, this.TestParametersValue, strTag);
                this.WriteFormattedParameters(this.AppTestParametersItem, this.AppTestParametersValue, strTag);
            }
            this.resetTextColor();
        }

        private void WriteFormattedDUTParameterData()
        {
            // Same rule as for the test parameters: set this group apart when its box is the
            // change, or when the tag option is the change and now unchecked.
            if ((this.changeCheckBox != null) && ((this.changeCheckBox.Equals(this.setupSectionItem1.CheckBox) && !this.setupSectionItem1.CheckBox.Checked) || this.changeCheckBox.Equals(this.setupSectionItem3.CheckBox)))
            {
                this.setTextColor();
            }
            string strTag = this.GetDUTParameterTagName(false) + delimiter;
            this.WriteFormattedParameters(this.DUTParametersItem, this.DUTparamatersValue, strTag);
            this.resetTextColor();
        }

        /// <summary>
        /// Same rule again for the analysis group, keyed on setupSectionItem4.
        /// </summary>
        private void WriteFormattedAnalysisParametersData()
        {
            if ((this.changeCheckBox != null) && ((this.changeCheckBox.Equals(this.setupSectionItem1.CheckBox) && !this.setupSectionItem1.CheckBox.Checked) || this.changeCheckBox.Equals(this.setupSectionItem4.CheckBox)))
            {
                this.setTextColor();
            }
            string strTag = this.GetAnalysisParameterTagName(false) + delimiter;
            this.WriteFormattedParameters(this.AnalysisItem, this.AnalysisValue, strTag);
            this.resetTextColor();
        }

        /// <summary>
        /// Builds all lines of one parameter group into a single string and writes it with one
        /// AddTextToDataGridView call. item holds the names and itemParameters the flat value list,
        /// in which each name's values end at an "\r\n" entry; j carries over from name to name, so
        /// each name takes the next run.
        /// </summary>
        private void WriteFormattedParameters(string[] item, string[] itemParameters, string strTag)
        {
            string strData;
            // setupSectionItem1 decides whether each line starts with strTag; both branches read
            // item and itemParameters in the same way.
            if (this.setupSectionItem1.CheckBox.Checked)
            {
                strData = string.Empty;
                int itemCount = item.Length;
                int i = 0;
                int j = 0;
                while (i < itemCount)
                {
                    // With the tag on, each line is tag + name + values. Tag T with name Vd and
                    // values ["1", "2", "\r\n"] gives T, Vd, 1 and 2 joined by the delimiter and
                    // ended by "\r\n".
                    strData = strData + strTag + item[i];
                    // Reads values for this name until its terminator; j is not reset between
                    // names.
                    while (j < itemParameters.Length)
                    {
                        if (!itemParameters[j].Equals("\r\n"))
                        {
                            strData = strData + delimiter + this.GetFormattedData(itemParameters[j]);
                        }
                        else
                        {
                            // The terminator ends the line, and j steps past it so the next name
                            // starts at its own values.
                            strData += itemParameters[j];
                            j++;
                            break;
                        }
                        j++;
                    }
                    i++;
                }
                this.AddTextToDataGridView(strData);
                // The tag strings are recoloured only when the tag option itself is the change and
                // is checked.
                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.setupSectionItem1.CheckBox))
                {
                    int findIndex = 0;
                    // RichTextBox.Find returns the start of the next match at or after findIndex,
                    // or -1, and selects that match, so SelectionColor and SelectionFont below
                    // apply to that tag only. The search covers all text in the box, so tags
                    // written by earlier groups are matched again too.
                    while ((findIndex = this.textBoxAll.Find(strTag, findIndex, RichTextBoxFinds.None)) >= 0)
                    {
                        // Each tag match is marked with red text and a bold 10-point Tahoma font.
                        this.textBoxAll.SelectionColor = Color.Red;
                        Font font = new Font("Tahoma", 10f, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
                        {
                            this.textBoxAll.SelectionFont = font;
                        }
                        // Moving one character past the match start makes the next Find look
                        // beyond this match; without this step, the loop would find the same match
                        // forever.
                        findIndex++;
                    }
                }
            }
            else
            {
                strData = string.Empty;
                int itemCount = item.Length;
                int i = 0;
                int j = 0;
                while (i < itemCount)
                {
                    // Without the tag, each line is just name + values, built the same way.
                    strData = strData + item[i];
                    while (j < itemParameters.Length)
                    {
                        if (!itemParameters[j].Equals("\r\n"))
                        {
                            strData = strData + delimiter + this.GetFormattedData(itemParameters[j]);
                        }
                        else
                        {
                            strData += itemParameters[j];
                            j++;
                            break;
                        }
                        j++;
                    }
                    i++;
                }
                this.AddTextToDataGridView(strData);
            }
        }

        /// <summary>
        /// Rebuilds the measurement section. The str* header fields are emptied first, so nothing
        /// from the previous rebuild is joined into the new rows.
        /// </summary>
        private void WriteMeasurementdataSection()
        {
            // Running column count. The value passed to each row-wise call is the count including
            // that item, so with item1 and item3 checked the calls get 2 and 3.
            int stepForEachRow = 0;
            this.strDimension1 = string.Empty;
            this.strLastDimension1 = string.Empty;
            this.strAddDimension1 = string.Empty;
            this.strDimension2 = string.Empty;
            this.strLastDimension2 = string.Empty;
            this.strAddDimension2 = string.Empty;
            this.strDataNames = string.Empty;
            this.strLastDataNames = string.Empty;
            this.strAddDataNames = string.Empty;
            this.strDataUnits = string.Empty;
            this.strLastDataUnits = string.Empty;
            this.strAddDataUnits = string.Empty;
            this.strRowData = string.Empty;
            if (this.dataValueItem1.CheckBox.Checked)
            {
                // Item1 counts as two columns, matching vecterCheckCount and totalCount, so the
                // column positions here agree with those used for the data rows in Write.
                stepForEachRow += 2;
                if (this.rowWise.Checked && !this.dataValueItem8.CheckBox.Checked)
                {
                    // Row-wise calls happen here, in item order, only for the one-dimensional row
                    // layout; the two-dimensional and column layouts use their own writers below.
                    this.WriteRowWiseFormattedValues(this.XYGraphName, this.XYGraphUnit, stepForEachRow, this.dataValueItem1);
                }
            }
            if (this.dataValueItem2.CheckBox.Checked)
            {
                stepForEachRow++;
                if (this.rowWise.Checked && !this.dataValueItem8.CheckBox.Checked)
                {
                    this.WriteRowWiseFormattedValues(this.ListDisplayName, this.ListDisplayUnit, stepForEachRow, this.dataValueItem2);
                }
            }
            if (this.dataValueItem3.CheckBox.Checked)
            {
                stepForEachRow++;
                if (this.rowWise.Checked && !this.dataValueItem8.CheckBox.Checked)
                {
                    this.WriteRowWiseFormattedValues(this.ParameterDisplayName, this.ParameterDisplayUnit, stepForEachRow, this.dataValueItem3);
                }
            }
            if (this.dataValueItem4.CheckBox.Checked)
            {
                stepForEachRow++;
                if (this.rowWise.Checked && !this.dataValueItem8.CheckBox.Checked)
                {
                    this.WriteRowWiseFormattedValues(this.UserFunctionName, this.UserFunctionUnit, stepForEachRow, this.dataValueItem4);
                }
            }
            if (this.dataValueItem5.CheckBox.Checked)
            {
                stepForEachRow++;
                if (this.rowWise.Checked && !this.dataValueItem8.CheckBox.Checked)
                {
                    this.WriteRowWiseFormattedValues(this.AnalysisFunctionName, this.AnalysisFunctionUnit, stepForEachRow, this.dataValueItem5);
                }
            }
            if (this.dataValueItem6.CheckBox.Checked)
            {
                stepForEachRow++;
                if (this.rowWise.Checked && !this.dataValueItem8.CheckBox.Checked)
                {
                    this.WriteRowWiseFormattedValues(this.AnyUserFunctionName, this.AnyUserFunctionUnit, stepForEachRow, this.dataValueItem6);
                }
            }
            if (this.dataValueItem7.CheckBox.Checked)
            {
                stepForEachRow++;
                if (this.rowWise.Checked && !this.dataValueItem8.CheckBox.Checked)
                {
                    this.WriteRowWiseFormattedValues(this.AnyAnalysisFunctionName, this.AnyAnalysisFunctionUnit, stepForEachRow, this.dataValueItem7);
                }
            }
            // With no data item checked, nothing in the measurement section is written, headers
            // included.
            if (stepForEachRow > 0)
            {
                // rowWise is tested first; with neither layout checked, nothing is written.
                if (this.rowWise.Checked)
                {
                    if (this.dataValueItem8.CheckBox.Checked)
                    {
                        this.WriteRowWiseFormattedValues2Dimensional();
                    }
                    else
                    {
                        this.Write();
                    }
                }
                else if (this.columnWise.Checked)
                {
                    if (this.dataValueItem8.CheckBox.Checked)
                    {
                        this.WriteColumnWiseFormattedValues2Dimensional();
                    }
                    else
                    {
                        this.WriteColumnWiseFormattedValues();
                    }
                }
            }
        }

        /// <summary>
        /// Counts the data columns of all checked items, with item1 as two: with every item
        /// checked, the result is 2 + 6 = 8. Write uses it as the number of cells in each data row.
        /// </summary>
        private int vecterCheckCount()
        {
            int checkCount = 0;
            if (this.dataValueItem1.CheckBox.Checked)
            {
                checkCount += 2;
            }
            if (this.dataValueItem2.CheckBox.Checked)
            {
                checkCount++;
            }
            if (this.dataValueItem3.CheckBox.Checked)
            {
                checkCount++;
            }
            if (this.dataValueItem4.CheckBox.Checked)
            {
                checkCount++;
            }
            if (this.dataValueItem5.CheckBox.Checked)
            {
                checkCount++;
            }
            if (this.dataValueItem6.CheckBox.Checked)
            {
                checkCount++;
            }
            if (this.dataValueItem7.CheckBox.Checked)
            {
                checkCount++;
            }
            return checkCount;
        }

        /// <summary>
        /// Counts columns in item order up to and including the changed item, so totalCount() - 1
        /// is the index of that item's last column. With items 1, 2 and 4 checked, a change to
        /// item2 gives 3 (column 2) and a change to item4 gives 4 (column 3). When changeCheckBox
        /// is null, unchecked, or not a data item, the full count is returned, which points at the
        /// row's last column.
        /// </summary>
        private int totalCount()
        {
            int checkCount = 0;
            if (this.dataValueItem1.CheckBox.Checked)
            {
                checkCount += 2;
                // Returning as soon as the changed item is counted is what makes the result a
                // position rather than a total.
                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.dataValueItem1.CheckBox))
                {
                    return checkCount;
                }
            }
            if (this.dataValueItem2.CheckBox.Checked)
            {
                checkCount++;
                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.dataValueItem2.CheckBox))
                {
                    return checkCount;
                }
            }
            if (this.dataValueItem3.CheckBox.Checked)
            {
                checkCount++;
                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.dataValueItem3.CheckBox))
                {
                    return checkCount;
                }
            }
            if (this.dataValueItem4.CheckBox.Checked)
            {
                checkCount++;
                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.dataValueItem4.CheckBox))
                {
                    return checkCount;
                }
            }
            if (this.dataValueItem5.CheckBox.Checked)
            {
                checkCount++;
                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.dataValueItem5.CheckBox))
                {
                    return checkCount;
                }
            }
            if (this.dataValueItem6.CheckBox.Checked)
            {
                checkCount++;
                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.dataValueItem6.CheckBox))
                {
                    return checkCount;
                }
            }
            if (this.dataValueItem7.CheckBox.Checked)
            {
                checkCount++;
                if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.dataValueItem7.CheckBox))
                {
                    return checkCount;
                }
            }
            return checkCount;
        }

        /// <summary>
        /// True when the changed box is any of dataValueItem1 to dataValueItem7. It calls Equals on
        /// changeCheckBox directly, so each caller in this file checks it for null first.
        /// </summary>
        private bool checkDataVlueItem()
        {
            return ((((this.changeCheckBox.Equals(this.dataValueItem1.CheckBox) || this.changeCheckBox.Equals(this.dataValueItem2.CheckBox)) || (this.changeCheckBox.Equals(this.dataValueItem3.CheckBox) || this.changeCheckBox.Equals(this.dataValueItem4.CheckBox))) || ((this.changeCheckBox.Equals(this.dataValueItem5.CheckBox) || this.changeCheckBox.Equals(this.dataValueItem6.CheckBox)) || this.changeCheckBox.Equals(this.dataValueItem7.CheckBox))) || (this.changeCheckBox.Equals(this.dataValueItem7.CheckBox) || this.changeCheckBox.Equals(this.dataValueItem7.CheckBox)));
        }

        /// <summary>
        /// Writes the one-dimensional row layout: the optional dimension, name and unit header
        /// rows, then steps1 data rows. Each row takes one of four forms: only the tag cell set
        /// apart, or the whole row when tags are off, when the tag option is the change; the whole
        /// row when the row's own option is the change; only the Add segment when a data item is
        /// the change; or plain.
        /// </summary>
        private void Write()
        {
            // Tags on: each header row starts with its tag name and a delimiter.
            if (this.measurmentSectionItem1.CheckBox.Checked)
            {
                if (this.measurmentSectionItem4.CheckBox.Checked)
                {
                    // Tag option is the change: only the tag cells sit between setTextColor and
                    // resetTextColor, and each row's values are written as a separate, plain piece
                    // after the tag.
                    if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                    {
                        this.setTextColor();
                        this.strRowData = this.GetDimension1TagName() + delimiter;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                        this.strRowData = (this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.strRowData = this.GetDimension2TagName() + delimiter;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                        this.strRowData = (this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                        this.AddTextToDataGridView(this.strRowData);
                    }
                    else if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem4.CheckBox))
                    {
                        // Dimension option is the change: both full rows, tags included, follow
                        // setTextColor, and the single resetTextColor for them comes after the
                        // branches.
                        this.setTextColor();
                        this.strRowData = (this.GetDimension1TagName() + delimiter) + ((this.strDimension1 + this.strAddDimension1) + this.strLastDimension1);
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.strRowData = (this.GetDimension2TagName() + delimiter) + ((this.strDimension2 + this.strAddDimension2) + this.strLastDimension2);
                        this.AddTextToDataGridView(this.strRowData);
                    }
                    else if ((this.changeCheckBox != null) && this.checkDataVlueItem())
                    {
                        // A data item is the change: each dimension row is written in three pieces
                        // (base, Add and Last), with only the Add piece between setTextColor and
                        // resetTextColor.
                        this.strRowData = this.GetDimension1TagName() + delimiter + this.strDimension1;
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strAddDimension1);
                        this.resetTextColor();
                        this.strRowData = this.strLastDimension1;
                        this.AddTextToDataGridView(this.strRowData);
                        this.strRowData = this.GetDimension2TagName() + delimiter + this.strDimension2;
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strAddDimension2);
                        this.resetTextColor();
                        this.strRowData = this.strLastDimension2;
                        this.AddTextToDataGridView(this.strRowData);
                    }
                    else
                    {
                        // No relevant change: each row is joined and written in one piece.
                        this.strRowData = (this.GetDimension1TagName() + delimiter) + ((this.strDimension1 + this.strAddDimension1) + this.strLastDimension1);
                        this.AddTextToDataGridView(this.strRowData);
                        this.strRowData = (this.GetDimension2TagName() + delimiter) + ((this.strDimension2 + this.strAddDimension2) + this.strLastDimension2);
                        this.AddTextToDataGridView(this.strRowData);
                    }
                    // Closes any colouring started in whichever dimension branch ran above.
                    this.resetTextColor();
                }
                // The data name and unit rows follow the same four forms as the dimension rows,
                // keyed on measurmentSectionItem2 and measurmentSectionItem3.
                if (this.measurmentSectionItem2.CheckBox.Checked)
                {
                    // Tag option is the change: the tag cell alone follows setTextColor, and the
                    // names row is written plain after it.
                    if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                    {
                        this.setTextColor();
                        this.strRowData = this.GetDataNamesTagName(false) + delimiter;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                        this.strRowData = (this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                    }
                    else if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem2.CheckBox))
                    {
                        this.setTextColor();
                        this.strRowData = (this.GetDataNamesTagName(false) + delimiter) + ((this.strDataNames + this.strAddDataNames) + this.strLastDataNames);
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                    }
                    else if ((this.changeCheckBox != null) && this.checkDataVlueItem())
                    {
                        this.strRowData = this.GetDataNamesTagName(false) + delimiter + this.strDataNames;
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strAddDataNames);
                        this.resetTextColor();
                        this.strRowData = this.strLastDataNames;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                    }
                    else
                    {
                        this.strRowData = (this.GetDataNamesTagName(false) + delimiter) + ((this.strDataNames + this.strAddDataNames) + this.strLastDataNames);
                        this.AddTextToDataGridView(this.strRowData);
                    }
                }
                if (this.measurmentSectionItem3.CheckBox.Checked)
                {
                    if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                    {
                        this.setTextColor();
                        this.strRowData = this.GetDataUnitTagName(false) + delimiter;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                        this.strRowData = (this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                    }
                    else if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem3.CheckBox))
                    {
                        this.setTextColor();
                        this.strRowData = (this.GetDataUnitTagName(false) + delimiter) + ((this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits);
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                    }
                    else if ((this.changeCheckBox != null) && this.checkDataVlueItem())
                    {
                        this.strRowData = this.GetDataUnitTagName(false) + delimiter + this.strDataUnits;
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strAddDataUnits);
                        this.resetTextColor();
                        this.strRowData = this.strLastDataUnits;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                    }
                    else
                    {
                        this.strRowData = (this.GetDataUnitTagName(false) + delimiter) + ((this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits);
                        this.AddTextToDataGridView(this.strRowData);
                    }
                }
            }
            else
            {
                // Tags off: the same rows without the tag cell.
                if (this.measurmentSectionItem4.CheckBox.Checked)
                {
                    // Here a change to either the dimension option or the tag option sets apart
                    // both whole rows, since without tags there is no tag cell to mark.
                    if ((this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.measurmentSectionItem4.CheckBox) || this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox)))
                    {
                        this.strRowData = (this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strRowData);
                        this.strRowData = (this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strRowData);
                    }
                    else if ((this.changeCheckBox != null) && this.checkDataVlueItem())
                    {
                        // The base, Add and Last pieces are written separately, so only the Add
                        // piece is between setTextColor and resetTextColor.
                        this.AddTextToDataGridView(this.strDimension1);
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strAddDimension1);
                        this.resetTextColor();
                        this.AddTextToDataGridView(this.strLastDimension1);
                        this.resetTextColor();
                        this.AddTextToDataGridView(this.strDimension2);
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strAddDimension2);
                        this.resetTextColor();
                        this.AddTextToDataGridView(this.strLastDimension2);
                    }
                    else
                    {
                        this.strRowData = (this.strDimension1 + this.strAddDimension1) + this.strLastDimension1;
                        this.AddTextToDataGridView(this.strRowData);
                        this.strRowData = (this.strDimension2 + this.strAddDimension2) + this.strLastDimension2;
                        this.AddTextToDataGridView(this.strRowData);
                    }
                    this.resetTextColor();
                }
                if (this.measurmentSectionItem2.CheckBox.Checked)
                {
                    if ((this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.measurmentSectionItem2.CheckBox) || this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox)))
                    {
                        this.setTextColor();
                        // This branch stores the joined row back into strDataNames, and the units
                        // branch below does the same for strDataUnits; WriteMeasurementdataSection
                        // empties both fields again before the next rebuild.
                        this.strDataNames = (this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                        this.AddTextToDataGridView(this.strDataNames);
                        this.resetTextColor();
                    }
                    else if ((this.changeCheckBox != null) && this.checkDataVlueItem())
                    {
                        // A data item is the change: the three pieces are written separately, so
                        // only strAddDataNames is set apart.
                        this.strRowData = this.strDataNames;
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strAddDataNames);
                        this.resetTextColor();
                        this.strRowData = this.strLastDataNames;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                    }
                    else
                    {
                        this.resetTextColor();
                        this.strRowData = (this.strDataNames + this.strAddDataNames) + this.strLastDataNames;
                        this.AddTextToDataGridView(this.strRowData);
                    }
                }
                if (this.measurmentSectionItem3.CheckBox.Checked)
                {
                    if ((this.changeCheckBox != null) && (this.changeCheckBox.Equals(this.measurmentSectionItem3.CheckBox) || this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox)))
                    {
                        this.setTextColor();
                        this.strDataUnits = (this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                        this.AddTextToDataGridView(this.strDataUnits);
                        this.resetTextColor();
                    }
                    else if ((this.changeCheckBox != null) && this.checkDataVlueItem())
                    {
                        this.strRowData = this.strDataUnits;
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.AddTextToDataGridView(this.strAddDataUnits);
                        this.resetTextColor();
                        this.strRowData = this.strLastDataUnits;
                        this.AddTextToDataGridView(this.strRowData);
                        this.resetTextColor();
                    }
                    else
                    {
                        this.resetTextColor();
                        this.strRowData = (this.strDataUnits + this.strAddDataUnits) + this.strLastDataUnits;
                        this.AddTextToDataGridView(this.strRowData);
                    }
                }
            }
            // Data rows. With no data column selected, there is nothing to write; otherwise each
            // of the steps1 rows has vecterCheckCount() cells, numbered 0 to count - 1.
            if (this.vecterCheckCount() != 0)
            {
                // Index of the cell that ends the row with "\r\n" instead of a delimiter.
                int lastColumn = this.vecterCheckCount() - 1;
                // Each row rebuilds its three segments from empty, so they never carry over
                // between rows.
                for (int i = 0; i < this.steps1; i++)
                {
                    string leadingValues = string.Empty;
                    string trailingValues = string.Empty;
                    string changedValues = string.Empty;
                    for (int j = 0; j < this.vecterCheckCount(); j++)
                    {
                        // Each cell's text is its column index in invariant culture form: with
                        // three columns, every row reads 0, 1, 2 joined by the delimiter.
                        double valuedata = j;
                        string valueText = string.Empty;
                        if (this.IsNanOrInfinity(valuedata))
                        {
                            valueText = string.Empty;
                        }
                        else
                        {
                            valueText = valuedata.ToString(CultureInfo.InvariantCulture);
                        }
                        // The last cell closes the row. It goes into changedValues only when it
                        // belongs to the changed item and that item is checked; otherwise it goes
                        // into trailingValues.
                        if (j == lastColumn)
                        {
                            // The last cell is the changed item's column when totalCount() reaches
                            // it. This also happens when no data item changed, because
                            // totalCount() is then the full count.
                            if (j == (this.totalCount() - 1))
                            {
                                // Item1 owns columns 0 and 1. When it is the only checked item and
                                // is the change, column 1 is the last cell and joins column 0 in
                                // changedValues.
                                if (((this.dataValueItem1.CheckBox.Checked && (this.changeCheckBox != null)) && this.changeCheckBox.Equals(this.dataValueItem1.CheckBox)) && j == 1)
                                {
                                    changedValues = changedValues + valueText + "\r\n";
                                }
                                else if (((this.changeCheckBox != null) && this.changeCheckBox.Checked) && (changedValues == string.Empty))
                                {
                                    // Another data item is the change, it is still checked, and
                                    // changedValues is still empty, so the last cell is that
                                    // item's column and is set apart. With changeCheckBox null or
                                    // unchecked, the next branch files the cell as trailing
                                    // instead.
                                    changedValues = changedValues + valueText + "\r\n";
                                }
                                else if ((changedValues != string.Empty) || (changedValues == string.Empty))
                                {
                                    // Example: items 2 and 3 were checked and item3 was just
                                    // unchecked. totalCount() is then the full count, 1, so cell 0
                                    // is last and goes here, and the row has nothing set apart.
                                    trailingValues = trailingValues + valueText + "\r\n";
                                }
                                else
                                {
                                    changedValues = changedValues + valueText + "\r\n";
                                }
                            }
                            else
                            {
                                // The last cell lies after the changed item's column, so it ends
                                // the trailing segment.
                                trailingValues = trailingValues + valueText + "\r\n";
                            }
                        }
                        else
                        {
                            // When item1 was the change, its two columns, 0 and 1, both go into
                            // the highlighted segment changedValues.
                            if (this.dataValueItem1.CheckBox.Checked && ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.dataValueItem1.CheckBox)))
                            {
                                // Both item1 cells are filed here and the loop moves on; the
                                // position checks below would otherwise place column 0 in
                                // leadingValues.
                                if (j == 0 || j == 1)
                                {
                                    changedValues = changedValues + valueText + delimiter;
                                    continue;
                                }
                            }
                            // Columns before the changed item go into leadingValues, the changed
                            // item's last column goes into changedValues, and columns after it go
                            // into trailingValues. Writing leadingValues, then changedValues, then
                            // trailingValues keeps the column order while letting changedValues be
                            // coloured on its own.
                            if (j == (this.totalCount() - 1))
                            {
                                // Worked example: items 1, 2 and 4 are checked (columns 0 to 3)
                                // and item2 is the change, so totalCount() - 1 is 2. Cells 0 and 1
                                // go to leadingValues, cell 2 to changedValues, and cell 3, the
                                // last, to trailingValues with "\r\n".
                                changedValues = changedValues + valueText + delimiter;
                            }
                            else if (j > (this.totalCount() - 1))
                            {
                                trailingValues = trailingValues + valueText + delimiter;
                            }
                            else
                            {
                                leadingValues = leadingValues + valueText + delimiter;
                            }
                        }
                    }
                    // With tags on, each data row starts with the data value tag and a delimiter.
                    // Highlighting follows the same rules as the header rows: the whole tag cell
                    // when the tag option changed, and only changedValues when a data item changed.
                    if (this.measurmentSectionItem1.CheckBox.Checked)
                    {
                        if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                        {
                            this.setTextColor();
                            this.strRowData = this.GetDataValueTagName(false) + delimiter;
                            this.AddTextToDataGridView(this.strRowData);
                            this.resetTextColor();
                            this.strRowData = (leadingValues + changedValues) + trailingValues;
                            this.AddTextToDataGridView(this.strRowData);
                        }
                        else if ((this.changeCheckBox != null) && this.checkDataVlueItem())
                        {
                            this.strRowData = (this.GetDataValueTagName(false) + delimiter) + leadingValues;
                            this.AddTextToDataGridView(this.strRowData);
                            this.setTextColor();
                            this.AddTextToDataGridView(changedValues);
                            this.resetTextColor();
                            this.strRowData = trailingValues;
                            this.AddTextToDataGridView(this.strRowData);
                        }
                        else
                        {
                            this.strRowData = (this.GetDataValueTagName(false) + delimiter) + ((leadingValues + changedValues) + trailingValues);
                            this.AddTextToDataGridView(this.strRowData);
                        }
                    }
                    else if ((this.changeCheckBox != null) && this.changeCheckBox.Equals(this.measurmentSectionItem1.CheckBox))
                    {
                        // Tags off and the tag option is the change: the whole data row follows
                        // setTextColor, as the header rows do in the same case.
                        this.setTextColor();
                        this.strRowData = (leadingValues + changedValues) + trailingValues;
                        this.AddTextToDataGridView(this.strRowData);
                    }
                    else if ((this.changeCheckBox != null) && this.checkDataVlueItem())
                    {
                        // Tags off and a data item is the change: the same three-piece write,
                        // without a tag cell.
                        this.strRowData = leadingValues;
                        this.AddTextToDataGridView(this.strRowData);
                        this.setTextColor();
                        this.AddTextToDataGridView(changedValues);
                        this.resetTextColor();
                        this.strRowData = trailingValues;
                        this.AddTextToDataGridView(this.strRowData);
                    }
                    else
                    {
                        // No relevant change: the row is written in one piece.
                        this.strRowData = (leadingValues + changedValues) + trailingValues;
                        this.AddTextToDataGridView(this.strRowData);
                    }
                }
            }
        }
    }
}
