/*
 * Builds a text preview of measurement data written column by column and shows it in a grid, and
 * keeps the sample sheet-name label in step with the file-name check boxes. The column writers
 * first make an optional tag header row, then call the column helpers once for each checked data
 * value group. The helpers fill sample rows with stepped integers. All text goes through
 * AddTextToDataGridView, which holds partial text in rowBuffer until a "\r\n" ends a row, so one
 * grid row can be built from several calls. Only the part that belongs to the check box in
 * changeCheckBox is written between setTextColor and resetTextColor. RowWiseFormattedValues2D
 * instead builds preview strings in the form's dimension, name and unit fields.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.Collections.Generic;
using Agilent.B1500.Test.Operation.Common;
namespace Agilent.B1500.Test.Operation
{
	public partial class ExcelSettings : System.Windows.Forms.Form
	{
	
		#region Declarations
		
		#endregion

		#region open/close
		/// <summary>
		/// Appends the dimension pair (steps1, steps2), formatted names and formatted units for
		/// each entry of listName to one of three field buffers. Before anything has gone into the
		/// "Add" buffers, entries go to strDimension1/2, strDataNames and strDataUnits. Entries for
		/// the check box in changeCheckBox go to the "Add" buffers. Once the "Add" buffers hold
		/// text, later entries go to the "Last" buffers. Each measurement section check box decides
		/// whether its part is built at all.
		/// </summary>
		private void RowWiseFormattedValues2D(string[] listName, string[] listUnit, int lastDataValue, ExtendedCheckBox dataValueCheckBox)
		{
			// If either array is empty, nothing is appended. listUnit is indexed by the positions
			// of listName, so when the unit section is checked it must be at least as long as
			// listName.
			if (listName.Length > 0 && listUnit.Length > 0)
			{
				int count = listName.Length;
				vecterCheckCount();
				// j is the index of the last entry. Only that entry can be written without a
				// trailing delimiter.
				int j = count - 1;
				for (int k = 0; k < count; k++)
				{
					//Dimension1 and 2 values
					if (measurmentSectionItem4.CheckBox.Checked)
					{
						// The last entry ends its line with no delimiter, but only when
						// vecterCheckCount() returns lastDataValue. In every other case each piece
						// is appended with a delimiter after it.
						if (k == j && vecterCheckCount() == lastDataValue)
						{
							if (dataValueItem1.CheckBox.Checked && changeCheckBox != null &&
								changeCheckBox.Equals(dataValueItem1.CheckBox) && k == 1)
							{
								this.strAddDimension1 += steps1.ToString();
								this.strAddDimension2 += steps2.ToString();
							}
							else
							{
								if (changeCheckBox != null && dataValueCheckBox.CheckBox.Checked &&
									changeCheckBox.Equals(dataValueCheckBox.CheckBox))
								{
									if (this.strAddDimension1 == string.Empty ||
										this.strAddDimension2 == string.Empty)
									{
										this.strAddDimension1 += steps1.ToString();
										this.strAddDimension2 += steps2.ToString();
									}
									else
									{
										if (this.strAddDimension1 != string.Empty ||
											this.strAddDimension2 != string.Empty)
										{
											this.strLastDimension1 += steps1.ToString();
											this.strLastDimension2 += steps2.ToString();
										}
										else
										{
											this.strAddDimension1 += steps1.ToString();
											this.strAddDimension2 += steps2.ToString();
										}
									}
								}
								else
								{
									if (this.strAddDimension1 != string.Empty ||
										this.strAddDimension2 != string.Empty)
									{
										this.strLastDimension1 += steps1.ToString();
										this.strLastDimension2 += steps2.ToString();
									}
									else
									{
										if (this.strAddDimension1 == string.Empty ||
											this.strAddDimension2 == string.Empty)
										{
											this.strLastDimension1 += steps1.ToString();
											this.strLastDimension2 += steps2.ToString();
										}
										else
										{
											this.strLastDimension1 += steps1.ToString();
											this.strLastDimension2 += steps2.ToString();
										}
									}
								}
							}
						}
						else
						{
							// For entries that are not the closing entry, the buffer is chosen in
							// this order: the changed data value box goes to "Add", a non-empty
							// "Add" buffer sends the entry to "Last", and otherwise the entry goes
							// to the plain buffers.
							if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
							{
								this.strAddDimension1 += steps1.ToString() + delimiter;
								this.strAddDimension2 += steps2.ToString() + delimiter;
							}
							else if (this.strAddDimension1 != string.Empty ||
								this.strAddDimension2 != string.Empty)
							{
								this.strLastDimension1 += steps1.ToString() + delimiter;
								this.strLastDimension2 += steps2.ToString() + delimiter;
							}
							else
							{
								this.strDimension1 += steps1.ToString() + delimiter;
								this.strDimension2 += steps2.ToString() + delimiter;
							}
						}
					}

					//Data Names Column Names   
					if (measurmentSectionItem2.CheckBox.Checked)
					{
						// Data names follow the same last-entry and buffer rules as the
						// dimensions. Each name is passed through GetFormattedData first.
						if ((k == j && vecterCheckCount() == lastDataValue))
						{
							if (dataValueItem1.CheckBox.Checked && changeCheckBox != null &&
								changeCheckBox.Equals(dataValueItem1.CheckBox) && k == 1)
							{
								this.strAddDataNames += this.GetFormattedData(listName[k].ToString());
							}
							else
							{
								if (dataValueCheckBox.CheckBox.Checked && changeCheckBox != null &&
											changeCheckBox.Equals(dataValueCheckBox.CheckBox) && this.strAddDataNames == string.Empty)
								{
									this.strAddDataNames += this.GetFormattedData(listName[k].ToString());
								}
								else
								{
									if (this.strAddDataNames == string.Empty || this.strAddDataNames != string.Empty)
									{
										this.strLastDataNames += this.GetFormattedData(listName[k].ToString());
									}
									else
									{
										this.strAddDataNames += this.GetFormattedData(listName[k].ToString());
									}
								}
							}
						}
						else
						{
							if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
							{
								this.strAddDataNames += this.GetFormattedData(listName[k].ToString()) + delimiter;
							}
							else if (this.strAddDataNames != string.Empty)
							{
								this.strLastDataNames += this.GetFormattedData(listName[k].ToString()) + delimiter;
							}
							else
							{
								this.strDataNames += this.GetFormattedData(listName[k].ToString()) + delimiter;
							}
						}

					}
					//Data Unit
					if (measurmentSectionItem3.CheckBox.Checked)
					{
						// Data units use the same scheme, with listUnit[k] taken at the same
						// position as the name.
						if ((k == j && vecterCheckCount() == lastDataValue))
						{
							if (dataValueItem1.CheckBox.Checked && changeCheckBox != null &&
								changeCheckBox.Equals(dataValueItem1.CheckBox) && k == 1)
							{
								this.strAddDataUnits += this.GetFormattedData(listUnit[k].ToString());
							}
							else
							{
								if (dataValueCheckBox.CheckBox.Checked && changeCheckBox != null &&
											changeCheckBox.Equals(dataValueCheckBox.CheckBox) && this.strAddDataUnits == string.Empty)
								{
									this.strAddDataUnits += this.GetFormattedData(listUnit[k].ToString());
								}
								else
								{
									if (this.strAddDataUnits == string.Empty || this.strAddDataUnits != string.Empty)
									{
										this.strLastDataUnits += this.GetFormattedData(listUnit[k].ToString());
									}
									else
									{
										this.strAddDataUnits += this.GetFormattedData(listUnit[k].ToString());
									}

								}
							}
						}
						else
						{
							if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
							{
								this.strAddDataUnits += this.GetFormattedData(listUnit[k].ToString()) + delimiter;
							}
							else if (this.strAddDataUnits != string.Empty)
							{
								this.strLastDataUnits += this.GetFormattedData(listUnit[k].ToString()) + delimiter;
							}
							else
							{
								this.strDataUnits += this.GetFormattedData(listUnit[k].ToString()) + delimiter;
							}
						}
					}
				}
			}
		}
	
		/// <summary>
		/// Writes the column-wise preview for one step of the second dimension. When
		/// measurmentSectionItem1 is checked, one header row of tag names goes first, followed by
		/// the rows for each checked data value group.
		/// </summary>
		private void WriteColumnWiseFormattedValues()
		{
			
			string strTag = string.Empty;
			string strData = string.Empty;

			string strDimensionTag = string.Empty;
			string strDataNamesTag= string.Empty;
			string strDataUnitTag= string.Empty;
			string strDataValueTag= string.Empty;

            string strDataB = string.Empty;
            string strDimensionTagB = string.Empty;
            string strDataNamesTagB = string.Empty;
            string strDataUnitTagB = string.Empty;
            string strDataValueTagB = string.Empty;
           
			// The number of data value columns equals steps1, so the header repeats the data value
			// tag that many times.
			int columns=this.steps1;
			if (measurmentSectionItem1.CheckBox.Checked)
			{
				if (measurmentSectionItem4.CheckBox.Checked)
				{
					strDimensionTag = GetDimension1TagName() + delimiter + GetDimension2TagName() + delimiter;
				}
				if (measurmentSectionItem2.CheckBox.Checked)
				{
					strDataNamesTag = GetDataNamesTagName(false) + delimiter;
				}
				if (measurmentSectionItem3.CheckBox.Checked)
				{
					strDataUnitTag = GetDataUnitTagName(false) + delimiter;
				}
				string dataValueTag = GetDataValueTagName(false);
				// With steps1 = 3 and a value tag T, this gives "T,T," and then "T\r\n" after the
				// loop, assuming a comma delimiter. If steps1 is 0 or less, the tag still appears
				// once.
				for (int j = 0; j < columns - 1; j++)
				{
					strDataValueTag = strDataValueTag + dataValueTag + delimiter;
				}
				strDataValueTag = strDataValueTag + dataValueTag + "\r\n";

				// Only the part that belongs to the changed check box is drawn in the highlight
				// colour. The pieces are passed in row order, and AddTextToDataGridView buffers
				// them until the closing "\r\n", so the header still becomes a single grid row.
				if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
				{
					strData = strDimensionTag + strDataNamesTag + strDataUnitTag + strDataValueTag;
					this.setTextColor();
					AddTextToDataGridView(strData);
					this.resetTextColor();
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
				{
					this.setTextColor();
					AddTextToDataGridView(strDimensionTag);
					this.resetTextColor();
					strData = strDataNamesTag + strDataUnitTag + strDataValueTag;
					AddTextToDataGridView(strData);
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
				{
					// The dimension tags are added before the highlighted names, so the cells stay
					// in the same order as in the unhighlighted case.
					AddTextToDataGridView(strDimensionTag);  //during case of change
					this.setTextColor();
					AddTextToDataGridView(strDataNamesTag);
					this.resetTextColor();
					strData = strDataUnitTag + strDataValueTag;
					AddTextToDataGridView(strData);
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
				{
					AddTextToDataGridView(strDimensionTag + strDataNamesTag);
					this.setTextColor();
					AddTextToDataGridView(strDataUnitTag);
					this.resetTextColor();
					AddTextToDataGridView(strDataValueTag);
				}
				else
				{
					strData = strDimensionTag + strDataNamesTag + strDataUnitTag + strDataValueTag;
					AddTextToDataGridView(strData);
				}
			}
			// Groups are written in the fixed order dataValueItem1 to dataValueItem7, and only
			// checked groups are written. Each group passes its own name and unit arrays.
			if (this.dataValueItem1.CheckBox.Checked)
			{
				column(this.XYGraphName, this.XYGraphUnit, this.dataValueItem1);
			}
			if (this.dataValueItem2.CheckBox.Checked)
			{
				column(this.ListDisplayName, this.ListDisplayUnit, this.dataValueItem2);
			}
			if (this.dataValueItem3.CheckBox.Checked)
			{
				column(this.ParameterDisplayName, this.ParameterDisplayUnit, this.dataValueItem3);
			}
			if (this.dataValueItem4.CheckBox.Checked)
			{
				column(this.UserFunctionName, this.UserFunctionUnit, this.dataValueItem4);
			}
			if (this.dataValueItem5.CheckBox.Checked)
			{
				column(this.AnalysisFunctionName, this.AnalysisFunctionUnit, this.dataValueItem5);
			}
			if (this.dataValueItem6.CheckBox.Checked)
			{
				column(this.AnyUserFunctionName, this.AnyUserFunctionUnit, this.dataValueItem6);
			}
			if (this.dataValueItem7.CheckBox.Checked)
			{
				column(this.AnyAnalysisFunctionName, this.AnyAnalysisFunctionUnit, this.dataValueItem7);
			}
		}

		/// <summary>
		/// Adds one preview row for each entry of listName. Each row is made of optional dimension,
		/// name and unit cells followed by steps1 sample values 0 to steps1-1. The row is
		/// highlighted when this group's box is the changed one.
		/// </summary>
		private void column(string[] listName, string[] listUnit, ExtendedCheckBox dataValueCheckBox)
		{
			int columns = this.steps1;
			int rows = listName.Length;
			string results = string.Empty;
			string dataline = string.Empty;
			string strDimension = string.Empty;
			string strDataName = string.Empty;
			string strDataUnit = string.Empty;
			string strDataValue = string.Empty;
			for (int i = 0; i < rows; i++)
			{
				int j = columns - 1;
				dataline = string.Empty;
				strDataValue = string.Empty;
				double dbl;
                string strData = string.Empty;
				results = string.Empty;
				// The sample values are the column indexes. With steps1 = 3 the data line is
				// "0,1,2" (comma delimiter), with no delimiter after the last value.
				for (int k = 0; k < columns; k++)
				{
					dbl = k;
					
					if (IsNanOrInfinity(dbl))
					{
						strData = string.Empty;
					}
					else
					{
						strData = dbl.ToString(CultureInfo.InvariantCulture);
					}
					if (k == j)
					{
						dataline = dataline + strData;
					}
					else
					{
						dataline = dataline + strData + delimiter;
					}
				}
				// The prefix pieces end with a delimiter so they join straight onto the data line.
				// When their section is unchecked they stay empty.
				if (measurmentSectionItem4.CheckBox.Checked)
				{
					strDimension = steps1.ToString() + delimiter + steps2.ToString() + delimiter;
				}
				if (measurmentSectionItem2.CheckBox.Checked)
				{
					strDataName = GetFormattedData(listName[i].ToString()) + delimiter;
				}
				if (measurmentSectionItem3.CheckBox.Checked)
				{
					strDataUnit = GetFormattedData(listUnit[i].ToString()) + delimiter;
				}
				strDataValue = dataline + "\r\n";
				// This follows the same highlight branching as the header. When a section check
				// box has changed, only that section's cell in each row is coloured.
				if (changeCheckBox != null && dataValueCheckBox.CheckBox.Checked && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
				{
					results = strDimension + strDataName + strDataUnit + strDataValue;
					this.setTextColor();
					AddTextToDataGridView(results);
					this.resetTextColor();
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
				{
					this.setTextColor();
					AddTextToDataGridView(strDimension);
					this.resetTextColor();
					results = strDataName + strDataUnit + strDataValue;
					AddTextToDataGridView(results);
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
				{
					AddTextToDataGridView(strDimension);//when using change
					this.setTextColor();
					AddTextToDataGridView(strDataName);
					this.resetTextColor();
					results = strDataUnit + strDataValue;
					AddTextToDataGridView(results);
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
				{
					AddTextToDataGridView(strDimension + strDataName);
					this.setTextColor();
					AddTextToDataGridView(strDataUnit);
					this.resetTextColor();
					AddTextToDataGridView(strDataValue);
				}
				else
				{
					results = strDimension + strDataName + strDataUnit + strDataValue;
					AddTextToDataGridView(results);
				}
			}
		}

		/// <summary>
		/// Two-dimensional form of the column-wise preview. It writes the same optional tag header
		/// and then three blocks of group rows, one for each value of the second dimension.
		/// </summary>
		private void WriteColumnWiseFormattedValues2Dimensional()
		{
			string strTag = string.Empty;
			// The number of second-dimension steps shown in the preview is fixed at 3.
			int measurmentSection = 3;
			string strData = string.Empty;

			string strDimensionTag = string.Empty;
			string strDataNamesTag = string.Empty;
			string strDataUnitTag = string.Empty;
			string strDataValueTag = string.Empty;

			string strDataB = string.Empty;
			string strDimensionTagB = string.Empty;
			string strDataNamesTagB = string.Empty;
			string strDataUnitTagB = string.Empty;
			string strDataValueTagB = string.Empty;
           
			int columns = this.steps1;
			if (measurmentSectionItem1.CheckBox.Checked)
			{
				//Dimension tag
				if (measurmentSectionItem4.CheckBox.Checked)
				{
                    strDimensionTag = GetDimension1TagName() + delimiter + GetDimension2TagName() + delimiter;
				}
				//DataName  
				if (measurmentSectionItem2.CheckBox.Checked)
				{
                    strDataNamesTag = GetDataNamesTagName(false) + delimiter;
				}
				//Data Unit
				if (measurmentSectionItem3.CheckBox.Checked)
				{
                    strDataUnitTag = GetDataUnitTagName(false) + delimiter;
				}
				//datavalue
                string dataValueTag = GetDataValueTagName(false);
				
				for (int j = 0; j < columns - 1; j++)
				{
					strDataValueTag = strDataValueTag + dataValueTag + delimiter;
				}
				strDataValueTag = strDataValueTag + dataValueTag + "\r\n";

				if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
				{
					strData = strDimensionTag + strDataNamesTag + strDataUnitTag + strDataValueTag;
					this.setTextColor();
					AddTextToDataGridView(strData);
					this.resetTextColor();
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
				{
					this.setTextColor();
					AddTextToDataGridView(strDimensionTag);
					this.resetTextColor();
					strData = strDataNamesTag + strDataUnitTag + strDataValueTag;
					AddTextToDataGridView(strData);
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
				{					
					AddTextToDataGridView(strDimensionTag);//when using change
					this.setTextColor();
					AddTextToDataGridView(strDataNamesTag);
					this.resetTextColor();
					strData = strDataUnitTag + strDataValueTag;
					AddTextToDataGridView(strData);
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
				{
					AddTextToDataGridView(strDimensionTag + strDataNamesTag);
					this.setTextColor();
					AddTextToDataGridView(strDataUnitTag);
					this.resetTextColor();
					AddTextToDataGridView(strDataValueTag);
				}
				else
				{
					strData = strDimensionTag + strDataNamesTag + strDataUnitTag + strDataValueTag;
					AddTextToDataGridView(strData);
				}
			}			
			// The outer loop is over steps, so all checked groups for step 0 come before any rows
			// for step 1.
			for (int i = 0; i < measurmentSection; i++)
			{
				if (this.dataValueItem1.CheckBox.Checked)
				{
					column(this.XYGraphName, this.XYGraphUnit, this.dataValueItem1, i);
				}
				if (this.dataValueItem2.CheckBox.Checked)
				{
					column(this.ListDisplayName, this.ListDisplayUnit, this.dataValueItem2, i);
				}
				if (this.dataValueItem3.CheckBox.Checked)
				{
					column(this.ParameterDisplayName, this.ParameterDisplayUnit, this.dataValueItem3, i);
				}
				if (this.dataValueItem4.CheckBox.Checked)
				{
					column(this.UserFunctionName, this.UserFunctionUnit, this.dataValueItem4, i);
				}
				if (this.dataValueItem5.CheckBox.Checked)
				{
					column(this.AnalysisFunctionName, this.AnalysisFunctionUnit, this.dataValueItem5, i);
				}
				if(this.dataValueItem6.CheckBox.Checked)
				{
					column(this.AnyUserFunctionName, this.AnyUserFunctionUnit, this.dataValueItem6, i);
				}
				if (this.dataValueItem7.CheckBox.Checked)
				{
					column(this.AnyAnalysisFunctionName, this.AnyAnalysisFunctionUnit, this.dataValueItem7, i);
				}
            }
		}

		/// <summary>
		/// Works like the three-argument column, but offsets the sample values and the second
		/// dimension by the zero-based step index passed in steps.
		/// </summary>
		private void column(string[] listName, string[] listUnit, ExtendedCheckBox dataValueCheckBox, int steps)
		{			
			int columns = this.steps1;
			int rows = listName.Length;
			string results = string.Empty;
			string dataline = string.Empty;
			string strDimension = string.Empty;
			string strDataName = string.Empty;
			string strDataUnit = string.Empty;
			string strDataValue = string.Empty;
			for (int i = 0; i < rows; i++)
			{
                //j: dataValue
				int j = columns - 1;
				dataline = string.Empty;
				strDataValue = string.Empty;
				double dbl;
				string strData = string.Empty;
				results = string.Empty;
				for (int k = 0; k < columns; k++)
				{
					// Values continue across steps. With steps1 = 3 and steps = 1 the line is
					// "3,4,5", and with steps = 2 it is "6,7,8".
					dbl = k + (this.steps1 * steps);

					if (IsNanOrInfinity(dbl))
					{
						strData = string.Empty;
					}
					else
					{
						strData = dbl.ToString(CultureInfo.InvariantCulture);
					}
					if (k == j)
					{
						dataline = dataline + strData;  //dataline=X1X2X3
					}
					else
					{
						dataline = dataline + strData + delimiter;
					}
				}
				if (measurmentSectionItem4.CheckBox.Checked)
				{
					// The second dimension cell is the one-based step. With steps1 = 3 and steps =
					// 1 the prefix is "3,2,".
					strDimension = steps1.ToString() + delimiter + (steps + 1).ToString() + delimiter;
				}
				if (measurmentSectionItem2.CheckBox.Checked)
				{
					strDataName = GetFormattedData(listName[i].ToString()) + delimiter;
				}
				if (measurmentSectionItem3.CheckBox.Checked)
				{
					strDataUnit = GetFormattedData(listUnit[i].ToString()) + delimiter;
				}
				strDataValue =  dataline + "\r\n";
				if (changeCheckBox != null && dataValueCheckBox.CheckBox.Checked && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
				{
					results = strDimension + strDataName + strDataUnit + strDataValue;
					this.setTextColor();
					AddTextToDataGridView(results);
					this.resetTextColor();
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
				{
					this.setTextColor();
					AddTextToDataGridView(strDimension);
					this.resetTextColor();
					results = strDataName + strDataUnit + strDataValue;
					AddTextToDataGridView(results);
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
				{
					AddTextToDataGridView(strDimension);//when using change
					this.setTextColor();
					AddTextToDataGridView(strDataName);
					this.resetTextColor();
					results = strDataUnit + strDataValue;
					AddTextToDataGridView(results);
				}
				else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
				{
					AddTextToDataGridView(strDimension + strDataName);
					this.setTextColor();
					AddTextToDataGridView(strDataUnit);
					this.resetTextColor();
					AddTextToDataGridView(strDataValue);
				}
				else
				{
					results = strDimension + strDataName + strDataUnit + strDataValue;
					AddTextToDataGridView(results);
				}
			}
		}

		/// <summary>
		/// Returns true for NaN, positive infinity or negative infinity, and false for any finite
		/// value.
		/// </summary>
		private bool IsNanOrInfinity(double dbValue)

		{
			bool returnvalue = false;
			if (double.IsInfinity(dbValue) || double.IsNaN(dbValue))
			{
				returnvalue = true;
			}
			return returnvalue;
		}
		#endregion

		#region Initialization

		/// <summary>
		/// Turns delimited text into grid rows. Text is only committed when it contains "\r\n".
		/// Anything after the last line break is kept in rowBuffer and put in front of the next
		/// call's text.
		/// </summary>
		private void AddTextToDataGridView(string strData)
		{
			
			int lineSeparatorIndex = strData.IndexOf("\r\n");
			// Text with no line break is only buffered, so a row can be built from several calls,
			// for example between colour changes.
			if (lineSeparatorIndex < 0)
			{
				// No line separator - just save for next time
				rowBuffer += strData;
				return;
			}

			string[] splitLines = { "\r\n" };
			// With rowBuffer "a," and strData "b\r\nc", the pieces are "b" and "c". The first
			// becomes "a,b" and is added as a row, and "c" is kept in the buffer.
			string[] rows = strData.Split(splitLines, StringSplitOptions.None);
			rows[0] = rowBuffer + rows[0];

			for (int r = 0; r < rows.Length - 1; r++)
			{
				if (rows[r].Length > 0)
				{
					// Only the first character of delimiter splits cells, so delimiter must not be
					// empty. Empty rows are skipped and add no grid row.
					string[] columns = rows[r].Split(delimiter[0]);
					// Add extra columns if any - we don't know everything in advance!
					if (columns.Length > dataGridView.Columns.Count)
					{
						// The grid grows to fit the widest row so far, and existing columns are
						// never removed. New columns get the name "column" plus their index and an
						// empty header text.
						int excess = columns.Length - dataGridView.Columns.Count;
						for (int c = 0; c < excess; c++)
						{
							dataGridView.Columns.Add("column" + dataGridView.Columns.Count, string.Empty);
						}
					}
					dataGridView.Rows.Add(columns);
				}
			}
			// If the text ends with "\r\n", the last piece is empty, so the buffer is cleared.
			rowBuffer = rows[rows.Length - 1];
		}
		/// <summary>
		/// Appends text as it is to the end of textBoxSeparate.
		/// </summary>
		private void textBoxSeparateAddText(string strData)
		{
			textBoxSeparate.AppendText(strData);
		}
		
		/// <summary>
		/// Enables manualGraphCheckBox only while the sending check box is checked. A sender that
		/// is not a CheckBox triggers Debug.Fail and leaves the state unchanged.
		/// </summary>
		private void OnManualListCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			CheckBox cb = sender as CheckBox;
			if (cb == null)
			{
				Debug.Fail("Not a check box: " + sender);
				return;
			}
			manualGraphCheckBox.Enabled = cb.Checked;
		}

		/// <summary>
		/// Enables autoGraphCheckBox only while the sending check box is checked. It handles a
		/// non-CheckBox sender the same way as the manual handler.
		/// </summary>
		private void OnAutolListCheckBoxCheckedChanged(object sender, EventArgs e)
		{
			CheckBox cb = sender as CheckBox;
			if (cb == null)
			{
				Debug.Fail("Not a check box: " + sender);
				return;
			}
			autoGraphCheckBox.Enabled = cb.Checked;
		}

		/// <summary>
		/// Builds a sample sheet name from the file-name check boxes and shows it in
		/// filenameExampleLabel. For example, with device id and date checked the result is
		/// "List_DeviceId(2)" followed by the current short date.
		/// </summary>
		private void SetSheetNameLabelText(object sender, EventArgs e)
		{
			string nls = "List";

			if (filenameDeviceIdCheckBox.CheckBox.Checked)
			{
				nls += "_DeviceId"; // deviceId
			}
			if (filenameSetupNameCheckBox.CheckBox.Checked)
			{
				nls += "_SetupName"; // ConditionSetupName
			}
			// The "(2)" marker always follows the name parts. The date and time come right after
			// it with no separator.
			nls += "(2)";

			string strDateTime = "";
			if (filenameDateCheckBox.CheckBox.Checked)
			{
				strDateTime += System.DateTime.Now.ToShortDateString(); //date
			}
			if (filenameTimeCheckBox.CheckBox.Checked)
			{
				// The "_" is added only when a date already comes before the time, so a name with
				// only the time has no underscore.
				if (strDateTime.Length > 0)
				{
					strDateTime += "_";
				}
				strDateTime += System.DateTime.Now.ToLongTimeString(); //time 09:00:00
			}
			if (strDateTime.Length > 0)
			{
				// These are the characters Excel does not accept in sheet names, plus the same set
				// in full-width forms and a full-width yen sign. They are removed only from the
				// date and time text, so "09:00:00" becomes "090000".
				string keysA = ":\\?[]/*：￥？［］／＊";
				char c;
				for (int i = 0; i < keysA.Length; i++)
				{
					c = keysA[i];
					strDateTime = strDateTime.Replace(string.Format("{0}", c), "");
				}
				nls += strDateTime;
			}

			filenameExampleLabel.Text = nls;
		}

		/// <summary>
		/// Disposes the designer's components container only when called with disposing true, then
		/// lets the base Form release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
	}
}
