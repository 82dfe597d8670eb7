/*
 * Builds a text preview of a CSV export from the form's check boxes and radio buttons, writing the
 * identification, setup and measurement sections into rich text boxes. SetDelimiter and
 * SetQuotation first turn the selected options into the delimiter and quote fields. Every writer
 * then formats each value through GetFormattedData, which quotes only non-numeric text. The
 * identification and setup writers walk flat value arrays in which a "\r\n" entry closes one
 * item's values, so a cursor moved past each run keeps labels and values paired. The
 * changeCheckBox field names the control just changed, and writers highlight its output; the
 * default-values handler clears it and detaches all change handlers before rebuilding the whole
 * preview.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Agilent.B1500.ApplicationTest.ServiceInterface;
using Agilent.B1500.Test.Operation;
using Agilent.B1500.Test.Methods.ServiceInterface;
using Agilent.B1500.Test.Bench.ServiceInterface;
using Agilent.B1500.Test.Products.ServiceInterface;
using Agilent.B1500.Analysis.Methods.ServiceInterface;
using Agilent.B1500.Transport;
using Agilent.B1500.Transport.ServiceInterface;
using Agilent.B1500.Transport.CSVExport.ServiceInterface;
using Agilent.B1500.Profile;
using Agilent.B1500.Nls;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives;


namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// CSVSettings.cs
    /// Agilent.B1500.Test.Operation provides CSV settings UI. 
    /// </summary>
    public partial class CSVSettings : System.Windows.Forms.Form
    {
        #region public 

        #region IdentificationSection

        /// <summary>
        /// Get the tag name format for DUT Parameters based on UseCompatibilityMode.
        /// </summary>
        /// <param name="bCompatibilityMode">True means Compatibility Mode enabled else false. </param>
        /// <returns>name format</returns>
        public static string GetDUTParameterTagName(bool bCompatibilityMode)
        {
            // Compatibility mode gives the tag without a space, "DUTParameter"; otherwise it is
            // "DUT Parameter". The setup writers in this class always pass false, so their lines
            // use the spaced form.
            string strName = string.Empty;
            if (bCompatibilityMode)
            {
                strName = "DUTParameter";
            }
            else
            {
                strName =  "DUT Parameter";
            }
            return strName;
        }


        /// <summary>
        /// Get the tag name format for Test Parameters based on UseCompatibilityMode.
        /// </summary>
        /// <param name="bCompatibilityMode">True means Compatibility Mode enabled else false. </param>
        /// <returns>name format</returns>
        public static string GetTestParameterTagName(bool bCompatibilityMode)
        {
            // Same pattern as the DUT tag: "TestParameter" in compatibility mode, "Test Parameter"
            // otherwise. WriteFormattedTestParametersData asks for the spaced form.
            string strName = string.Empty;
            if (bCompatibilityMode)
            {
                strName = "TestParameter";
            }
            else
            {
                strName = "Test Parameter";
            }
            return strName;
        }


        /// <summary>
        /// Get the tag name format for AnalysisParameters based on UseCompatibilityMode.
        /// </summary>
        /// <param name="bCompatibilityMode">True means Compatibility Mode enabled else false. </param>
        /// <returns>name format</returns>
        public static string GetAnalysisParameterTagName(bool bCompatibilityMode)
        {
            // The tag word differs from the method name: the result is "AnalysisSetup" or
            // "Analysis Setup". WriteFormattedAnalysisParametersData prefixes analysis lines with
            // the spaced form.
            string strName = string.Empty;
            if (bCompatibilityMode)
            {
                strName = "AnalysisSetup";
            }
            else
            {
                strName = "Analysis Setup";
            }
            return strName;
        }

        #endregion IdentificationSection

        #region Measurement Data Section

        /// <summary>
        /// Get the name format of Data Dimension 1 for compatibility mode (15.2)
        /// </summary>
        /// <returns>name format</returns>
        public string GetDimension1TagName()
        {
            // Returns the same constant on every call; there is no mode switch for this tag.
            string strName = "Dimension1";
            return strName;
        }


        /// <summary>
        /// Get the name format of Data Dimension 2 for compatibility mode(15.2)
        /// </summary>
        /// <returns>name format</returns>
        public string GetDimension2TagName()
        {
            // Constant tag, like the first dimension's, with no spaced variant.
            string strName = "Dimension2";
            return strName;
        }


        /// <summary>
        /// Get the tag name format for Data Name based on UseCompatibilityMode(15.2)
        /// </summary>
        /// <param name="bCompatibilityMode">True means Compatibility Mode enabled else false. </param>
        /// <returns>name format</returns>
        public string GetDataNamesTagName(bool bCompatibilityMode)
        {
            // Compatibility mode drops the space: "DataName" versus "Data Name".
            string strName = string.Empty;

            if (bCompatibilityMode)
            {
                strName = "DataName";
            }
            else
            {
                strName = "Data Name";
            }
            return strName;
        }


        /// <summary>
        /// Get the tag name format for Data Unit based on UseCompatibilityMode(15.2)
        /// </summary>
        /// <param name="bCompatibilityMode">True means Compatibility Mode enabled else false. </param>
        /// <returns>name format</returns>
        public string GetDataUnitTagName(bool bCompatibilityMode)
        {
            // "DataUnit" in compatibility mode, "Data Unit" otherwise.
            string strName = string.Empty;
            if (bCompatibilityMode)
            {
                strName = "DataUnit";
            }
            else
            {
                strName = "Data Unit";
            }
            return strName;
        }


        /// <summary>
        /// Get the tag name format for Data Value based on UseCompatibilityMode(15.2)
        /// </summary>
        /// <param name="bCompatibilityMode">True means Compatibility Mode enabled else false. </param>
        /// <returns>name format</returns>
        public string GetDataValueTagName(bool bCompatibilityMode)
        {
            // "DataValue" in compatibility mode, "Data Value" otherwise.
            string strName = string.Empty;
            if (bCompatibilityMode)
            {
                strName = "DataValue";
            }
            else
            {
                strName = "Data Value";
            }
            return strName;
        }

        #endregion Measurement Data Section
        #endregion
        #region private

        #region Identification section



        #endregion Identification section
        #region Setup section



        #endregion Setup section


        #region private functions

        /// <summary>
        /// Delimiters action
        /// </summary>
        private void SetDelimiter()
        {
            // The writers put the delimiter field between values, so this must run before any of
            // them. A delimiter kind other than Comma, Space or Tab falls back to a comma.
            Agilent.B1500.Transport.CSVExport.ServiceInterface.EDelimiter type = GetCurrentDelimiter();

            switch (type)
            {
                case Agilent.B1500.Transport.CSVExport.ServiceInterface.EDelimiter.Comma:
                    delimiter = ",";

                    break;
                case Agilent.B1500.Transport.CSVExport.ServiceInterface.EDelimiter.Space:
                    delimiter = " ";

                    break;
                case Agilent.B1500.Transport.CSVExport.ServiceInterface.EDelimiter.Tab:
                    delimiter = "\t";
                    break;
                default:
                    delimiter = ",";

                    break;
            }
        }

        /// <summary>
        /// Quatation action
        /// </summary>
        private void SetQuotation()
        {
            // Both quote fields are set together, so each value is wrapped symmetrically. For a
            // quotation kind outside the three listed, the switch leaves both fields with their
            // previous contents.
            Agilent.B1500.Transport.CSVExport.ServiceInterface.EQuotation type = GetCurrentQuotation();

            switch (type)
            {
                case Agilent.B1500.Transport.CSVExport.ServiceInterface.EQuotation.SingleQuote:
                    prefixQuotation = "'";
                    suffixQuotation = "'";

                    break;
                case Agilent.B1500.Transport.CSVExport.ServiceInterface.EQuotation.DoubleQuote:
                    prefixQuotation = "\"";
                    suffixQuotation = "\"";

                    break;
                case Agilent.B1500.Transport.CSVExport.ServiceInterface.EQuotation.NoQuote:
                    prefixQuotation = String.Empty;
                    suffixQuotation = String.Empty;

                    break;
                default:

                    break;
            }
        }


        /// <summary>
        /// IsDelimiterOrNewLine function
        /// </summary>
        /// <param name="strVal">string value </param>
        /// <returns>bool value</returns>
        private bool IsDelimiterOrNewLine(string strVal)
        {
            // Returns true as soon as any entry of excludeOptions occurs anywhere in strVal. An
            // empty excludeOptions array gives false. GetFormattedData uses this to decide whether
            // an unquoted value still needs double quotes.
            bool bRet = false;
            int count = excludeOptions.Length;
            
            for (int i = 0; i < count; i++)
            {
                if (strVal.IndexOf(excludeOptions[i]) >= 0)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }


        /// <summary>
        /// IsNumeric function
        /// </summary>
        /// <param name="strData">string value </param>
        /// <returns>bool value</returns>
        private bool IsNumeric(string strData)
        {
            // A value counts as numeric if it parses as a double with NumberStyles.Float and the
            // invariant culture. "1.5E-3", "-2" and " 7 " count as numeric. "1,5" does not,
            // because that style allows no group separators and the invariant decimal separator is
            // a dot. Any exception from the parse, including one for null input, is caught and
            // gives false.
            bool bRet = true;
            try
            {
                double.Parse(strData, NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Get formatted values based on data type(15.2)
        /// </summary>
        /// <param name="strData">string value</param>
        /// <returns>string value</returns>
        private string GetFormattedData(string strData)
        {
            string strRet;
            // Numbers pass through unquoted whatever the quotation setting. Example with
            // DoubleQuote: "Vg" becomes "\"Vg\"" and "0.5" stays "0.5".
            strRet = strData;
            if (IsNumeric(strData) == false)
            {
                if (GetCurrentQuotation() != Agilent.B1500.Transport.CSVExport.ServiceInterface.EQuotation.NoQuote)
                {
                    strRet = (prefixQuotation + strData + suffixQuotation);
                }
                else
                {
                    // With NoQuote chosen, text that contains an excludeOptions entry is still
                    // wrapped, always in double quotes rather than the configured quote strings.
                    if (IsDelimiterOrNewLine(strData))
                    {
                        strRet = "\"" + strData + "\"";
                    }
                    else
                    {
                        strRet = strData;
                    }
                }
            }
            // Trim runs after quoting, so only whitespace outside any quotes is removed. For
            // example, " 7 " is numeric and comes back as "7".
            return strRet.Trim();
        }

        /// <summary>
        /// Move the identification cursor past the next end of line entry
        /// </summary>
        /// <param name="j">current cursor</param>
        /// <returns>cursor of the next item</returns>
        private int SkipIdentificationItem(int j)
        {
            // Returns the index just past the next "\r\n". Example: for values
            // {"A","B","\r\n","C","\r\n"} and j = 0, the loop stops at 2 and returns 3, the start
            // of the next item. With no "\r\n" left it returns Length + 1. After that, every item
            // loop's j < Length test fails and later items write nothing.
            while (j < IndentificationValue.Length && IndentificationValue[j].Equals("\r\n") == false)
            {
                j++;
            }
            return j + 1;
        }


        #endregion private functions

        #region Default Values

        /// <summary>
        /// Resets every option to its default and rebuilds the whole preview. The current cursor is
        /// saved first so that the finally block can restore it after the wait cursor.
        /// </summary>
        private void dfltBtn_Click(object sender, System.EventArgs e)
        {
            //Waitcursor
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // -------------- < RemoveHandler > -------------- //
            changeCheckBox = null;
            // Together with clearing changeCheckBox, this makes the writers below skip every
            // highlight branch, since each one first tests changeCheckBox != null.
            changeRadio = null;
            // While the handlers are detached, RefreshDefaultValues can change these controls
            // without any of them calling CheckBox_CheckedChanged or RadioButton_CheckedChanged.
            // Removing a delegate that is not attached does nothing. Every control in this list
            // must also appear in the re-attach list below, or it stops updating the preview or
            // ends up subscribed twice.
            this.measurmentSectionItem1.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.measurmentSectionItem2.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.measurmentSectionItem3.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.measurmentSectionItem4.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.rowWise.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.columnWise.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.dataValueItem1.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem2.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem3.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem4.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem5.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem6.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem7.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem8.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSaveWith.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.identificationDoNotSave.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.identificationSaveAsSeparate.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.identificationSectionItem1.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem2.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem3.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem4.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem5.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem6.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem7.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem8.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem9.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem10.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.setupDataSaveWith.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupDataDoNotSave.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupDataSaveAsSeparate.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupSectionItem1.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem2.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem3.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem4.CheckBox.CheckedChanged -= new System.EventHandler(this.CheckBox_CheckedChanged);
            this.commaDelimiter.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.tabDelimiter.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.spaceDelimiter.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);  
            this.singleQuote.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.doubleQuote.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);
            this.noQuote.CheckedChanged -= new System.EventHandler(this.RadioButton_CheckedChanged);                        
            // -------------- < end> -------------- // 
            
            #region Default values
            // GetDefaultValues
            RefreshDefaultValues();

            #endregion Default values
            // -------------- < Add Handler with WriteFormattedData in last> -------------- //
            this.measurmentSectionItem1.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // Handlers are attached again only after the defaults are in place, so later user
            // changes update the preview. This list mirrors the removal list control for control.
            this.measurmentSectionItem2.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.measurmentSectionItem3.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.measurmentSectionItem4.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.rowWise.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.columnWise.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.dataValueItem1.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem2.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem3.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem4.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem5.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem6.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem7.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.dataValueItem8.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSaveWith.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.identificationDoNotSave.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.identificationSaveAsSeparate.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.identificationSectionItem1.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem2.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem3.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem4.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem5.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem6.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem7.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem8.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem9.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.identificationSectionItem10.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.setupDataSaveWith.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupDataDoNotSave.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupDataSaveAsSeparate.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.setupSectionItem1.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem2.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem3.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.setupSectionItem4.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            this.commaDelimiter.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.tabDelimiter.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.spaceDelimiter.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);           
            this.singleQuote.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.doubleQuote.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            this.noQuote.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
           
            // -------------- < end> -------------- //
            try
            {
                #region Controls
                //// Identification Section
                EnableIdentificationsectionControls(true, GetParametersSelectionEnable());

                //// SetupSection
                EnableSetupsectionControls(true);
                #endregion  Controls

                #region Data source
                // The writers only append, so all three preview boxes are emptied first; otherwise
                // the default preview would follow the old text.
                textBoxAll.Clear();
                textBoxSeparate.Clear();
                textBoxMain.Clear();
                //
                // Set delimiter and quotation values
                //
                SetDelimiter();
                // SetQuotation must also come before the writers, which read prefixQuotation and
                // suffixQuotation through GetFormattedData.
                SetQuotation();

                // Writing Identification data
                WriteFormattedIdentificationSectionData();
                // Writing SetupData
                WriteSetupDataSection();
                // Writing Measurement data
                WriteMeasurementdataSection();
                //
                // after the default,change the txtpreview data type,or if not it will apear when save button enable
                previewType();
                #endregion Data source
            }
            finally
            {
                // Restores the cursor saved on entry, even if a writer throws.
                Cursor.Current = cur;
            }
        }


        #endregion Default Values
        #region Identification Section

        /// <summary>
        /// With DoNotSave checked, the section's controls are disabled; otherwise they are enabled.
        /// In the first branch the second argument is always false, because
        /// GetParametersSelectionEnable also returns false when DoNotSave is checked.
        /// </summary>
        private void identifcationSection_CheckedChanged(object sender, System.EventArgs e)
        {
            if (identificationDoNotSave.Checked)
            {
                EnableIdentificationsectionControls(false, GetParametersSelectionEnable());
            }
            else
            {
                EnableIdentificationsectionControls(true, GetParametersSelectionEnable());
            }
        }

        private bool GetParametersSelectionEnable()
        {
            // The || chain short-circuits, so preference is dereferenced only when it is not null.
            // Parameter selection is enabled only when the section is saved and the Parameters
            // column is visible in the preferences.
            if (identificationDoNotSave.Checked || preference == null || !preference.UserPreferenceData.TestResult.Columns.Parameters.Visible)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion Identification Section

        #region Setup Data Section

        private void setupSection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Enables the setup section's controls unless setupDataDoNotSave is checked.
            if (setupDataDoNotSave.Checked)
            {
                EnableSetupsectionControls(false);
            }
            else
            {
                EnableSetupsectionControls(true);
            }
        }

        #endregion Setup Data Section
        #region Measurement Data Section



        #region Write Formatted IdentificationData Values

        /// <summary>
        /// Write formatted IdentificationData values
        /// </summary>
        private void WriteFormattedIdentificationSectionData()
        {
            // Writes nothing when the identification section is not saved. Case i of the switch
            // reads identificationSectionItem(i+1) and label IndentificationItem[i], and consumes
            // one "\r\n"-terminated run of IndentificationValue in the same order.
            if (identificationDoNotSave.Checked == false)
            {
                string strLineData = string.Empty;
                string strData = string.Empty;
                
                // Indices of IndentificationItem past 9 match no case, so they leave strLineData
                // empty and write nothing.
                int len = IndentificationItem.Length;
                bool isNewLine = false;
                // j is the read position in IndentificationValue and carries over from item to
                // item. Every case must move it past exactly one run, checked or not; otherwise
                // later labels would get the wrong values.
                int j = 0;
                //
                // Write the IndentificationData details
                //
                for (int i = 0; i < len; i++)
                {
                    switch (i)
                    {
                        case 0:
                            #region DUT Name

                            // Builds the line by appending the delimiter and the formatted value
                            // for each entry up to the run's "\r\n", which is appended too.
                            // Example with a comma and double quotes: values {"D1","\r\n"} give
                            // ",\"D1\"\r\n", and the label is put in front. A run that reaches the
                            // end of the array without "\r\n" gives a line with no line end.
                            if (identificationSectionItem1.CheckBox.Checked)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        // The increment is needed because break skips the for
                                        // loop's own j++. Without it, the next item would start on
                                        // this "\r\n" and read an empty run.
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;

                                // When this check box is the one just changed, setTextColor is
                                // called before the line is added; resetTextColor follows the add
                                // below.
                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem1.CheckBox))
                                {setTextColor();}                                
                            }
                            else
                            {
                                // Skipping an unchecked item advances the cursor past its "\r\n",
                                // whatever the number of its values.
                                j = SkipIdentificationItem(j);
                            }

                            #endregion DUT Name
                            break;
                        case 1:
                            #region Operator

                            // Same run-reading pattern as case 0, for the second check box and
                            // label.
                            if (identificationSectionItem2.CheckBox.Checked)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;
                                
                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem2.CheckBox))
                                { setTextColor(); }
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }

                            #endregion Operator
                            break;
                        case 2:
                            #region DateTimeStamp

                            if (identificationSectionItem3.CheckBox.Checked)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;
                               
                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem3.CheckBox))
                                { setTextColor(); }
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }

                            #endregion DateTimeStamp
                            break;
                        case 3:
                            #region TimeTaken

                            if (identificationSectionItem4.CheckBox.Checked)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;

                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem4.CheckBox))
                                { setTextColor(); }                                
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }

                            #endregion TimeTaken
                            break;
                        case 4:
                            #region ModuleList

                            if (identificationSectionItem5.CheckBox.Checked)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;
                                
                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem5.CheckBox))
                                { setTextColor(); }                                
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }

                            #endregion ModuleList
                            break;
                        case 5:
                            #region MeasurementList

                            if (identificationSectionItem6.CheckBox.Checked)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;
                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem6.CheckBox))
                                { setTextColor(); }
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }

                            #endregion MeasurementList
                            break;
                        case 6:
                            #region PlotDataList

                            if (identificationSectionItem7.CheckBox.Checked)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;
                                
                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem7.CheckBox))
                                { setTextColor(); }
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }

                            #endregion PlotDataList
                            break;
                        case 7:
                            #region TriggerList

                            if (identificationSectionItem8.CheckBox.Checked)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;
                               
                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem8.CheckBox))
                                { setTextColor(); }
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }

                            #endregion TriggerList
                            break;
                        case 8:
                            #region TestParameterList

                            if (identificationSectionItem9.CheckBox.Checked)
                            {                                
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData += IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;

                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem9.CheckBox))
                                { setTextColor(); }
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }

                            #endregion TestParameterList
                            break;

                        case 9:
                            #region DUTParameterList

                            // The parameter list is written only when the Parameters column is
                            // visible in the preferences. Otherwise it is skipped just like an
                            // unchecked item, and the cursor still advances past its "\r\n".
                            if (identificationSectionItem10.CheckBox.Checked && preference != null && preference.UserPreferenceData.TestResult.Columns.Parameters.Visible)
                            {
                                for (; j < IndentificationValue.Length; j++)
                                {
                                    if (IndentificationValue[j].Equals("\r\n") == false)
                                    {
                                        //
                                        // Append Data
                                        //
                                        strData += delimiter + GetFormattedData(IndentificationValue[j]);
                                    }
                                    else
                                    {
                                        //
                                        // Append end of Line character
                                        //
                                        strData +=  IndentificationValue[j];
                                        j++;
                                        break;
                                    }
                                }
                                strLineData = IndentificationItem[i] + strData;
                               
                                if (changeCheckBox != null && changeCheckBox.Equals(identificationSectionItem10.CheckBox))
                                { setTextColor(); }
                            }
                            else
                            {
                                j = SkipIdentificationItem(j);
                            }
                            #endregion DUTParameterList
                            break;
                    }

                    if (isNewLine == false) // all checkbox
                    {
                        #region Append to TextPreview

                        // Only a non-empty line is written. Unchecked items and indices without a
                        // case leave strLineData empty.
                        if (strLineData.Length > 0)
                        {
                            //
                            // Write to Text Preview
                            //
                            if (identificationSaveAsSeparate.Checked)
                            {
                                // Save-as-separate sends identification lines to textBoxSeparate;
                                // otherwise they go through textBoxAddText.
                                textBoxSeparateAddText(strLineData);
                            }
                            else
                            {
                                textBoxAddText(strLineData);
                            }
                            // resetTextColor follows every add, so a highlight set for the changed
                            // item does not carry over to the next line.
                            resetTextColor();
                        }

                        #endregion Append to TextPreview                                
                    }
                    //
                    // Reset Variables
                    //
                    strLineData = string.Empty;
                    // The per-item buffers are cleared so that each line holds only its own label
                    // and values.
                    strData = string.Empty;
                    isNewLine = false;
                } // For loop
            } // if false
        }

        #endregion Write Formatted IdentificationData Values
        #region Write the SetupData Values

        /// <summary>
        /// Write formatted SetupData
        /// </summary>
        private void WriteSetupDataSection()
        {
            // Runs the three setup writers in a fixed order: test and application parameters, then
            // DUT parameters, then analysis parameters. setupSectionItem1 is not one of these
            // parts; WriteFormattedParameters reads it to decide whether each line starts with a
            // tag.
            if (setupDataDoNotSave.Checked == false)
            {

                if (setupSectionItem2.CheckBox.Checked)
                {
                    WriteFormattedTestParametersData();
                }
                if (setupSectionItem3.CheckBox.Checked)
                {
                    WriteFormattedDUTParameterData();
                }
                if (setupSectionItem4.CheckBox.Checked)
                {
                    WriteFormattedAnalysisParametersData();
                }
            }
        }


        /// <summary>
        /// Write Test And Application  Parameters Data
        /// </summary>
        private void WriteFormattedTestParametersData()
        {
            // The prefix for each line is the spaced tag followed by the delimiter, e.g. "Test
            // Parameter," with a comma.
            string strInsertText = GetTestParameterTagName(false) + delimiter;
            
            if (changeCheckBox != null)
            {
                // && binds tighter than ||, so the condition means: item1 was the change and is
                // now unchecked, or item2 was the change. In those cases setTextColor comes before
                // the writes. When item1 was just checked, WriteFormattedParameters recolours the
                // tag occurrences itself instead.
                if (changeCheckBox.Equals(setupSectionItem1.CheckBox) && !setupSectionItem1.CheckBox.Checked || changeCheckBox.Equals(setupSectionItem2.CheckBox))
                {
                    setTextColor();
                    WriteFormattedParameters(TestParametersItem, TestParametersValue, strInsertText);
                    setTextColor();
                    WriteFormattedParameters(AppTestParametersItem, AppTestParametersValue, strInsertText);
                }
                else
                {
                    // Test parameters are written before application test parameters, and both use
                    // the same tag.
                    WriteFormattedParameters(TestParametersItem, TestParametersValue, strInsertText);
                    WriteFormattedParameters(AppTestParametersItem, AppTestParametersValue, strInsertText);
                }
            }
            else
            {
                WriteFormattedParameters(TestParametersItem, TestParametersValue, strInsertText);
                WriteFormattedParameters(AppTestParametersItem, AppTestParametersValue, strInsertText);
            }
            // resetTextColor runs on every path, so the next setup writer starts from the normal
            // colour.
            resetTextColor();
        }


        /// <summary>
        /// Write Formatted DUT Parameters data 
        /// </summary>
        private void WriteFormattedDUTParameterData()
        {
            if (changeCheckBox != null)
            {
                // Same highlight rule as for test parameters, with setupSectionItem3 as this
                // section's own check box.
                if (changeCheckBox.Equals(setupSectionItem1.CheckBox) && !setupSectionItem1.CheckBox.Checked || changeCheckBox.Equals(setupSectionItem3.CheckBox))
                { setTextColor(); }               
            }

            // DUT lines get "DUT Parameter" plus the delimiter as their tag.
            string strInsertText = GetDUTParameterTagName(false) + delimiter;
            WriteFormattedParameters(DUTParametersItem, DUTparamatersValue, strInsertText);
            resetTextColor();
        }


        /// <summary>
        /// Write Formatted Analysis Parameters data
        /// </summary>
        private void WriteFormattedAnalysisParametersData()
        {
            if (changeCheckBox != null)
            {
                // Same highlight rule, with setupSectionItem4 as this section's own check box.
                if (changeCheckBox.Equals(setupSectionItem1.CheckBox) && !setupSectionItem1.CheckBox.Checked ||changeCheckBox.Equals(setupSectionItem4.CheckBox))
                { setTextColor(); }            
            } 
            
            string strInsertText = GetAnalysisParameterTagName(false) + delimiter;
            WriteFormattedParameters(AnalysisItem, AnalysisValue, strInsertText);
            resetTextColor();
        }


        /// <summary>
        /// Write Test And Application Parameters formatted values
        /// </summary>
        /// <param name="item">string Array item</param>
        /// <param name="itemParameters">string AppTest Parameters</param>
        /// <param name="strTag">string value</param>
        private void WriteFormattedParameters(string[] item, string[] itemParameters,
            string strTag)
        {
            // With setupSectionItem1 checked, each line begins with strTag; otherwise it begins
            // with the bare item name. In both branches item[j] is paired with the next
            // "\r\n"-terminated run of itemParameters. That run is read through countEOF, which
            // carries over from one item to the next.
            if (setupSectionItem1.CheckBox.Checked)
            {
                string strData = string.Empty;
                int len = item.Length;
                int j = 0;
                int countEOF = 0;
                // Example with a comma, tag "Test Parameter," and items {"Vd","Vg"} with values
                // {"1","\r\n","0","2","\r\n"}: the result is "Test Parameter,Vd,1\r\nTest
                // Parameter,Vg,0,2\r\n". Items left over once the values run out get only their
                // tag and name, with no line end.
                for (; j < len; j++)
                {
                    strData += strTag + item[j];
                    while (countEOF < itemParameters.Length)
                    {
                        if (!itemParameters[countEOF].Equals("\r\n"))
                        {
                            //
                            // Append Data
                            //
                            strData += delimiter + GetFormattedData(itemParameters[countEOF]);
                        }
                        else
                        {
                            //
                            // Append end of Line character
                            //
                            strData += itemParameters[countEOF];
                            // countEOF is advanced here as well because break bypasses the
                            // increment at the bottom of the loop.
                            countEOF++;
                            break;
                        }
                        countEOF++;
                    }

                }

                #region Store in Textbox for preview

                // All lines from one call are added in a single text call, to textBoxSeparate when
                // the setup section is saved separately.
                if (setupDataSaveAsSeparate.Checked)
                {
                    textBoxSeparateAddText(strData);
                }
                else
                {
                    textBoxAddText(strData);
                }

                #endregion Store in Textbox for preview

                // When item1 (the tag switch) was the change and is now checked, every occurrence
                // of strTag is shown in bold red. RichTextBox.Find returns the index of the next
                // match at or after index, or -1, and selects the match, so SelectionColor and
                // SelectionFont apply to that text.
                if (changeCheckBox != null)
                {
                    if (changeCheckBox.Equals(setupSectionItem1.CheckBox) == true)
                    {
                        int index = 0;
                        #region  when SaveAsSeprate
                        if (setupDataSaveAsSeparate.Checked)
                        {
                            while (true)
                            {
                                index = textBoxSeparate.Find(strTag, index, RichTextBoxFinds.None);
                                
                                // A failed search returns from the whole method, not just from
                                // this loop.
                                if (index < 0)
                                {
                                    return;
                                }
                                textBoxSeparate.SelectionColor = Color.Red;

                                Font font = new Font("Tahoma", 10, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
                                {
                                    textBoxSeparate.SelectionFont = font;
                                }
                                // Searching again from one past the match start finds every later
                                // occurrence.
                                index += 1;
                            }
                        }
                        #endregion
                        #region when identificationSaveAsSeparate
                        // textBoxMain is searched when either section is saved separately.
                        if (identificationSaveAsSeparate.Checked || setupDataSaveAsSeparate.Checked)
                        {
                            while (true)
                            {
                                index = textBoxMain.Find(strTag, index, RichTextBoxFinds.None);
                                
                                if (index < 0)
                                {
                                    return;
                                }
                                textBoxMain.SelectionColor = Color.Red;

                                Font font = new Font("Tahoma", 10, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
                                {
                                    textBoxMain.SelectionFont = font;
                                }
                                index += 1;
                            }
                        }
                        #endregion
                        #region when save with
                        // textBoxAll is searched with the same loop.
                        while (true)
                        {
                            index = textBoxAll.Find(strTag, index, RichTextBoxFinds.None);

                            if (index < 0)
                            {
                                return;
                            }
                            textBoxAll.SelectionColor = Color.Red;

                            Font font = new Font("Tahoma", 10, FontStyle.Bold); // not disposed: Mono's RichTextBox keeps using the Font it is given
                            {
                                textBoxAll.SelectionFont = font;
                            }
                            index += 1;
                        }
                        #endregion
                    }
                }
            }
            else
            {
                // Untagged form: each line starts with the item name itself, e.g. "Vd,1\r\n" for
                // the example above, and no recolouring is done.
                string strData = string.Empty;
                int len = item.Length;
                int j = 0;
                int countEOF = 0;
                for (; j < len; j++)
                {
                    strData += item[j];

                    while (countEOF < itemParameters.Length)
                    {
                        if (itemParameters[countEOF].Equals("\r\n") == false)
                        {
                            //
                            // Append Data
                            //
                            strData += delimiter + GetFormattedData(itemParameters[countEOF]);
                        }
                        else
                        {
                            //
                            // Append end of Line character
                            //
                            strData += itemParameters[countEOF];
                            countEOF++;
                            break;
                        }
                        countEOF++;
                    }
                }

                #region Store in Textbox for preview

                if (setupDataSaveAsSeparate.Checked)
                {
                    textBoxSeparateAddText(strData);
                }
                else
                {
                    textBoxAddText(strData);
                }

                #endregion Store in Textbox for preview
            }
        }
        #endregion Write the SetupData Values

        #region Write the Measurement Data


        /// <summary>
        /// Write MeasurementdataSection
        /// </summary>
        private void WriteMeasurementdataSection()
        {
            // checkCount is a running weight of the checked data items. Item 1 counts 2 and items
            // 2 to 7 count 1 each, so it ranges from 0 to 8.
            int checkCount = 0;
            // The accumulator fields are cleared before any measurement writer runs, so a rebuild
            // does not carry text over from the previous preview.
            strDimension1 = string.Empty;
            strLastDimension1 = string.Empty;
            strAddDimension1 = string.Empty;
            strDimension2 = string.Empty;
            strLastDimension2 = string.Empty;
            strAddDimension2 = string.Empty;
            strDataNames = string.Empty;
            strLastDataNames = string.Empty;
            strAddDataNames = string.Empty;
            strDataUnits = string.Empty;
            strLastDataUnits = string.Empty;
            strAddDataUnits = string.Empty;
            strRowData = string.Empty;
            if (dataValueItem1.CheckBox.Checked)
            {
                checkCount += 2;

                // In row-wise mode without item 8, each checked item's names and units are passed
                // on at once, together with the running count including that item. For example,
                // with items 1, 3 and 5 checked the calls get 2, 3 and 4.
                if (rowWise.Checked && !dataValueItem8.CheckBox.Checked)
                {
                    WriteRowWiseFormattedValues(XYGraphName, XYGraphUnit, checkCount, dataValueItem1);
                }

            }

            if (dataValueItem2.CheckBox.Checked)
            {
                checkCount++;
                if (rowWise.Checked && !dataValueItem8.CheckBox.Checked)
                {
                    WriteRowWiseFormattedValues(ListDisplayName, ListDisplayUnit, checkCount,
                        dataValueItem2);
                }
            }

            if (dataValueItem3.CheckBox.Checked)
            {
                checkCount++;
                if (rowWise.Checked && !dataValueItem8.CheckBox.Checked)
                {
                    WriteRowWiseFormattedValues(ParameterDisplayName, ParameterDisplayUnit,checkCount, dataValueItem3);
                }
            }

            if (dataValueItem4.CheckBox.Checked)
            {
                checkCount++;
                if (rowWise.Checked && !dataValueItem8.CheckBox.Checked)
                {
                    WriteRowWiseFormattedValues(UserFunctionName, UserFunctionUnit, checkCount,
                        dataValueItem4);
                }
            }

            if (dataValueItem5.CheckBox.Checked)
            {
                checkCount++;
                if (rowWise.Checked && !dataValueItem8.CheckBox.Checked)
                {
                    WriteRowWiseFormattedValues(AnalysisFunctionName, AnalysisFunctionUnit, checkCount,
                        dataValueItem5);
                }
            }

            if (dataValueItem6.CheckBox.Checked)
            {
                checkCount++;
                if (rowWise.Checked && !dataValueItem8.CheckBox.Checked)
                {
                    WriteRowWiseFormattedValues(AnyUserFunctionName, AnyUserFunctionUnit, checkCount,
                        dataValueItem6);
                }
            }

            if (dataValueItem7.CheckBox.Checked)
            {
                checkCount++;
                if (rowWise.Checked && !dataValueItem8.CheckBox.Checked)
                {
                    WriteRowWiseFormattedValues(AnyAnalysisFunctionName, AnyAnalysisFunctionUnit,
                        checkCount, dataValueItem7);
                }
            }

            // After all items are counted, one final writer is chosen. Row-wise with item 8 uses
            // the 2-dimensional row writer; row-wise without it calls Write after the per-item
            // calls above. Column-wise picks its 2-dimensional or plain writer the same way. If no
            // item from 1 to 7 is checked, nothing is written even when item 8 is checked. Nothing
            // is written either when neither layout radio button is checked.
            if (checkCount > 0)
            {
                if (rowWise.Checked)
                {
                    if (dataValueItem8.CheckBox.Checked)
                    {
                        WriteRowWiseFormattedValues2Dimensional();
                    }
                    else
                    {
                        Write();
                    }
                }
                else if (columnWise.Checked)
                {
                    if (dataValueItem8.CheckBox.Checked)
                    {
                        WriteColumnWiseFormattedValues2Dimensional();
                    }
                    else
                    {
                        WriteColumnWiseFormattedValues();
                    }
                }
            }
        }


        /// <summary>
        /// Vecter the Check Count
        /// </summary>
        /// <returns>int</returns>
        private int vecterCheckCount()
        {
            // Gives the same weighted total as checkCount in WriteMeasurementdataSection, without
            // writing anything. Example: items 1, 2 and 6 checked give 2 + 1 + 1 = 4.
            int checkCount = 0;
            if (dataValueItem1.CheckBox.Checked)
            {
                checkCount += 2;
            }

            if (dataValueItem2.CheckBox.Checked)
            {
                checkCount++;
            }

            if (dataValueItem3.CheckBox.Checked)
            {
                checkCount++;
            }

            if (dataValueItem4.CheckBox.Checked)
            {
                checkCount++;
            }

            if (dataValueItem5.CheckBox.Checked)
            {
                checkCount++;
            }

            if (dataValueItem6.CheckBox.Checked)
            {
                checkCount++;
            }

            if (dataValueItem7.CheckBox.Checked)
            {
                checkCount++;
            }
        
            return checkCount;
            
        }


        /// <summary>
        /// Total Count
        /// </summary>
        /// <returns>int</returns>
        private int totalCount()
        {
            // Uses the same weights but stops at the changed check box, so the result is the
            // running count up to and including it. Example: items 1, 2 and 5 checked with item 2
            // changed gives 3. If the changed box is unchecked, or changeCheckBox is null or not
            // one of items 1 to 7, the full total is returned.
            int checkCount = 0;
            if (dataValueItem1.CheckBox.Checked)
            {
                checkCount += 2;
                if (changeCheckBox != null && changeCheckBox.Equals(dataValueItem1.CheckBox))
                { return checkCount; }                
            }

            if (dataValueItem2.CheckBox.Checked)
            {
                checkCount++;
                if (changeCheckBox != null && changeCheckBox.Equals(dataValueItem2.CheckBox))
                { return checkCount; }                
            }
            if (dataValueItem3.CheckBox.Checked)
            {
                checkCount++;
                if (changeCheckBox != null && changeCheckBox.Equals(dataValueItem3.CheckBox))
                { return checkCount; }                
            }

            if (dataValueItem4.CheckBox.Checked)
            {
                checkCount++;
                if (changeCheckBox != null && changeCheckBox.Equals(dataValueItem4.CheckBox))
                { return checkCount; }                
            }

            if (dataValueItem5.CheckBox.Checked)
            {
                checkCount++;
                if (changeCheckBox != null && changeCheckBox.Equals(dataValueItem5.CheckBox))
                { return checkCount; } 
            }

            if (dataValueItem6.CheckBox.Checked)
            {
                checkCount++;
                if (changeCheckBox != null && changeCheckBox.Equals(dataValueItem6.CheckBox))
                { return checkCount; }   
            }
            if (dataValueItem7.CheckBox.Checked)
            {
                checkCount++;
                if (changeCheckBox != null && changeCheckBox.Equals(dataValueItem7.CheckBox))
                { return checkCount; }    
            }
        
            return checkCount;
        }

        #endregion Write the Measurement Data
        #endregion
        #endregion
    }
}
