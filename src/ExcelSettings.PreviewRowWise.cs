/*
 * Builds a tab-free, delimiter-separated preview of a row-wise export layout and writes it, piece
 * by piece, into the form's grid through AddTextToDataGridView. WriteRowWiseFormattedValues takes
 * one group's names and units and appends dimension, name and unit cells to shared string fields.
 * Each kind of cell has a base, an "Add" and a "Last" field, and the field is chosen by whether
 * the group is the one changeCheckBox refers to. WriteRowWiseFormattedValues2Dimensional reads
 * those fields together with steps1, steps2 and the checkbox states, and emits each header row as
 * three repeated copies plus one value row per steps1. Neither method here clears the accumulated
 * fields, so their content depends on what earlier calls appended.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Agilent.B1500.Test.Operation.Common;

using Agilent.B1500.Compression;
using Agilent.B1500.FileSystemSupport;
using Agilent.B1500.Instrumentation.Models.Generic.Currents.DataModel;
using Agilent.B1500.Instrumentation.Models.Generic.General.DataModel;
using Agilent.B1500.Instrumentation.Models.Generic.Measures.DataModel;
using Agilent.B1500.Instrumentation.Models.Generic.Sweep.Operation;
using Agilent.B1500.Instrumentation.Models.Generic.Primitives.DataModel;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Operation;
using Agilent.B1500.Transport;
using Agilent.B1500.Transport.ServiceInterface;
using Agilent.B1500.DataModels;
using Agilent.B1500.InterOpModels;



namespace Agilent.B1500.Test.Operation
{
	public partial class ExcelSettings : Form
	{
		/// <summary>
		/// Cell separator between preview cells, built by decoding two bytes as UTF-16. Rows end
		/// with "\r\n" instead, so the grid text can be split into rows and cells.
		/// </summary>
		private static string delimiter = Encoding.Unicode.GetString(new byte[] { 0x09, 0x00 });

		        /// <summary>
        /// ex)
        ///    Label	9RT1	9RT1	9RT1	9RT1	9RT1	9RT1	9RT1	9RT1	9RT1
        ///    Unit		V	V	V	V	V	V	V	V	V
        ///    V(NAMES)	0	0.05				0.1	0.15	0.2	0.25
        ///    V(VALUES)VALUES	0	0.05				0.1	0.15	0.2	0.25
        /// </summary>
        private void WriteRowWiseFormattedValues(string[] listName, string[] listUnit,
            int lastDataValue, ExtendedCheckBox dataValueCheckBox)
        {
            // Both arrays must be non-empty, or nothing is appended. listUnit is indexed with the
            // same index as listName, so it needs at least listName.Length entries, or the unit
            // section throws IndexOutOfRangeException.
            if ((listName.Length > 0) && (listUnit.Length > 0))
            {
                int namesLen = listName.Length;
                int valueLen = vecterCheckCount();
                // Index of this group's last column. That column ends with "\r\n" instead of the
                // delimiter, but only when vecterCheckCount() equals lastDataValue, so only the
                // final group closes the row. For example, with three names, lastDataValue 5 and
                // vecterCheckCount() 5, index 2 gets "\r\n".
                int max = namesLen - 1;

                for (int output = 0; output < namesLen; output++)
                {
                    // Dimension section: every name column adds one steps1 cell and one steps2
                    // cell. This keeps the dimension rows as wide as the name and unit rows.
                    if (measurmentSectionItem4.CheckBox.Checked == true)
                    {
                        if (output == max && vecterCheckCount() == lastDataValue)
                        {
                            // This branch needs output == max and output == 1 together, so it can
                            // only fire when listName has exactly two entries and the changed
                            // checkbox is dataValueItem1. That matches the two columns the XY
                            // graph group contributes.
                            if (dataValueItem1.CheckBox.Checked == true && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueItem1.CheckBox) && output == 1)
                            {
                                strAddDimension1 += steps1.ToString() + "\r\n";
                                strAddDimension2 += steps2.ToString() + "\r\n";
                            }
                            else if (changeCheckBox != null && dataValueCheckBox.CheckBox.Checked == true &&
                                changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                            {
                                // When this group is the changed one, its row-ending cells go to
                                // the Add fields if either is still empty, and otherwise to the
                                // Last fields.
                                if (strAddDimension1 == string.Empty || strAddDimension2 == string.Empty)
                                {
                                    strAddDimension1 += steps1.ToString() + "\r\n";
                                    strAddDimension2 += steps2.ToString() + "\r\n";
                                }
                                else if (strAddDimension1 != string.Empty || strAddDimension2 != string.Empty)
                                {
                                    strLastDimension1 += steps1.ToString() + "\r\n";
                                    strLastDimension2 += steps2.ToString() + "\r\n";
                                }
                                else
                                {
                                    strAddDimension1 += steps1.ToString() + "\r\n";
                                    strAddDimension2 += steps2.ToString() + "\r\n";
                                }
                            }
                            else
                            {
                                if (strAddDimension1 != string.Empty || strAddDimension2 != string.Empty ||
                                    strAddDimension1 == string.Empty || strAddDimension2 == string.Empty)
                                {
                                    strLastDimension1 += steps1.ToString() + "\r\n";
                                    strLastDimension2 += steps2.ToString() + "\r\n";
                                }
                                else
                                {
                                    strAddDimension1 += steps1.ToString() + "\r\n";
                                    strAddDimension2 += steps2.ToString() + "\r\n";
                                }
                            }
                        }
                        else
                        {
                            // Placement of non-final cells follows call order. The changed group's
                            // cells go to Add. Any group written after Add has content goes to
                            // Last. Groups written before the changed group stay in the base
                            // fields. This split lets the writer give the Add part its own text
                            // colour.
                            if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                            {
                                strAddDimension1 += steps1.ToString() + delimiter;
                                strAddDimension2 += steps2.ToString() + delimiter;
                            }
                            else if (strAddDimension1 != string.Empty || strAddDimension2 != string.Empty)
                            {
                                strLastDimension1 += steps1.ToString() + delimiter;
                                strLastDimension2 += steps2.ToString() + delimiter;
                            }
                            else
                            {
                                strDimension1 += steps1.ToString() + delimiter;
                                strDimension2 += steps2.ToString() + delimiter;
                            }
                        }
                    }

                    // Name cells are the names passed through GetFormattedData and routed by the
                    // same base/Add/Last rules as the dimension cells. Here Add-emptiness is
                    // checked on strAddDataNames alone.
                    if (measurmentSectionItem2.CheckBox.Checked == true)
                    {
                        if (output == max && vecterCheckCount() == lastDataValue)
                        {
                            if (dataValueItem1.CheckBox.Checked == true && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueItem1.CheckBox) && output == 1)
                            {
                                strAddDataNames +=
                                GetFormattedData(listName[output].ToString()) + "\r\n";
                            }
                            else if (dataValueCheckBox.CheckBox.Checked == true && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueCheckBox.CheckBox) && strAddDataNames == string.Empty)
                            {
                                strAddDataNames +=
                                GetFormattedData(listName[output].ToString()) + "\r\n";
                            }
                            else if (strAddDataNames == string.Empty || strAddDataNames != string.Empty)
                            {
                                strLastDataNames +=
                                GetFormattedData(listName[output].ToString()) + "\r\n";
                            }
                            else
                            {
                                strAddDataNames +=
                                GetFormattedData(listName[output].ToString()) + "\r\n";
                            }
                        }
                        else
                        {
                            if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                            {
                                strAddDataNames +=
                                GetFormattedData(listName[output].ToString()) + delimiter;
                            }
                            else if (strAddDataNames != string.Empty)
                            {
                                strLastDataNames +=
                                GetFormattedData(listName[output].ToString()) + delimiter;
                            }
                            else
                            {
                                strDataNames +=
                                GetFormattedData(listName[output].ToString()) + delimiter;
                            }
                        }
                    }

                    // Unit cells mirror the name routing above, indexed into listUnit with the
                    // same column index.
                    if (measurmentSectionItem3.CheckBox.Checked == true)
                    {
                        if (output == max && vecterCheckCount() == lastDataValue)
                        {
                            if (dataValueItem1.CheckBox.Checked == true && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueItem1.CheckBox) && output == 1)
                            {
                                strAddDataUnits +=
                                GetFormattedData(listUnit[output].ToString()) + "\r\n";
                            }
                            else if (dataValueCheckBox.CheckBox.Checked == true && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueCheckBox.CheckBox) && strAddDataUnits == string.Empty)
                            {
                                strAddDataUnits +=
                                GetFormattedData(listUnit[output].ToString()) + "\r\n";
                            }
                            else if (strAddDataUnits == string.Empty || strAddDataUnits != string.Empty)
                            {
                                strLastDataUnits +=
                                GetFormattedData(listUnit[output].ToString()) + "\r\n";
                            }
                            else
                            {
                                strAddDataUnits +=
                                GetFormattedData(listUnit[output].ToString()) + "\r\n";
                            }
                        }
                        else
                        {
                            if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                            {
                                strAddDataUnits +=
                                GetFormattedData(listUnit[output].ToString()) + delimiter;
                            }
                            else if (strAddDataUnits != string.Empty)
                            {
                                strLastDataUnits +=
                                GetFormattedData(listUnit[output].ToString()) + delimiter;
                            }
                            else
                            {
                                strDataUnits +=
                                GetFormattedData(listUnit[output].ToString()) + delimiter;
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// ex)
		///    Label	9RT1	9RT1	9RT1	9RT1	9RT1	9RT1	9RT1	9RT1	9RT1
		///    Unit		V	V	V	V	V	V	V	V	V
		///    V(NAMES)	0	0.05				0.1	0.15	0.2	0.25
		///    V(VALUES)VALUES	0	0.05				0.1	0.15	0.2	0.25
		/// </summary>
		private void WriteRowWiseFormattedValues2Dimensional()
		{
			// Holds the result of the digit replacement used to make the three copies of the
			// second-dimension row differ.
			string rowString = string.Empty;
			// Each header string is written RowCount times side by side. The last copy ends with
			// "\r\n" and the others end with the delimiter.
			const int RowCount = 3;
			// Running label count passed to each checked group: the XY graph adds 2 and every
			// other group adds 1. For example, with only dataValueItem1 and dataValueItem3
			// checked, the calls receive 2 and then 3.
			int allLabelLen = 0;

			if (dataValueItem1.CheckBox.Checked == true)
			{
				allLabelLen += 2 /* XY Graph Value 2 rows */;
				RowWiseFormattedValues2D(XYGraphName, XYGraphUnit, allLabelLen, dataValueItem1);
			}
			if (dataValueItem2.CheckBox.Checked == true)
			{
				allLabelLen += 1 /* List Display 1 rows */;
				RowWiseFormattedValues2D(ListDisplayName, ListDisplayUnit, allLabelLen, dataValueItem2);
			}
			if (dataValueItem3.CheckBox.Checked == true)
			{
				allLabelLen += 1 /* Parameter Display = 1 rows */;
				RowWiseFormattedValues2D(ParameterDisplayName, ParameterDisplayUnit, allLabelLen, dataValueItem3);
			}
			if (dataValueItem4.CheckBox.Checked == true)
			{
				allLabelLen += 1 /* User Function 1 rows */;
				RowWiseFormattedValues2D(UserFunctionName, UserFunctionUnit, allLabelLen, dataValueItem4);
			}
			if (dataValueItem5.CheckBox.Checked == true)
			{
				allLabelLen += 1 /* Analysis Function 1 rows */;
				RowWiseFormattedValues2D(AnalysisFunctionName, AnalysisFunctionUnit, allLabelLen, dataValueItem5);
			}
			if (dataValueItem6.CheckBox.Checked == true)
			{
				allLabelLen += 1 /* Any User Function 1 rows */;
				RowWiseFormattedValues2D(AnyUserFunctionName, AnyUserFunctionUnit, allLabelLen, dataValueItem6);
			}
			if (dataValueItem7.CheckBox.Checked == true)
			{
				allLabelLen += 1 /* Any Analysis Function  1 rows */;
				RowWiseFormattedValues2D(AnyAnalysisFunctionName, AnyAnalysisFunctionUnit, allLabelLen,
					dataValueItem7);
			}

			// When measurmentSectionItem1 is checked, every header row starts with a tag-name cell
			// from the Get...TagName methods. The else branch writes the same rows without that
			// leading cell.
			if (measurmentSectionItem1.CheckBox.Checked == true)
			{
				if (measurmentSectionItem4.CheckBox.Checked == true)
				{
					// Four layouts are chosen by changeCheckBox. In the first, the tag cell of
					// each row is written between setTextColor and resetTextColor. In the second,
					// the whole row is written that way. In the third, only the Add part is. The
					// last branch writes the row with no colour calls.
					if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
					{
						setTextColor();
						strRowData = GetDimension1TagName() + delimiter;
						AddTextToDataGridView(strRowData);
						resetTextColor();
						// The concatenated base+Add+Last string is written three times. Only the
						// third copy ends the row.
						for (int lable1 = 0; lable1 < RowCount; lable1++)
						{
							strRowData = strDimension1 + strAddDimension1 + strLastDimension1;

							if (lable1 == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
						}

						setTextColor();
						strRowData = GetDimension2TagName() + delimiter;
						AddTextToDataGridView(strRowData);
						resetTextColor();
						for (int lable2 = 0; lable2 < RowCount; lable2++)
						{
							strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
							if (lable2 == RowCount - 1)
							{
								strRowData += "\r\n";
								// Replace changes every '1' character in the row, including digits
								// inside step values. The third copy gets '3', the second copy
								// gets '2' (below), and the first is left as is.
								rowString = strRowData.Replace("1", "3");
								strRowData = rowString;
							}
							else
							{
								strRowData += delimiter;
								if (lable2 == 1)
								{
									rowString = strRowData.Replace("1", "2");
									strRowData = rowString;
								}
							}
							AddTextToDataGridView(strRowData);
						}
					}
					else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
					{
						setTextColor();
						strRowData = GetDimension1TagName() + delimiter;
						AddTextToDataGridView(strRowData);
						resetTextColor();
						for (int lable1 = 0; lable1 < RowCount; lable1++)
						{
							strRowData = strDimension1 + strAddDimension1 + strLastDimension1;
							if (lable1 == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
								if (lable1 == 1)
								{
									// Here the replaced text is not assigned back to strRowData,
									// so the second copy of the first-dimension row is written
									// unchanged.
									rowString = strRowData.Replace("1", "2");
								}
							}
							AddTextToDataGridView(strRowData);
						}
						setTextColor();
						strRowData = GetDimension2TagName() + delimiter;
						AddTextToDataGridView(strRowData);
						resetTextColor();
						for (int lable2 = 0; lable2 < RowCount; lable2++)
						{
							strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
							if (lable2 == RowCount - 1)
							{
								strRowData += "\r\n";
								rowString = strRowData.Replace("1", "3");
								strRowData = rowString;
							}
							else
							{
								strRowData += delimiter;
								if (lable2 == 1)
								{
									rowString = strRowData.Replace("1", "2");
									strRowData = rowString;
								}
							}
							AddTextToDataGridView(strRowData);
						}
					}
					else if (changeCheckBox != null && checkDataVlueItem() == true)
					{
						// In this layout each copy is written in three calls (base, Add, Last) so
						// that only the Add part falls between setTextColor and resetTextColor.
						// The tag cell is written without colour calls.
						strRowData = GetDimension1TagName() + delimiter;
						AddTextToDataGridView(strRowData);
						for (int lable1 = 0; lable1 < RowCount; lable1++)
						{
							AddTextToDataGridView(strDimension1);
							setTextColor();
							AddTextToDataGridView(strAddDimension1);
							resetTextColor();
							strRowData = strLastDimension1;
							if (lable1 == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
						}

						strRowData = GetDimension2TagName() + delimiter;
						AddTextToDataGridView(strRowData);
						for (int lable2 = 0; lable2 < RowCount; lable2++)
						{
							// Because the parts are written separately, the '2'/'3' replacement is
							// applied to each part on its own. This gives the same text as
							// replacing in the joined string.
							if (lable2 == RowCount - 1)
							{
								strRowData = strDimension2.Replace("1", "3");
							}
							else if (lable2 == 1)
							{
								strRowData = strDimension2.Replace("1", "2");
							}
							else
							{
								strRowData = strDimension2;
							}
							AddTextToDataGridView(strRowData);
							setTextColor();
							if (lable2 == RowCount - 1)
							{
								strRowData = strAddDimension2.Replace("1", "3");
							}
							else if (lable2 == 1)
							{
								strRowData = strAddDimension2.Replace("1", "2");
							}
							else
							{
								strRowData = strAddDimension2;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
							strRowData = strLastDimension2;
							if (lable2 == RowCount - 1)
							{
								strRowData += "\r\n";
								rowString = strRowData.Replace("1", "3");
								strRowData = rowString;
							}
							else
							{
								strRowData += delimiter;
								if (lable2 == 1)
								{
									rowString = strRowData.Replace("1", "2");
									strRowData = rowString;
								}
							}
							AddTextToDataGridView(strRowData);
						}
					}
					else
					{
						// Without a colour change, the tag cell and all three copies go out in a
						// single AddTextToDataGridView call.
						strRowData = GetDimension1TagName() + delimiter +
									 strDimension1 + strAddDimension1 + strLastDimension1 + delimiter +
									 strDimension1 + strAddDimension1 + strLastDimension1 + delimiter +
									 strDimension1 + strAddDimension1 + strLastDimension1 + "\r\n";
						AddTextToDataGridView(strRowData);
						strRowData = GetDimension2TagName() + delimiter;
						AddTextToDataGridView(strRowData);
						for (int lable2 = 0; lable2 < RowCount; lable2++)
						{
							strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
							if (lable2 == RowCount - 1)
							{
								strRowData += "\r\n";
								rowString = strRowData.Replace("1", "3");
								strRowData = rowString;
							}
							else
							{
								strRowData += delimiter;
								if (lable2 == 1)
								{
									rowString = strRowData.Replace("1", "2");
									strRowData = rowString;
								}
							}
							AddTextToDataGridView(strRowData);
						}
						
					}
					// Ensures no colour set in the branches above carries over into the name and
					// unit rows.
					resetTextColor();
				}
				if (measurmentSectionItem2.CheckBox.Checked == true)
				{
					// The names row uses the same changeCheckBox layouts as the dimension rows,
					// but without any digit replacement. All three copies are identical.
					if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
					{
						setTextColor();
						strRowData = GetDataNamesTagName(false) + delimiter;
						AddTextToDataGridView(strRowData);
						resetTextColor();
						for (int Vname = 0; Vname < RowCount; Vname++)
						{

							strRowData = strDataNames + strAddDataNames + strLastDataNames;
							if (Vname == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
						}
					}
					else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
					{
						setTextColor();
						// When the names checkbox itself is the changed one, the tag and all three
						// copies are written as one coloured piece.
						strRowData = GetDataNamesTagName(false) + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + "\r\n";
						AddTextToDataGridView(strRowData);
						resetTextColor();
					}
					else if (changeCheckBox != null && checkDataVlueItem() == true)
					{
						strRowData = GetDataNamesTagName(false) + delimiter;
						AddTextToDataGridView(strRowData);
						for (int Vname = 0; Vname < RowCount; Vname++)
						{
							AddTextToDataGridView(strDataNames);
							setTextColor();
							AddTextToDataGridView(strAddDataNames);
							resetTextColor();
							strRowData = strLastDataNames;
							if (Vname == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
						}
					}
					else
					{
						strRowData = GetDataNamesTagName(false) + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + "\r\n";
						AddTextToDataGridView(strRowData);
					}
				}
				if (measurmentSectionItem3.CheckBox.Checked == true)
				{
					// The unit row repeats the names-row layouts, using the unit fields and
					// GetDataUnitTagName.
					if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
					{
						setTextColor();
						strRowData = GetDataUnitTagName(false) + delimiter;
						AddTextToDataGridView(strRowData);
						resetTextColor();
						for (int Unit = 0; Unit < RowCount; Unit++)
						{
							strRowData = strDataUnits + strAddDataUnits + strLastDataUnits;
							if (Unit == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
						}
					}
					else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
					{
						setTextColor();
						strRowData = GetDataUnitTagName(false) + delimiter +
									 strDataUnits + strAddDataUnits + strLastDataUnits + delimiter +
									 strDataUnits + strAddDataUnits + strLastDataUnits + delimiter +
									 strDataUnits + strAddDataUnits + strLastDataUnits + "\r\n";
						AddTextToDataGridView(strRowData);
						resetTextColor();
					}
					else if (changeCheckBox != null && checkDataVlueItem() == true)
					{
						strRowData = GetDataUnitTagName(false) + delimiter;
						AddTextToDataGridView(strRowData);
						for (int Unit = 0; Unit < RowCount; Unit++)
						{
							AddTextToDataGridView(strDataUnits);
							setTextColor();
							AddTextToDataGridView(strAddDataUnits);
							resetTextColor();
							strRowData = strLastDataUnits;
							if (Unit == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
						}
					}
					else
					{
						strRowData = GetDataUnitTagName(false) + delimiter +
									 strDataUnits + strAddDataUnits + strLastDataUnits + delimiter +
									 strDataUnits + strAddDataUnits + strLastDataUnits + delimiter +
									 strDataUnits + strAddDataUnits + strLastDataUnits + "\r\n";
						AddTextToDataGridView(strRowData);
					}
				}
			}
			else
			{
				// With no tag column, the changed checkbox being either measurmentSectionItem4 or
				// measurmentSectionItem1 writes the whole dimension rows between colour calls.
				if (measurmentSectionItem4.CheckBox.Checked == true)
				{
					if (changeCheckBox != null &&
						(changeCheckBox.Equals(measurmentSectionItem4.CheckBox) ||
						 changeCheckBox.Equals(measurmentSectionItem1.CheckBox)))
					{
						for (int dimension1 = 0; dimension1 < RowCount; dimension1++)
						{
							strRowData = strDimension1 + strAddDimension1 + strLastDimension1;
							// The literal 2 equals RowCount - 1 here, so the third copy ends the
							// row.
							if (dimension1 == 2)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							setTextColor();
							AddTextToDataGridView(strRowData);
						}
						resetTextColor();
						for (int dimension2 = 0; dimension2 < RowCount; dimension2++)
						{
							strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
							if (dimension2 == RowCount - 1)
							{
								strRowData += "\r\n";
								rowString = strRowData.Replace("1", "3");
								strRowData = rowString;
							}
							else
							{
								strRowData += delimiter;
								if (dimension2 == 1)
								{
									rowString = strRowData.Replace("1", "2");
									strRowData = rowString;
								}
							}
							setTextColor();
							AddTextToDataGridView(strRowData);
						}
						resetTextColor();
					}
					else if (changeCheckBox != null && checkDataVlueItem() == true)
					{
						// The first dimension row is written part by part so that only
						// strAddDimension1 sits between the colour calls.
						for (int dimension1 = 0; dimension1 < RowCount; dimension1++)
						{
							AddTextToDataGridView(strDimension1);
							setTextColor();
							AddTextToDataGridView(strAddDimension1);
							resetTextColor();
							strRowData = strLastDimension1;
							if (dimension1 == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
						}
						for (int dimension2 = 0; dimension2 < RowCount; dimension2++)
						{
							if (dimension2 == RowCount - 1)
							{
								strRowData = strDimension2.Replace("1", "3");
							}
							else if (dimension2 == 1)
							{
								strRowData = strDimension2.Replace("1", "2");
							}
							else
							{
								strRowData = strDimension2;
							}
							AddTextToDataGridView(strRowData);
							setTextColor();
							if (dimension2 == RowCount - 1)
							{
								strRowData = strAddDimension2.Replace("1", "3");
							}
							else if (dimension2 == 1)
							{
								strRowData = strAddDimension2.Replace("1", "2");
							}
							else
							{
								strRowData = strAddDimension2;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
							strRowData = strLastDimension2;
							if (dimension2 == RowCount - 1)
							{
								strRowData += "\r\n";
								rowString = strRowData.Replace("1", "3");
								strRowData = rowString;
							}
							else
							{
								strRowData += delimiter;
								if (dimension2 == 1)
								{
									rowString = strRowData.Replace("1", "2");
									strRowData = rowString;
								}
							}
							AddTextToDataGridView(strRowData);
						}
					}
					else
					{
						// Default layout: the first dimension row is written in one call, and the
						// second row copy by copy so each copy can get its '2'/'3' replacement.
						strRowData = strDimension1 + strAddDimension1 + strLastDimension1 + delimiter +
									 strDimension1 + strAddDimension1 + strLastDimension1 + delimiter +
									 strDimension1 + strAddDimension1 + strLastDimension1 + "\r\n";
						AddTextToDataGridView(strRowData);
						for (int dimension2 = 0; dimension2 < RowCount; dimension2++)
						{
							strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
							if (dimension2 == RowCount - 1)
							{
								strRowData += "\r\n";
								rowString = strRowData.Replace("1", "3");
								strRowData = rowString;
							}
							else
							{
								strRowData += delimiter;
								if (dimension2 == 1)
								{
									rowString = strRowData.Replace("1", "2");
									strRowData = rowString;
								}
							}
							AddTextToDataGridView(strRowData);
						}
					}
					resetTextColor();
				}
				if (measurmentSectionItem2.CheckBox.Checked == true)
				{
					// With no tag column, the names row is coloured as a whole when the names
					// checkbox or measurmentSectionItem1 changed.
					if (changeCheckBox != null &&
						(changeCheckBox.Equals(measurmentSectionItem2.CheckBox) ||
						 changeCheckBox.Equals(measurmentSectionItem1.CheckBox)))
					{
						setTextColor();
						strRowData = strDataNames + strAddDataNames + strLastDataNames + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + "\r\n";
						AddTextToDataGridView(strRowData);
						resetTextColor();
					}
					else if (changeCheckBox != null && checkDataVlueItem() == true)
					{
						for (int Vname = 0; Vname < RowCount; Vname++)
						{
							strRowData = strDataNames;
							AddTextToDataGridView(strRowData);
							setTextColor();
							AddTextToDataGridView(strAddDataNames);
							resetTextColor();
							strRowData = strLastDataNames;
							if (Vname == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
						}
					}
					else
					{
						resetTextColor();
						strRowData = strDataNames + strAddDataNames + strLastDataNames + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + delimiter +
									 strDataNames + strAddDataNames + strLastDataNames + "\r\n";
						AddTextToDataGridView(strRowData);
					}
				}
				if (measurmentSectionItem3.CheckBox.Checked == true)
				{
					if (changeCheckBox != null &&
						(changeCheckBox.Equals(measurmentSectionItem3.CheckBox) ||
						 changeCheckBox.Equals(measurmentSectionItem1.CheckBox)))
					{
						setTextColor();
						// This unit layout puts a delimiter after the third copy as well, before
						// "\r\n", so the row ends with one extra empty cell compared with the
						// other unit layouts.
						strRowData = strDataUnits + strAddDataUnits + strLastDataUnits + delimiter;
						strRowData += strDataUnits + strAddDataUnits + strLastDataUnits + delimiter +
									  strDataUnits + strAddDataUnits + strLastDataUnits + delimiter +
									  "\r\n";
						AddTextToDataGridView(strRowData);
						resetTextColor();
					}
					else if (changeCheckBox != null && checkDataVlueItem() == true)
					{
						for (int Unit = 0; Unit < RowCount; Unit++)
						{
							AddTextToDataGridView(strDataUnits);
							setTextColor();
							AddTextToDataGridView(strAddDataUnits);
							resetTextColor();
							strRowData = strLastDataUnits;
							if (Unit == RowCount - 1)
							{
								strRowData += "\r\n";
							}
							else
							{
								strRowData += delimiter;
							}
							AddTextToDataGridView(strRowData);
							resetTextColor();
						}
					}
					else
					{
						resetTextColor();
						strRowData = strDataUnits + strAddDataUnits + strLastDataUnits + delimiter +
									 strDataUnits + strAddDataUnits + strLastDataUnits + delimiter +
									 strDataUnits + strAddDataUnits + strLastDataUnits + "\r\n";
						AddTextToDataGridView(strRowData);
					}
				}
			}

			// Value rows are written only when vecterCheckCount() is non-zero. With zero, only the
			// header rows above appear.
			if (vecterCheckCount() != 0)
			{
				// There is one value row for each inner sweep step.
				int steps1End = steps1;
				// Index of the last value column. That column gets no trailing delimiter, because
				// row endings are added when the copies are joined.
				int valueCountEnd = vecterCheckCount() - 1;

				for (int output = 0; output < steps1End; output++)
				{
					string add1 = string.Empty;
					string last = string.Empty;
					string add = string.Empty;
					string format2 = string.Empty;
					// Each preview cell shows the column index formatted with the invariant
					// culture, such as "0" or "1". The cells are split into three segments: add1,
					// add and last.
					for (int loop = 0; loop < vecterCheckCount(); loop++)
					{
						double dataFormat;
						dataFormat = loop;
						if (IsNanOrInfinity(dataFormat))
						{
							format2 = string.Empty;
						}
						else
						{
							format2 = dataFormat.ToString(System.Globalization.CultureInfo.InvariantCulture);
						}

						// The last column goes to add only when it is also the column at
						// totalCount() - 1 and the add conditions match. Otherwise it goes to
						// last.
						if (loop == valueCountEnd)
						{
							if (loop == totalCount() - 1)
							{
								if (dataValueItem1.CheckBox.Checked == true && changeCheckBox != null &&
									changeCheckBox.Equals(dataValueItem1.CheckBox) && loop == 1)
								{
									add += format2;
								}
								else if (changeCheckBox != null && changeCheckBox.Checked && add == string.Empty)
								{
									add += format2;
								}
								else if (add != string.Empty || add == string.Empty)
								{
									last += format2;
								}
								else
								{
									add += format2;
								}

							}
							else
							{
								last += format2;
							}
						}
						else
						{
							// When dataValueItem1 is the changed checkbox, columns 0 and 1 are
							// forced into add. These are the two XY graph columns, so they are
							// written with the Add colour.
							if (dataValueItem1.CheckBox.Checked == true && changeCheckBox != null &&
								changeCheckBox.Equals(dataValueItem1.CheckBox))
							{
								if (loop == 0 || loop == 1)
								{
									add += format2 + delimiter;
									continue;
								}
							}
							// Other columns are placed by position relative to totalCount() - 1:
							// before it goes to add1, at it goes to add, after it goes to last.
							// For example, with totalCount() 3 and five value columns, 0 and 1 go
							// to add1, 2 to add, and 3 and the final 4 to last.
							if (loop == totalCount() - 1)
							{
								add += format2 + delimiter;
							}
							else if (loop > totalCount() - 1)
							{
								last += format2 + delimiter;
							}
							else
							{
								add1 += format2 + delimiter;
							}
						}
					}

					// With the tag column, the value row starts with GetDataValueTagName, followed
					// by three copies of add1+add+last.
					if (measurmentSectionItem1.CheckBox.Checked == true)
					{
						// When measurmentSectionItem1 changed, only the tag cell is coloured and
						// the copies are written plainly.
						if ((changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox)))
						{
							setTextColor();
							strRowData = GetDataValueTagName(false) + delimiter;
							AddTextToDataGridView(strRowData);
							resetTextColor();
							strRowData = add1 + add + last;
							strRowData += delimiter +
										  add1 + add + last + delimiter +
										  add1 + add + last +
										  "\r\n";
							AddTextToDataGridView(strRowData);
						}
						else if (changeCheckBox != null && checkDataVlueItem() == true)
						{
							// Here each copy is written as add1, coloured add, then last plus its
							// separator, so only the add segment is coloured.
							strRowData = GetDataValueTagName(false) + delimiter;
							AddTextToDataGridView(strRowData);
							for (int lable = 0; lable < RowCount; lable++)
							{
								AddTextToDataGridView(add1);
								setTextColor();
								AddTextToDataGridView(add);
								resetTextColor();
								strRowData = last;
								if (lable == RowCount - 1)
								{
									strRowData += "\r\n";
								}
								else
								{
									strRowData += delimiter;
								}
								AddTextToDataGridView(strRowData);
							}
						}
						else
						{
							strRowData = GetDataValueTagName(false) + delimiter +
										 add1 + add + last + delimiter +
										 add1 + add + last + delimiter +
										 add1 + add + last + "\r\n";
							AddTextToDataGridView(strRowData);
						}
					}
					else
					{
						// Without the tag column the same three layouts apply. The whole row is
						// coloured when measurmentSectionItem1 changed, only add when a data-value
						// item is flagged, and nothing otherwise.
						if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
						{
							for (int lable = 0; lable < RowCount; lable++)
							{
								strRowData = add1 + add + last;
								if (lable == RowCount - 1)
								{
									strRowData += "\r\n";
								}
								else
								{
									strRowData += delimiter;
								}
								// setTextColor is called before each copy and reset once after the
								// loop, so all three copies share the colour.
								setTextColor();
								AddTextToDataGridView(strRowData);
							}
							resetTextColor();
						}
						else if (changeCheckBox != null && checkDataVlueItem() == true)
						{
							for (int lable = 0; lable < RowCount; lable++)
							{
								AddTextToDataGridView(add1);
								setTextColor();
								AddTextToDataGridView(add);
								resetTextColor();
								strRowData = last;
								if (lable == RowCount - 1)
								{
									strRowData += "\r\n";
								}
								else
								{
									strRowData += delimiter;
								}
								AddTextToDataGridView(strRowData);
							}
						}
						else
						{
							// Default value row: three plain copies, the last one ending the row.
							for (int lable = 0; lable < RowCount; lable++)
							{
								strRowData = add1 + add + last;
								if (lable == RowCount - 1)
								{
									strRowData += "\r\n";
								}
								else
								{
									strRowData += delimiter;
								}
								AddTextToDataGridView(strRowData);
							}
						}
					}
				}
			}
		}
    }
}
