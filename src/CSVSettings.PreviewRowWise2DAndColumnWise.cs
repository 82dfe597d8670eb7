/*
 * Builds the preview text for the CSV settings form in two layouts: row-wise with two dimensions,
 * and column-wise. Text is appended piece by piece through textBoxAddText, and the part tied to
 * changeCheckBox is wrapped between setTextColor and resetTextColor.
 * WriteRowWiseFormattedValues2Dimensional first hands each checked data-value group to
 * RowWiseFormattedValues2D, which appends entries to shared string fields split into a leading
 * part, a colored part (the strAdd fields) and a trailing part (the strLast fields). It then
 * writes the dimension, data-name and data-unit rows from those fields, followed by steps1 value
 * rows, each row repeating its cells in three blocks. WriteColumnWiseFormattedValues writes one
 * header line whose data-value tag repeats steps1 times, then passes each checked group to column.
 * The measurmentSectionItem checkboxes choose which rows or header cells appear, and
 * dataValueItem1 to dataValueItem7 choose the groups.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Agilent.B1500.Test.Operation.Common;

using Agilent.B1500.DataModels;
using Agilent.B1500.GuiModels;
using Agilent.B1500.Interop.Models;
using Agilent.B1500.Nls;
using Agilent.B1500.Test.Bench;
using Agilent.B1500.Test.Methods;
using Agilent.B1500.Test.Products;

namespace Agilent.B1500.Test.Operation
{
    public partial class CSVSettings : Form
    {
        #region DataSet
        #region RowWise2Dimensional
        /// <summary>
        /// Writes the whole row-wise preview in three stages. The group calls fill the shared
        /// segment fields. The tag branch or the data-only branch then writes the dimension, name
        /// and unit rows, and the final loop writes the value rows. Each row holds three copies of
        /// its cells and ends with \r\n. Text is colored when it belongs to the checkbox held in
        /// changeCheckBox. When checkDataVlueItem() is true, only the strAdd part of each copy is
        /// colored.
        /// </summary>
        private void WriteRowWiseFormattedValues2Dimensional()
        {
            // Scratch holder for Replace results before they are copied back into strRowData.
            string strString = string.Empty;
            // Number of repeated blocks per row. Loops test against intMaxValue - 1, or the
            // literal 2, to put \r\n after the third block and a delimiter after the other two.
            int intMaxValue = 3;
            // Running count handed to RowWiseFormattedValues2D as lastDataValue. It grows with
            // each checked group, so its value tells which group is reached last.
            int intLastData = 0;
            // Only checked groups add entries to the shared segment fields.
            if (dataValueItem1.CheckBox.Checked)
            {
                // The XY graph group counts as two and each later group as one.
                // RowWiseFormattedValues2D writes a group's final entry without a trailing
                // delimiter only when that group's running count equals vecterCheckCount(). For
                // example, with groups 1 and 3 checked the counts are 2 and 3. If
                // vecterCheckCount() returns 3, the last entry of group 3 closes the block.
                intLastData = intLastData + 2;
                // Groups are visited in this fixed order, so this order is the left-to-right order
                // of their cells inside each block of the preview rows.
                RowWiseFormattedValues2D(XYGraphName, XYGraphUnit, intLastData, dataValueItem1);
            }
            if (dataValueItem2.CheckBox.Checked)
            {
                intLastData = intLastData + 1;
                RowWiseFormattedValues2D(ListDisplayName, ListDisplayUnit, intLastData, dataValueItem2);
            }
            if (dataValueItem3.CheckBox.Checked)
            {
                intLastData = intLastData + 1;
                RowWiseFormattedValues2D(ParameterDisplayName, ParameterDisplayUnit, intLastData, dataValueItem3);
            }
            if (dataValueItem4.CheckBox.Checked)
            {
                intLastData = intLastData + 1;
                RowWiseFormattedValues2D(UserFunctionName, UserFunctionUnit, intLastData, dataValueItem4);
            }
            if (dataValueItem5.CheckBox.Checked)
            {
                intLastData = intLastData + 1;
                RowWiseFormattedValues2D(AnalysisFunctionName, AnalysisFunctionUnit, intLastData, dataValueItem5);
            }
            if (dataValueItem6.CheckBox.Checked)
            {
                intLastData = intLastData + 1;
                RowWiseFormattedValues2D(AnyUserFunctionName, AnyUserFunctionUnit, intLastData, dataValueItem6);
            }
            if (dataValueItem7.CheckBox.Checked)
            {
                intLastData = intLastData + 1;
                RowWiseFormattedValues2D(AnyAnalysisFunctionName, AnyAnalysisFunctionUnit, intLastData, dataValueItem7);
            }

            // With measurmentSectionItem1 checked, each row starts with a tag cell from the
            // Get...TagName methods. Otherwise the DataOnly branch writes the same rows without
            // that first cell.
            if (measurmentSectionItem1.CheckBox.Checked)
            {
                #region DataSet
                // Writes two dimension rows: the first from strDimension1, strAddDimension1 and
                // strLastDimension1, the second from the matching Dimension2 fields. The branch
                // depends on changeCheckBox and checkDataVlueItem(), and the first matching test
                // wins.
                if (measurmentSectionItem4.CheckBox.Checked)//Dimension
                {
                    // When changeCheckBox is the tag checkbox, only the two tag cells are colored
                    // and the values are written plain.
                    if ((changeCheckBox != null) && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
                    {
                        setTextColor();
                        // The tag cell and its delimiter open the row before the three blocks.
                        strRowData = GetDimension1TagName() + delimiter;
                        textBoxAddText(strRowData);
                        resetTextColor();
                        // Each pass writes one block: the leading, colored and trailing segments
                        // joined, then a delimiter, or \r\n after the third block. Every block of
                        // the first dimension row has the same text.
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            strRowData = strDimension1 + strAddDimension1 + strLastDimension1;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                        }

                        setTextColor();
                        // The second dimension tag is colored the same way as the first.
                        strRowData = GetDimension2TagName() + delimiter;
                        textBoxAddText(strRowData);
                        resetTextColor();
                        // Second dimension row. After the delimiter or \r\n is added, every '1'
                        // character in the block becomes '2' in the second block and '3' in the
                        // third. For example, if the joined segments are "1" and the delimiter is
                        // ",", the blocks are written as "1,", "2," and "3\r\n".
                        for (int j = 0; j < intMaxValue; j++)
                        {
                            strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                                // The Replace runs on the whole block string, delimiter and \r\n
                                // included.
                                strString = strRowData.Replace("1", "3");
                                strRowData = strString;
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                                if (j == 1)
                                {
                                    strString = strRowData.Replace("1", "2");
                                    strRowData = strString;
                                }
                            }
                            textBoxAddText(strRowData);
                        }
                    }
                    else if ((changeCheckBox != null) && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
                    {
                        // When the dimension checkbox is the changed one, the output matches the
                        // tag-checkbox case above: the tag cells are colored and the values are
                        // plain.
                        setTextColor();
                        strRowData = GetDimension1TagName() + delimiter;
                        textBoxAddText(strRowData);
                        resetTextColor();
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            strRowData = strDimension1 + strAddDimension1 + strLastDimension1;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                                if (i == 1)
                                {
                                    strString = strRowData.Replace("1", "2");
                                }
                            }
                            textBoxAddText(strRowData);
                        }

                        setTextColor();
                        // Second dimension tag, colored like the first; its values get the same 2
                        // and 3 substitution as above.
                        strRowData = GetDimension2TagName() + delimiter;
                        textBoxAddText(strRowData);
                        resetTextColor();
                        for (int j = 0; j < intMaxValue; j++)
                        {
                            strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                                strString = strRowData.Replace("1", "3");
                                strRowData = strString;
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                                if (j == 1)
                                {
                                    strString = strRowData.Replace("1", "2");
                                    strRowData = strString;
                                }
                            }
                            textBoxAddText(strRowData);
                        }
                    }
                    else if ((changeCheckBox != null) && checkDataVlueItem())
                    {
                        // For checkDataVlueItem() true, the tags are plain and each block is
                        // written in three pieces. This way only strAddDimension1, the part filled
                        // for the changed data-value group, lies between setTextColor and
                        // resetTextColor.
                        strRowData = GetDimension1TagName() + delimiter;
                        textBoxAddText(strRowData);
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            textBoxAddText(strDimension1);
                            setTextColor();
                            textBoxAddText(strAddDimension1);
                            resetTextColor();
                            strRowData = strLastDimension1;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                        }
                        // The second dimension tag is also plain in this branch.
                        strRowData = GetDimension2TagName() + delimiter;
                        textBoxAddText(strRowData);
                        for (int j = 0; j < intMaxValue; j++)
                        {
                            // The pieces are written separately, so the '1' to '2' and '1' to '3'
                            // substitution is applied to each piece on its own in the second and
                            // third blocks. Because a single character is replaced, the result
                            // matches replacing the joined block.
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strDimension2.Replace("1", "3");
                            }
                            else if (j == 1)
                            {
                                strRowData = strDimension2.Replace("1", "2");
                            }
                            else
                            {
                                strRowData = strDimension2;
                            }
                            textBoxAddText(strRowData);
                            // Only the colored piece of the second dimension block is wrapped in
                            // the color calls.
                            setTextColor();
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strAddDimension2.Replace("1", "3");
                            }
                            else if (j == 1)
                            {
                                strRowData = strAddDimension2.Replace("1", "2");
                            }
                            else
                            {
                                strRowData = strAddDimension2;
                            }
                            textBoxAddText(strRowData);
                            resetTextColor();
                            // The trailing piece gets its delimiter or \r\n before its own
                            // substitution, as in the other branches.
                            strRowData = strLastDimension2;
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                                strString = strRowData.Replace("1", "3");
                                strRowData = strString;
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                                if (j == 1)
                                {
                                    strString = strRowData.Replace("1", "2");
                                    strRowData = strString;
                                }
                            }
                            textBoxAddText(strRowData);
                        }
                    }
                    else
                    {                       
                        // No coloring here. The first dimension row is built as a single string
                        // holding the tag and three identical copies of the joined segments.
                        strRowData = GetDimension1TagName() + delimiter + strDimension1 + strAddDimension1 + strLastDimension1;
                        strRowData = strRowData + delimiter + strDimension1 + strAddDimension1 + strLastDimension1 + delimiter + strDimension1 + strAddDimension1 + strLastDimension1 + "\r\n";
                        textBoxAddText(strRowData);
                        strRowData = GetDimension2TagName() + delimiter;
                       textBoxAddText(strRowData);
                        // The second dimension row is written block by block with the same 2 and 3
                        // substitution as the branches above.
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                                strString = strRowData.Replace("1", "3");
                                strRowData = strString;
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                                if (i == 1)
                                {
                                    strString = strRowData.Replace("1", "2");
                                    strRowData = strString;
                                }
                            }
                            textBoxAddText(strRowData);
                        }
                        
                    }
                    // Resets the color once more so that, whichever branch ran, the rows that
                    // follow start uncolored.
                    resetTextColor();
                }
                // Data-name row. It uses the same four-way branch as the dimension rows but
                // repeats strDataNames, strAddDataNames and strLastDataNames unchanged in all
                // three blocks, with no digit substitution.
                if (measurmentSectionItem2.CheckBox.Checked)//DataNames
                {
                    // Tag checkbox changed: only the tag cell is colored.
                    if ((changeCheckBox != null) && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
                    {
                        setTextColor();
                        strRowData = GetDataNamesTagName(false) + delimiter;
                        textBoxAddText(strRowData);
                        resetTextColor();
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            strRowData = strDataNames + strAddDataNames + strLastDataNames;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                            resetTextColor();
                        }
                    }
                    else if ((changeCheckBox != null) && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
                    {
                        // Data-name checkbox changed: the whole row, tag cell included, is built
                        // as one string and colored.
                        setTextColor();
                        strRowData = GetDataNamesTagName(false) + delimiter + strDataNames + strAddDataNames + strLastDataNames;
                        strRowData = strRowData + delimiter + strDataNames + strAddDataNames + strLastDataNames + delimiter + strDataNames + strAddDataNames + strLastDataNames + "\r\n";
                        textBoxAddText(strRowData);
                        resetTextColor();
                    }
                    else if ((changeCheckBox != null) && checkDataVlueItem())
                    {
                        // Only the strAddDataNames piece of each block is colored. The tag and the
                        // other pieces stay plain.
                        strRowData = GetDataNamesTagName(false) + delimiter;
                        textBoxAddText(strRowData);
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            textBoxAddText(strDataNames);
                            setTextColor();
                            textBoxAddText(strAddDataNames);
                            resetTextColor();
                            strRowData = strLastDataNames;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                            resetTextColor();
                        }
                    }
                    else
                    {
                        // Plain row: the tag plus three copies of the joined name segments in one
                        // string.
                        strRowData = GetDataNamesTagName(false) + delimiter + strDataNames + strAddDataNames + strLastDataNames;
                        strRowData = strRowData + delimiter + strDataNames + strAddDataNames + strLastDataNames + delimiter + strDataNames + strAddDataNames + strLastDataNames + "\r\n";
                        textBoxAddText(strRowData);
                    }
                }
                // Data-unit row, laid out like the data-name row but using the unit fields and the
                // unit tag.
                if (measurmentSectionItem3.CheckBox.Checked)//DataUnits
                {
                    if ((changeCheckBox != null) && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
                    {                       
                        // Tag checkbox changed: only the unit tag is colored, and the three unit
                        // blocks follow plain.
                        setTextColor();
                        strRowData = GetDataUnitTagName(false) + delimiter;
                        textBoxAddText(strRowData);
                        resetTextColor();
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            strRowData = strDataUnits + strAddDataUnits + strLastDataUnits;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                            resetTextColor();
                        }                        
                    }
                    else if ((changeCheckBox != null) && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
                    {
                        // Unit checkbox changed: the entire unit row is colored.
                        setTextColor();
                        strRowData = GetDataUnitTagName(false) + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits;
                        strRowData = strRowData + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits + "\r\n";
                        textBoxAddText(strRowData);
                        resetTextColor();
                    }
                    else if ((changeCheckBox != null) && checkDataVlueItem())
                    {                         
                        // Only the strAddDataUnits piece of each block is colored.
                        strRowData = GetDataUnitTagName(false) + delimiter;
                        textBoxAddText(strRowData);
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            textBoxAddText(strDataUnits);
                            setTextColor();
                            textBoxAddText(strAddDataUnits);
                            resetTextColor();
                            strRowData = strLastDataUnits;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                            resetTextColor();
                        }                        
                    }
                    else
                    {
                        // Plain unit row with the tag and three copies in one string.
                        strRowData = GetDataUnitTagName(false) + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits;
                        strRowData = strRowData + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits + "\r\n";
                       textBoxAddText(strRowData);
                    }                    
                }
                #endregion
            }
            else
            {
                #region DataOnly
                // Data-only layout: the same dimension, name and unit rows, without tag cells. A
                // row is fully colored when changeCheckBox is its own checkbox or the tag checkbox
                // measurmentSectionItem1.
                if (measurmentSectionItem4.CheckBox.Checked)
                {
                    if ((changeCheckBox != null) &&
                        (changeCheckBox.Equals(measurmentSectionItem4.CheckBox) || changeCheckBox.Equals(measurmentSectionItem1.CheckBox)))
                    {
                        // First dimension row, three identical blocks.
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            strRowData = strDimension1 + strAddDimension1 + strLastDimension1;
                            // The literal 2 equals intMaxValue - 1 while intMaxValue is 3, so the
                            // third block gets \r\n.
                            if (i == 2)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            // setTextColor is called before every block, so the whole first
                            // dimension row is colored. The color is reset only after the loop.
                            setTextColor();
                            textBoxAddText(strRowData);
                        }
                        resetTextColor();
                        // The second dimension row is colored throughout, with '1' turned into '2'
                        // in the second block and '3' in the third.
                        for (int j = 0; j < intMaxValue; j++)
                        {
                            strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                                strString = strRowData.Replace("1", "3");
                                strRowData = strString;
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                                if (j == 1)
                                {
                                    strString = strRowData.Replace("1", "2");
                                    strRowData = strString;
                                }
                            }
                            setTextColor();
                            textBoxAddText(strRowData);
                        }
                        resetTextColor();
                    }
                    else if ((changeCheckBox != null) && checkDataVlueItem())
                    {
                        // For checkDataVlueItem() true, only the strAddDimension1 and
                        // strAddDimension2 pieces are colored.
                        for (int i = 0; i < intMaxValue; i++)
                        {                            
                            textBoxAddText(strDimension1);
                            setTextColor();
                            textBoxAddText(strAddDimension1);
                            resetTextColor();
                            strRowData = strLastDimension1;

                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                            resetTextColor();
                        }
                        // The second dimension row is written piece by piece, and each piece gets
                        // the 2 and 3 substitution on its own.
                        for (int j = 0; j < intMaxValue; j++)
                        {
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strDimension2.Replace("1", "3");
                            }
                            else if (j == 1)
                            {
                                strRowData = strDimension2.Replace("1", "2");
                            }
                            else
                            {
                                strRowData = strDimension2;
                            }
                            textBoxAddText(strRowData);
                            setTextColor();
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strAddDimension2.Replace("1", "3");
                            }
                            else if (j == 1)
                            {
                                strRowData = strAddDimension2.Replace("1", "2");
                            }
                            else
                            {
                                strRowData = strAddDimension2;
                            }
                            textBoxAddText(strRowData);

                            resetTextColor();
                            // The trailing piece carries the delimiter or \r\n and is substituted
                            // after that ending is added.
                            strRowData = strLastDimension2;
                            if (j == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                                strString = strRowData.Replace("1", "3");
                                strRowData = strString;
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                                if (j == 1)
                                {
                                    strString = strRowData.Replace("1", "2");
                                    strRowData = strString;
                                }
                            }
                            textBoxAddText(strRowData);
                        }
                    }
                    else
                    {
                        // Plain dimension rows: the first as one string with three identical
                        // blocks, the second block by block with the 2 and 3 substitution.
                        strRowData = strDimension1 + strAddDimension1 + strLastDimension1;
                        strRowData = strRowData + delimiter + strDimension1 + strAddDimension1 + strLastDimension1 + delimiter + strDimension1 + strAddDimension1 + strLastDimension1 + "\r\n";
                        textBoxAddText(strRowData);
                        for (int i = 0; i < intMaxValue; i++)
                        {
                            strRowData = strDimension2 + strAddDimension2 + strLastDimension2;
                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                                strString = strRowData.Replace("1", "3");
                                strRowData = strString;
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                                if (i == 1)
                                {
                                    strString = strRowData.Replace("1", "2");
                                    strRowData = strString;
                                }
                            }
                            textBoxAddText(strRowData);
                        }
                      
                    }
                    // Leaves the color reset for the name and unit rows.
                    resetTextColor();
                }
                // Data-name row without a tag cell.
                if (measurmentSectionItem2.CheckBox.Checked)
                {
                    // Name or tag checkbox changed: the three blocks are built in one string and
                    // all colored.
                    if ((changeCheckBox != null) &&
                        (changeCheckBox.Equals(measurmentSectionItem2.CheckBox) || changeCheckBox.Equals(measurmentSectionItem1.CheckBox)))
                    {                           
                        setTextColor();
                        strRowData = strDataNames + strAddDataNames + strLastDataNames;
                        strRowData = strRowData + delimiter + strDataNames + strAddDataNames + strLastDataNames + delimiter + strDataNames + strAddDataNames + strLastDataNames + "\r\n";
                        textBoxAddText(strRowData);
                        resetTextColor();
                    }
                    else if ((changeCheckBox != null) && checkDataVlueItem())
                    {
                        // Only strAddDataNames is colored in each block. The leading and trailing
                        // name pieces stay plain.
                        for (int i = 0; i < intMaxValue; i++)
                        {                            
                            strRowData = strDataNames;
                            textBoxAddText(strRowData);
                            setTextColor();
                            textBoxAddText(strAddDataNames);
                            resetTextColor();
                            strRowData = strLastDataNames;


                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                            resetTextColor();
                        }
                    }
                    else
                    {
                        // Resets the color before a plain row so no earlier setting carries over.
                        resetTextColor();
                        strRowData = strDataNames + strAddDataNames + strLastDataNames;
                        strRowData = strRowData + delimiter + strDataNames + strAddDataNames + strLastDataNames + delimiter + strDataNames + strAddDataNames + strLastDataNames + "\r\n";
                        textBoxAddText(strRowData);
                    }
                }
                // Data-unit row without a tag cell, following the same branches as the name row.
                if (measurmentSectionItem3.CheckBox.Checked)
                {
                    if ((changeCheckBox != null) &&
                        (changeCheckBox.Equals(measurmentSectionItem3.CheckBox) || changeCheckBox.Equals(measurmentSectionItem1.CheckBox)))
                    {                            
                        // Unit or tag checkbox changed: the whole unit row is written as one
                        // colored string.
                        setTextColor();
                        strRowData = strDataUnits + strAddDataUnits + strLastDataUnits + delimiter;
                        strRowData = strRowData + strDataUnits + strAddDataUnits + strLastDataUnits + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits + delimiter + "\r\n";
                        textBoxAddText(strRowData);
                        resetTextColor();
                    }
                    else if ((changeCheckBox != null) && checkDataVlueItem())
                    {
                        // Only strAddDataUnits is colored in each block.
                        for (int i = 0; i < intMaxValue; i++)
                        {                       
                            textBoxAddText(strDataUnits);
                            setTextColor();
                            textBoxAddText(strAddDataUnits);
                            resetTextColor();
                            strRowData = strLastDataUnits;

                            if (i == intMaxValue - 1)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                            resetTextColor();
                        }                        
                    }
                    else
                    {
                        // Plain unit row, written after a color reset.
                        resetTextColor();
                        strRowData = strDataUnits + strAddDataUnits + strLastDataUnits;
                        strRowData = strRowData + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits + delimiter + strDataUnits + strAddDataUnits + strLastDataUnits + "\r\n";
                        textBoxAddText(strRowData);
                    }
                }
                #endregion
            }
            // Value rows are written only when vecterCheckCount() is non-zero. It gives the number
            // of cells in each block.
            if (vecterCheckCount() != 0)
            {
                // One value row per step of steps1. If steps1 is zero or less, no value rows are
                // written.
                int intData = steps1;
                // Index of the last cell in a block, the one written without a trailing delimiter.
                int Cnt2 = vecterCheckCount() - 1;
                // The segments are rebuilt on every pass from the column index alone, so all
                // steps1 value rows have the same text.
                for (int i = 0; i < intData; i++)
                {
                    // The leading, colored and trailing segments of one block, playing the same
                    // roles as strDimension1, strAddDimension1 and strLastDimension1.
                    string strRowAdd = string.Empty;
                    string strRowAdd2 = string.Empty;
                    string strRowLastAdd = string.Empty;
                    string strData = string.Empty;
                    for (int j = 0; j < vecterCheckCount(); j++)
                    {
                        // Each cell shows its own column index, so a block reads 0, 1, 2 and so
                        // on.
                        double dData = j;
                        if (IsNanOrInfinity(dData))
                        {
                            strData = string.Empty;
                        }
                        else
                        {
                            // A whole-number index formats with the invariant culture as plain
                            // digits, such as "2".
                            strData = dData.ToString(CultureInfo.InvariantCulture);
                        }
                        // The last cell gets no delimiter and joins either the colored segment or
                        // the trailing one.
                        if (j == Cnt2)
                        {
                            // When the last cell is also at totalCount() - 1, it goes to the
                            // colored segment in two cases. The first is when the XY graph group
                            // was changed and there are exactly two cells (j is 1). The second is
                            // when changeCheckBox is checked and nothing is colored yet. Otherwise
                            // it trails.
                            if (j == totalCount() - 1)
                            {
                                if (dataValueItem1.CheckBox.Checked && changeCheckBox != null &&
                                    changeCheckBox.Equals(dataValueItem1.CheckBox) && j == 1)
                                {
                                    strRowLastAdd = strRowLastAdd + strData;
                                }
                                else if (changeCheckBox != null && changeCheckBox.Checked && strRowLastAdd == string.Empty)
                                {
                                    // For example, with one cell (vecterCheckCount() and
                                    // totalCount() both 1) and a checked changeCheckBox, the
                                    // single cell "0" becomes the colored segment.
                                    strRowLastAdd = strRowLastAdd + strData;
                                }
                                else
                                {
                                    strRowAdd2 = strRowAdd2 + strData;
                                }
                            }
                            else
                            {
                                // A last cell that is not at totalCount() - 1 trails the colored
                                // segment.
                                strRowAdd2 = strRowAdd2 + strData;
                            }
                        }
                        else
                        {
                            // With the XY graph group changed, cells 0 and 1 go straight to the
                            // colored segment. The continue skips the totalCount() tests below for
                            // them.
                            if (dataValueItem1.CheckBox.Checked && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueItem1.CheckBox))
                            {
                                if (j == 0 || j == 1)
                                {
                                    strRowLastAdd = strRowLastAdd + strData + delimiter;
                                    continue;
                                }
                            }
                            // Other cells split at totalCount() - 1: that cell is colored, later
                            // cells trail, and earlier cells lead. For example, with
                            // vecterCheckCount() of 4, totalCount() of 3 and a comma delimiter,
                            // the segments are "0,1,", "2," and "3". That gives the block
                            // "0,1,2,3" with "2," colored.
                            if (j == totalCount() - 1)
                            {
                                strRowLastAdd = strRowLastAdd + strData + delimiter;
                            }
                            else if (j > totalCount() - 1)
                            {
                                strRowAdd2 = strRowAdd2 + strData + delimiter;
                            }
                            else
                            {
                                strRowAdd = strRowAdd + strData + delimiter;
                            }
                        }
                    }
                    #region RowData
                    // With the tag checkbox set, each value row starts with the data-value tag
                    // cell.
                    if (measurmentSectionItem1.CheckBox.Checked)
                    {
                        // Tag checkbox changed: only the tag cell is colored, then three plain
                        // copies of the block follow.
                        if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
                        {                            
                            setTextColor();
                            strRowData = GetDataValueTagName(false) + delimiter;
                            textBoxAddText(strRowData);
                            resetTextColor();
                            strRowData = strRowAdd + strRowLastAdd + strRowAdd2;
                            strRowData = strRowData + delimiter + strRowAdd + strRowLastAdd + strRowAdd2 + delimiter + strRowAdd + strRowLastAdd + strRowAdd2 + "\r\n";
                            textBoxAddText(strRowData);
                        }
                        else if (changeCheckBox != null && checkDataVlueItem())
                        {
                            // Only the strRowLastAdd part of each of the three blocks is colored.
                            // The trailing part carries the delimiter or \r\n.
                            strRowData = GetDataValueTagName(false) + delimiter ;
                            textBoxAddText(strRowData);
                            for (int j = 0; j < intMaxValue; j++)
                            {
                                 textBoxAddText(strRowAdd);
                                 setTextColor();
                                 textBoxAddText(strRowLastAdd);
                                 resetTextColor();
                                  strRowData = strRowAdd2;
                                if (j == intMaxValue - 1)
                                {
                                    strRowData = strRowData + "\r\n";
                                }
                                else
                                {
                                    strRowData = strRowData + delimiter;
                                }
                                textBoxAddText(strRowData);
                            }
                        }
                        else
                        {
                            // Plain row: the tag and three copies of the block in a single string.
                            strRowData = GetDataValueTagName(false) + delimiter + strRowAdd + strRowLastAdd + strRowAdd2;
                            strRowData = strRowData + delimiter + strRowAdd + strRowLastAdd + strRowAdd2 + delimiter + strRowAdd + strRowLastAdd + strRowAdd2 + "\r\n";
                            textBoxAddText(strRowData);
                        }
                    }
                    else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
                    {
                        // With no tag cells but the tag checkbox as changeCheckBox, all three
                        // blocks of each value row are colored.
                        for (int j = 0; j < intMaxValue; j++)
                        {
                            strRowData = strRowAdd + strRowLastAdd + strRowAdd2;
                            if (j == 2)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            setTextColor();
                            textBoxAddText(strRowData);                            
                        }
                        resetTextColor();
                    }
                    else if (changeCheckBox != null && checkDataVlueItem())
                    {
                        // Only the colored segment of each block is wrapped in the color calls.
                        for (int j = 0; j < intMaxValue; j++)
                        {
                            textBoxAddText(strRowAdd);
                            setTextColor();
                            textBoxAddText(strRowLastAdd);
                            resetTextColor();
                            strRowData = strRowAdd2;
                            if (j == 2)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }

                            textBoxAddText(strRowData);
                        }                        
                    }
                    else
                    {
                        // Plain value row of three blocks without a tag cell.
                        for (int j = 0; j < intMaxValue; j++)
                        {
                            strRowData = strRowAdd + strRowLastAdd + strRowAdd2;
                            if (j == 2)
                            {
                                strRowData = strRowData + "\r\n";
                            }
                            else
                            {
                                strRowData = strRowData + delimiter;
                            }
                            textBoxAddText(strRowData);
                        }

                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Spreads one data-value group's entries over the shared segment fields. For each name
        /// index it appends steps1 and steps2 to the dimension fields, the formatted name to the
        /// name fields and the formatted unit to the unit fields. Each kind is appended only when
        /// its measurmentSectionItem checkbox is set. Entries of the group held in changeCheckBox
        /// go to the strAdd fields. After that, entries go to the strLast fields once a strAdd
        /// field holds text, and to the leading fields before then.
        /// </summary>
        private void RowWiseFormattedValues2D(string[] listName, string[] listUnit, int lastDataValue, ExtendedCheckBox dataValueCheckBox)
        {
            // If either array is empty, nothing is appended. listUnit is read at each name index,
            // so it needs at least as many entries as listName.
            if ((listName.Length > 0) && (listUnit.Length > 0))
            {
                int Cnt = listName.Length;
                int Cntb = vecterCheckCount();
                // Index of this group's last entry.
                int Cnt2 = Cnt - 1;

                for (int i = 0; i < Cnt; i++)
                {
                    #region Dimension
                    // For each entry, steps1 and steps2 are appended as text to the dimension
                    // fields, adding one cell to each dimension row.
                    if (measurmentSectionItem4.CheckBox.Checked)
                    {
                        // The group's last entry is written without a delimiter only when the
                        // caller's running count for this group equals vecterCheckCount(), which
                        // makes it the end of the block.
                        if ((i == Cnt2) && (vecterCheckCount() == lastDataValue))
                        {
                            // i == 1 together with i == Cnt2 holds only when the list has exactly
                            // two entries. In that case, with the XY graph group changed, the
                            // closing cells join the colored fields.
                            if (dataValueItem1.CheckBox.Checked && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueItem1.CheckBox) && i == 1)
                            {
                                strAddDimension1 = strAddDimension1 + steps1;
                                strAddDimension2 = strAddDimension2 + steps2;
                            }
                            else if (changeCheckBox != null && dataValueCheckBox.CheckBox.Checked &&
                                     changeCheckBox.Equals(dataValueCheckBox.CheckBox) &&
                                     (strAddDimension1 == string.Empty || strAddDimension2 == string.Empty))
                            {
                                // The changed group's closing entry also joins the colored fields
                                // while either colored dimension field is still empty.
                                strAddDimension1 = strAddDimension1 + steps1;
                                strAddDimension2 = strAddDimension2 + steps2;
                            }
                            else
                            {
                                // In every other case the closing cells go to the trailing fields.
                                strLastDimension1 = strLastDimension1 + steps1;
                                strLastDimension2 = strLastDimension2 + steps2;
                            }
                        }
                        else
                        {
                            // Entries before the end follow three rules. The changed group's
                            // entries go to the colored fields with a delimiter. Once a colored
                            // field has text, entries trail. Before that, they lead. For example,
                            // if three groups are checked and the second is changeCheckBox, the
                            // first group's cells lead, the second's are colored and the third's
                            // trail.
                            if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                            {
                                strAddDimension1 = strAddDimension1 + steps1 + delimiter;
                                strAddDimension2 = strAddDimension2 + steps2 + delimiter;
                            }
                            else if (strAddDimension1 != string.Empty || strAddDimension2 != string.Empty)
                            {
                                strLastDimension1 = strLastDimension1 + steps1 + delimiter;
                                strLastDimension2 = strLastDimension2 + steps2 + delimiter;
                            }
                            else
                            {
                                strDimension1 = strDimension1 + steps1 + delimiter;
                                strDimension2 = strDimension2 + steps2 + delimiter;
                            }
                        }
                    }
                    #endregion
                    #region DataSet
                    // Data names follow the same placement rule, using only strAddDataNames to
                    // decide whether an entry trails. Each name passes through GetFormattedData
                    // before it is appended.
                    if (measurmentSectionItem2.CheckBox.Checked)
                    {
                        // The closing name has no delimiter and is placed by the same tests as the
                        // closing dimension cells.
                        if ((i == Cnt2) && (vecterCheckCount() == lastDataValue))
                        {
                            if (dataValueItem1.CheckBox.Checked && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueItem1.CheckBox) && i == 1)
                            {
                                strAddDataNames = strAddDataNames + GetFormattedData(listName[i].ToString());
                            }
                            else if (dataValueCheckBox.CheckBox.Checked && changeCheckBox != null &&
                                     changeCheckBox.Equals(dataValueCheckBox.CheckBox) && strAddDataNames == string.Empty)
                            {
                                strAddDataNames = strAddDataNames + GetFormattedData(listName[i].ToString());
                            }
                            else
                            {
                                // The closing name trails unless one of the colored cases above
                                // applies.
                                strLastDataNames = strLastDataNames + GetFormattedData(listName[i].ToString());
                            }
                        }
                        else
                        {
                            // Names before the end: the changed group's names are colored, names
                            // after a colored one trail, and earlier names lead.
                            if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                            {
                                strAddDataNames = strAddDataNames + GetFormattedData(listName[i].ToString()) + delimiter;
                            }
                            else if (strAddDataNames != string.Empty)
                            {
                                strLastDataNames = strLastDataNames + GetFormattedData(listName[i].ToString()) + delimiter;
                            }
                            else
                            {
                                strDataNames = strDataNames + GetFormattedData(listName[i].ToString()) + delimiter;
                            }
                        }
                    }
                    // Units mirror the name logic, using listUnit and the unit fields, with
                    // strAddDataUnits deciding whether an entry trails.
                    if (measurmentSectionItem3.CheckBox.Checked)
                    {
                        if ((i == Cnt2) && (vecterCheckCount() == lastDataValue))
                        {
                            if (dataValueItem1.CheckBox.Checked && changeCheckBox != null &&
                                changeCheckBox.Equals(dataValueItem1.CheckBox) && i == 1)
                            {
                                strAddDataUnits = strAddDataUnits + GetFormattedData(listUnit[i].ToString());
                            }
                            else if (dataValueCheckBox.CheckBox.Checked && changeCheckBox != null &&
                                     changeCheckBox.Equals(dataValueCheckBox.CheckBox) && strAddDataUnits == string.Empty)
                            {
                                strAddDataUnits = strAddDataUnits + GetFormattedData(listUnit[i].ToString());
                            }
                            else
                            {
                                // The closing unit trails unless one of the colored cases above
                                // applies.
                                strLastDataUnits = strLastDataUnits + GetFormattedData(listUnit[i].ToString());
                            }
                        }
                        else
                        {
                            // Units before the end: the changed group's units are colored, later
                            // ones trail, and earlier ones lead.
                            if (changeCheckBox != null && changeCheckBox.Equals(dataValueCheckBox.CheckBox))
                            {
                                strAddDataUnits = strAddDataUnits + GetFormattedData(listUnit[i].ToString()) + delimiter;
                            }
                            else if (strAddDataUnits != string.Empty)
                            {
                                strLastDataUnits = strLastDataUnits + GetFormattedData(listUnit[i].ToString()) + delimiter;
                            }
                            else
                            {
                                strDataUnits = strDataUnits + GetFormattedData(listUnit[i].ToString()) + delimiter;
                            }
                        }
                    }
                    #endregion
                }
            }
        }

        #endregion
        #region ColumnWise
        /// <summary>
        /// Writes the column-wise preview header: an optional line of tag cells with the data-value
        /// tag repeated once per step. It then passes each checked data-value group to column, in
        /// the same order as the row-wise writer. Each part of the header line is colored according
        /// to which checkbox changeCheckBox holds.
        /// </summary>
        private void WriteColumnWiseFormattedValues()
        {
            string strRow = string.Empty;
            string strDimension = string.Empty;
            string strName = string.Empty;
            string strUnit = string.Empty;
            // Collects the repeated data-value tags that close the header line.
            string strLastAdd = string.Empty;

            // One data-value tag per step of steps1.
            int intMaxValue = steps1;

            // The header line is written only when the tag checkbox is set. The group calls below
            // run either way.
            if (measurmentSectionItem1.CheckBox.Checked)
            {
                #region Dimension
                if (measurmentSectionItem4.CheckBox.Checked)
                {
                    // Both dimension tags, each followed by a delimiter, form the first cells.
                    strDimension = GetDimension1TagName() + delimiter + GetDimension2TagName() + delimiter;
                }
                #endregion
                #region DataSet
                if (measurmentSectionItem2.CheckBox.Checked)
                {
                    // The name tag is added only when its checkbox is set. Otherwise its part
                    // stays empty and adds nothing to the line.
                    strName = GetDataNamesTagName(false) + delimiter;
                }
                if (measurmentSectionItem3.CheckBox.Checked)
                {
                    // The unit tag is added only when its checkbox is set.
                    strUnit = GetDataUnitTagName(false) + delimiter;
                }
                #endregion
                string strLast = GetDataValueTagName(false);

                // Writes steps1 - 1 tags with delimiters, then one more with \r\n. With steps1 of
                // 3, a tag T and a comma delimiter, this gives "T,T,T\r\n". With steps1 of 1 or
                // less the loop is skipped and a single tag is still written.
                for (int i = 0; i < intMaxValue - 1; i++)
                {
                    strLastAdd = strLastAdd + strLast + delimiter;
                }

                strLastAdd = strLastAdd + strLast + "\r\n";
                // When the tag checkbox is changeCheckBox, the header is written as one colored
                // line.
                if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem1.CheckBox))
                {
                    strRow = strDimension + strName + strUnit + strLastAdd;
                    setTextColor();
                    textBoxAddText(strRow);
                    resetTextColor();
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem4.CheckBox))
                {
                    // Dimension checkbox changed: only the dimension tags are colored.
                    setTextColor();
                    textBoxAddText(strDimension);
                    resetTextColor();
                    strRow = strName + strUnit + strLastAdd;
                    textBoxAddText(strRow);
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem2.CheckBox))
                {
                    // Name checkbox changed: only the name tag is colored.
                    textBoxAddText(strDimension);
                    setTextColor();
                    textBoxAddText(strName);
                    resetTextColor();
                    strRow = strUnit + strLastAdd;
                    textBoxAddText(strRow);
                }
                else if (changeCheckBox != null && changeCheckBox.Equals(measurmentSectionItem3.CheckBox))
                {
                    // Unit checkbox changed: only the unit tag is colored, and the data-value tags
                    // follow plain.
                    textBoxAddText(strDimension + strName);
                    setTextColor();
                    textBoxAddText(strUnit);
                    resetTextColor();
                    textBoxAddText(strLastAdd);
                }
                else
                {
                    // Plain header line when changeCheckBox is null or none of the tag checkboxes.
                    strRow = strDimension + strName + strUnit + strLastAdd;
                    textBoxAddText(strRow);
                }

            }
            // Each checked group goes to column with its name array, unit array and checkbox, in
            // the same fixed order as the row-wise group calls.
            if (dataValueItem1.CheckBox.Checked)
            {
                column(XYGraphName, XYGraphUnit, dataValueItem1);
            }
            if (dataValueItem2.CheckBox.Checked)
            {
                column(ListDisplayName, ListDisplayUnit, dataValueItem2);
            }
            if (dataValueItem3.CheckBox.Checked)
            {
                column(ParameterDisplayName, ParameterDisplayUnit, dataValueItem3);
            }
            if (dataValueItem4.CheckBox.Checked)
            {
                column(UserFunctionName, UserFunctionUnit, dataValueItem4);
            }
            if (dataValueItem5.CheckBox.Checked)
            {
                column(AnalysisFunctionName, AnalysisFunctionUnit, dataValueItem5);
            }
            if (dataValueItem6.CheckBox.Checked)
            {
                column(AnyUserFunctionName, AnyUserFunctionUnit, dataValueItem6);
            }
            if (dataValueItem7.CheckBox.Checked)
            {
                column(AnyAnalysisFunctionName, AnyAnalysisFunctionUnit, dataValueItem7);
            }
        }


        #endregion
        #endregion
    }
}
