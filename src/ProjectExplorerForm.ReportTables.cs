using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ObreRel.C3D.ProjectExplorer;
using System.Drawing;
using System.Linq;
using Novacode;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Adds a header or a footer to the document, built from the expanded text.
    /// </summary>
    /// <param name="displayOptions">Display Options for the report being created.</param>
    /// <param name="title">Value handed on to the token expansion.</param>
    /// <param name="docFinal">The report that the header or footer is added to.</param>
    /// <param name="text">The text whose tokens are expanded.</param>
    /// <param name="alignment">0 = left, 1 = right, 2 = center.</param>
    /// <param name="isHeader">True for a header, false for a footer.</param>
    /// <param name="source">Value handed on to the token expansion.</param>
    /// <param name="index">Value handed on to the token expansion.</param>
    private void AppendHeaderFooter(DisplayOptions displayOptions, string title, DocX docFinal, string text, int alignment, bool isHeader, string source, int index)
    {
        Formatting formatting = new Formatting();
        // ReportPreferredFont is used as the font family name, and ReportFontSize as the point size here
        // and as the paragraph spacing below.
        formatting.FontFamily = new System.Drawing.FontFamily(displayOptions.ReportPreferredFont);
        formatting.Size = displayOptions.ReportFontSize;
        // Language is cleared so the runs carry no language setting.
        formatting.Language = null;

        string expanded = ExpandTokens(text, title, source, index);

        Paragraph paragraph;
        if (isHeader)
        {
            // Only the odd-page header or footer is filled in. Its first paragraph receives the
            // text, so several calls append to the same paragraph.
            docFinal.AddHeaders();
            paragraph = docFinal.Headers.odd.Paragraphs.First();
        }
        else
        {
            docFinal.AddFooters();
            paragraph = docFinal.Footers.odd.Paragraphs.First();
        }

        // Tokens are split on single spaces, so a page field is recognised only when it stands
        // alone. "{Page_Number}." is written as plain text. Two spaces in a row give an empty
        // token, which still adds a space.
        string[] tokens = expanded.Split(new char[] { ' ' });
        for (int i = 0; i < tokens.Length; i++)
        {
            string token = tokens[i];
            if (token == "{Page_Number}")
            {
                paragraph.AppendPageNumber(PageNumberFormat.normal, formatting);
            }
            else if (token == "{Page_Count}")
            {
                paragraph.AppendPageCount(PageNumberFormat.normal, formatting);
            }
            else
            {
                paragraph.Append(token).Font(formatting.FontFamily);
            }
            // A space follows every token, including the last, so the line always ends with one
            // space.
            paragraph.Append(" ").Font(formatting.FontFamily);
        }

        // Any value other than 1 or 2 falls back to left.
        switch (alignment)
        {
            case 2:
                paragraph.Alignment = Novacode.Alignment.center;
                break;
            case 1:
                paragraph.Alignment = Novacode.Alignment.right;
                break;
            default:
                paragraph.Alignment = Novacode.Alignment.left;
                break;
        }

        if (isHeader)
        {
            // The spacing goes below a header and above a footer, so the gap sits between it and
            // the body text.
            paragraph.SpacingAfter(displayOptions.ReportFontSize);
            paragraph.SetLineSpacing(LineSpacingType.After, 1f);
        }
        else
        {
            paragraph.SpacingBefore(displayOptions.ReportFontSize);
            paragraph.SetLineSpacing(LineSpacingType.Before, 1f);
        }
    }

    /// <summary>
    /// With the DisplayOptions object pased in, writes the table of content in the chosen report format.
    /// </summary>
    /// <param name="displayOptions">Display Options for the report being created.</param>
    /// <param name="Outfile_StreamWriter">A StreamWriter object where content can be written out to.</param>
    /// <param name="rows">The table of content to be added, the first row holding the column headers.</param>
    /// <param name="ReportType">The Report Type that is being generated: 0 = text, 1 = csv, 2 = html, 4 = docx.</param>
    /// <param name="alignments">An array containing orientation information of the columns being added.</param>
    /// <param name="columnsToInclude">An array that tells which columns are added to the report.</param>
    /// <param name="columnOrder">An array that contains the column order of added columns.</param>
    /// <param name="includeHeaders">Determines if the column headers are kept.</param>
    /// <param name="writer">An HTML writter object that can be used to output results into an HTML format.</param>
    /// <param name="emitASCII">Not used.</param>
    /// <param name="docFinal">The report that we're adding the table to.</param>
    /// <param name="underlineHeaders">Determines if a dashed line is written below the column headers of a text report.</param>
    /// <param name="scaleFactor">The factor the cell paddings are scaled by.</param>
    private void WriteTable(
        DisplayOptions displayOptions, StreamWriter Outfile_StreamWriter, List<List<string>> rows,
        int ReportType, HorizontalAlignment[] alignments, bool[] columnsToInclude, int[] columnOrder,
        bool includeHeaders, System.Web.UI.HtmlTextWriter writer, bool emitASCII, DocX docFinal,
        bool underlineHeaders, float scaleFactor)
    {
        if (!includeHeaders)
        {
            // Removes the header row from the caller's list itself, so the caller sees the change.
            // An empty list throws here.
            rows.RemoveAt(0);
        }

        if (ReportType == 0)
        {
            //Find the largest number of columns in any row.
            int maxCount = 0;
            foreach (List<string> list in rows)
            {
                if (list.Count > maxCount)
                {
                    maxCount = list.Count;
                }
            }

            //Get the maximum length of the columns in the rows dataset.
            int[] item = new int[maxCount];

            foreach (List<string> list in rows)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Length > item[i])
                    {
                        item[i] = list[i].Length;
                    }
                }
            }

            //Pad every cell to the width of its column, following the column's alignment.
            foreach (List<string> list in rows)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (alignments[i] == HorizontalAlignment.Left)
                    {
                        // The extra character keeps at least one space of padding, so the widest
                        // value in a column is also padded. For example, a widest value of 5
                        // characters pads every cell in that column to 6.
                        list[i] = list[i].PadRight(item[i] + 1);
                    }
                    else if (alignments[i] == HorizontalAlignment.Center)
                    {
                        list[i] = list[i].PadLeft(item[i] + 1);
                    }
                    else if (alignments[i] == HorizontalAlignment.Right)
                    {
                        list[i] = list[i].PadLeft(item[i] + 1);
                    }
                }
            }

            if (includeHeaders)
            {
                if (underlineHeaders)
                {
                    List<string> item2 = new List<string>();
                    for (int i = 0; i < rows[0].Count; i++)
                    {
                        string str = "";
                        var b = rows[0][i].Length;
                        str = str.PadLeft(b, '-');
                        item2.Add(str);
                    }
                    // The dashed row is built from the padded header cells, so each dash run
                    // matches its column's width. It is inserted before the reordering so it is
                    // reordered and filtered together with the headers.
                    rows.Insert(1, item2);
                }
            }

            //Now, we put the columns in the chosen order, leaving out the ones not selected.
            List<List<string>> rows2 = new List<List<string>>();

            foreach (List<string> list in rows)
            {
                List<string> item2 = new List<string>();
                var index = 0;
                while (index < list.Count)
                {
                    // Output position index takes the source column whose columnOrder entry equals
                    // index. For columnOrder {2,0,1}, positions 0,1,2 take source columns 1,2,0. A
                    // position with no matching entry, or whose source column is not included, is
                    // dropped. Only positions below the row's length are tried, so an empty row
                    // stays empty.
                    var index2 = Array.FindIndex(columnOrder, x => x == index);
                    if (index2 != -1)
                    {
                        if (columnsToInclude[index2])
                        {
                            item2.Add(list[index2]);
                        }

                    }
                    ++index;

                }

                rows2.Add(item2);
            }

            foreach (List<string> list in rows2)
            {
                // Padded cells are joined with a further space, so columns are separated by at
                // least two spaces.
                Outfile_StreamWriter.WriteLine(String.Join(" ", list));
            }
        }

        if (ReportType == 1)
        {
            //List of string matrix being build.
            List<List<string>> rows2 = new List<List<string>>();

            using (List<List<string>>.Enumerator enumerator5 = rows.GetEnumerator())
            {
                while (enumerator5.MoveNext())
                {
                    List<string> rowElementAtOuterIndex = enumerator5.Current;
                    List<string> collection2 = new List<string>();
                    var index4 = 0;

                    while (index4 < rowElementAtOuterIndex.Count)
                    {
                        var index5 = Array.FindIndex(columnOrder, x => x == index4);
                        if (index5 != -1)
                        {
                            if (columnsToInclude[index5])
                            {
                                collection2.Add(rowElementAtOuterIndex[index5]);
                            }
                        }

                        ++index4;
                    }

                    rows2.Add(collection2);
                }
            }

            //Write out the columns in the rows list of lists to the csv file.
            using (List<List<string>>.Enumerator enumerator6 = rows2.GetEnumerator())
            {
                while (enumerator6.MoveNext())
                {
                    List<string> rowElementAtOuterIndex = enumerator6.Current;
                    Outfile_StreamWriter.WriteLine(String.Join(",", rowElementAtOuterIndex.Select(v => EscapeCsvValue(v))));
                }
            }
        }

        //Go through each List<string> object, putting each element in a Cell object of a Novacode.Table object.
        if (ReportType == 4)
        {
            List<List<string>> item6 = new List<List<string>>();

            foreach (List<string> list in rows)
            {
                List<string> item7 = new List<string>();
                var index8 = 0;

                while (index8 < list.Count)
                {
                    var index9 = Array.FindIndex(columnOrder, x => x == index8);
                    if (index9 != -1)
                    {
                        if (columnsToInclude[index9])
                        {
                            item7.Add(list[index9]);
                        }
                    }

                    ++index8;
                }

                item6.Add(item7);
            }

            if (item6.Count == 0)
            {
                return;
            }

            //Table object to store dataset columns and rows.
            Novacode.Table item10;

            //Formatting of the row elements in the docx document.
            Formatting item11 = new Formatting();

            item11.FontFamily = new System.Drawing.FontFamily(displayOptions.ReportPreferredFont);

            // The Word table gets item6.Count - 1 rows and as many columns as the first row has.
            // The last list in item6 gets no table row, which works only while it is empty, as the
            // trailing row from ExpandRows is. No row may be longer than the first.
            int item12 = item6.Count - 1;
            int item13 = item6[0].Count;
            int item14 = -1;

            item11.Size = displayOptions.ReportFontSize;
            item11.Language = null;

            // ReportDocxTableDesign is passed as the table design and ReportCellVerticalAlignment as the cell vertical
            // alignment. Both are cast straight to the DocX enums.
            item10 = BuildWordTable(docFinal, displayOptions.ReportDocxTableDesign, displayOptions.ReportCellVerticalAlignment, item6, displayOptions.ReportFontSize, item12, item13);

            foreach (List<string> list in item6)
            {
                item14 = item14 + 1;


                int num4 = 0;
                foreach (string text in list)
                {
                    Cell cellAtInnerIndex = item10.Rows[item14].Cells[num4];

                    //Remove the default paragraph.
                    List<Paragraph> tmpList3 = cellAtInnerIndex.Paragraphs.ToList();
                    // A new cell already holds an empty paragraph. It is removed so that the cell
                    // holds only the inserted value.
                    tmpList3.First().Remove(false);

                    cellAtInnerIndex.MarginBottom = (float)(displayOptions.ReportCellMarginBottom * 37.795275590551185 * scaleFactor);
                    cellAtInnerIndex.MarginLeft = (float)(displayOptions.ReportCellMarginLeft * 37.795275590551185 * scaleFactor);

                    Paragraph paragraphObject = cellAtInnerIndex.InsertParagraph(list[num4], false, item11);
                    cellAtInnerIndex.MarginTop = (float)(displayOptions.ReportCellMarginTop * 37.795275590551185 * scaleFactor);
                    cellAtInnerIndex.MarginRight = (float)(displayOptions.ReportCellMarginRight * 37.795275590551185 * scaleFactor);

                    // Alignment is looked up by output position, so alignments must be in the
                    // reordered column order.
                    paragraphObject.Alignment = GetCellAlignment(alignments, num4);
                    ++num4;
                }
            }



            // The empty paragraph after the table keeps the next table from joining this one.
            docFinal.InsertParagraph();
        }

        // Every report type other than HTML ends here, after its own block above has run.
        if (ReportType != 2)
        {
            return;
        }

        List<List<string>> rows3 = new List<List<string>>();

        using (List<List<string>>.Enumerator enumerator7 = rows.GetEnumerator())
        {
            while (enumerator7.MoveNext())
            {
                List<string> rowElementAtOuterIndex = enumerator7.Current;
                List<string> collection3 = new List<string>();
                var index6 = 0;

                while (index6 < rowElementAtOuterIndex.Count)
                {
                    var index7 = Array.FindIndex(columnOrder, x => x == index6);
                    if (index7 != -1)
                    {
                        if (columnsToInclude[index7])
                        {
                            collection3.Add(rowElementAtOuterIndex[index7]);
                        }
                    }

                    ++index6;
                }

                rows3.Add(collection3);
            }
        }

        writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
        writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, displayOptions.ReportPreferredFont);
        writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "" + displayOptions.ReportFontSize + "pt");
        writer.RenderBeginTag(HtmlTextWriterTag.Table);

        //Write out the columns in the rows list of lists as table rows.
        using (List<List<string>>.Enumerator enumerator6 = rows3.GetEnumerator())
        {
            while (enumerator6.MoveNext())
            {
                List<string> rowElementAtOuterIndex = enumerator6.Current;

                writer.RenderBeginTag(HtmlTextWriterTag.Tr); //Start row.
                for (int i = 0; i < rowElementAtOuterIndex.Count; ++i)
                {
                    string value = rowElementAtOuterIndex[i];

                    // Alignments are indexed by output position, as in the Word table.
                    HorizontalAlignment alignmentAtIndex = alignments[i];

                    string Alignment;
                    switch (alignmentAtIndex)
                    {
                        case HorizontalAlignment.Right:
                            Alignment = "Right";

                            break;
                        case HorizontalAlignment.Center:
                            Alignment = "Center";

                            break;
                        default:
                            Alignment = "Left";

                            break;
                    }

                    writer.AddAttribute(HtmlTextWriterAttribute.Align, Alignment);

                    String valignAttrib = "";

                    // ReportCellVerticalAlignment 0 gives top, 2 gives bottom, and any other value gives center.
                    switch (displayOptions.ReportCellVerticalAlignment)
                    {
                        case 0:
                            valignAttrib = "Top";
                            break;
                        case 2:
                            valignAttrib = "Bottom";
                            break;
                        default:
                            valignAttrib = "Center";
                            break;
                    }

                    writer.AddAttribute(HtmlTextWriterAttribute.Valign, valignAttrib);

                    double padding = displayOptions.ReportCellMarginLeft * scaleFactor;
                    writer.AddStyleAttribute("padding-left", padding + "cm");
                    padding = displayOptions.ReportCellMarginRight * scaleFactor;
                    writer.AddStyleAttribute("padding-right", padding + "cm");
                    padding = displayOptions.ReportCellMarginTop * scaleFactor;
                    writer.AddStyleAttribute("padding-top", padding + "cm");
                    padding = displayOptions.ReportCellMarginBottom * scaleFactor;
                    writer.AddStyleAttribute("padding-bottom", padding + "cm");

                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    // Cell text is HTML-encoded, so markup characters in values are shown as text.
                    writer.WriteEncodedText(value);

                    writer.RenderEndTag();
                }
                writer.RenderEndTag(); //End row.
            }
        }

        writer.RenderEndTag();

        // The break separates this table from whatever is written next.
        writer.WriteBreak();
    }

    private Table BuildWordTable(DocX docxStore, int TableType, int VerticalAlignment, List<List<string>> rows, double fontSize, int rowCount, int columnCount)
    {
        // The table starts as 1 x 1 and is grown below to rowCount rows and columnCount columns.
        Novacode.Table myDocXTable = docxStore.InsertTable(1, 1);

        myDocXTable.Alignment = Novacode.Alignment.left;
        myDocXTable.AutoFit = Novacode.AutoFit.ColumnWidth;
        myDocXTable.Design = (Novacode.TableDesign)TableType;

        var documentAreaAvailableXcoordinates = docxStore.PageWidth - docxStore.MarginLeft - docxStore.MarginRight;
        var columnWidth = (float)(documentAreaAvailableXcoordinates);

        // Set all the columns to the same width.
        var size = (double)columnWidth / columnCount;

        // Starts from the one existing row, so rowCount - 1 inserts give rowCount rows. A rowCount
        // of 1 or less leaves the single row.
        for (int rowIndex = 0; rowIndex < rowCount - 1; ++rowIndex)
            myDocXTable.InsertRow();

        for (int colIndex = 0; colIndex < columnCount - 1; colIndex++)
        {
            myDocXTable.InsertColumn();
        }

        foreach (var row in myDocXTable.Rows)
        {
            foreach (var cell in row.Cells)
            {
                cell.Width = size;

                //Set the vertical alignment of the cell element.
                cell.VerticalAlignment = (Novacode.VerticalAlignment)VerticalAlignment;
            }
        }

        return myDocXTable;
    }

    private static Alignment GetCellAlignment(HorizontalAlignment[] alignments, int index)
    {
        Alignment result;
        switch (alignments[index])
        {
            case HorizontalAlignment.Right:
                {
                    result = Alignment.right;
                    break;
                }
            case HorizontalAlignment.Center:
                {
                    result = Alignment.center;
                    break;
                }
            case HorizontalAlignment.Left:
            default:
                {
                    result = Alignment.left;
                    break;
                }
        }
        return result;
    }

    private static string EscapeCsvValue(string value)
    {
        if (string.IsNullOrEmpty(value) || value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
        {
            return value;
        }
        return "\"" + value.Replace("\"", "\"\"") + "\"";
    }

    private List<List<string>> ExpandRows(string[] headers, List<string[]> values)
    {
        List<List<string>> item = new List<List<string>>();
        item.Add(new List<string>(headers));
        using (List<string[]>.Enumerator enumerator = values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                string[] current = enumerator.Current;
                for (int i = 0; i < current.Length; i++)
                {
                    var flag = string.IsNullOrEmpty(current[i]);
                    if (flag)
                    {
                        // Null values become empty strings, so the later padding, joining and
                        // masking need no null checks. This changes the caller's arrays in place.
                        current[i] = "";
                    }
                }
            }
        }
        if (LicenseManager.EvaluationAccepted)
        {
            using (List<string[]>.Enumerator enumerator2 = values.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    string[] current2 = enumerator2.Current;
                    for (int i = 0; i < current2.Length; i++)
                    {
                        // Columns at an index at or past ConcurrentSeatLimit are masked, and only
                        // when EvaluationAccepted is set. With a limit of 3, "Ab-12" in column 3
                        // becomes "XX-XX". Punctuation, spaces and letters outside A-Z stay
                        // unchanged, so the value keeps its length.
                        bool flag2 = i >= LicenseManager.ConcurrentSeatLimit;
                        if (flag2) // if the column lies beyond the allowed number of columns ...
                        {
                            //Replace all letters and digits WITH the character 'X' in the current array.
                            current2[i] = Regex.Replace(current2[i], "[A-Za-z0-9]", "X");
                        }
                    }
                }
            }
        }
        using (List<string[]>.Enumerator enumerator3 = values.GetEnumerator())
        {
            while (enumerator3.MoveNext())
            {
                string[] current3 = enumerator3.Current;
                item.Add(new List<string>(current3));
            }
        }
        // A trailing empty row is always appended. WriteTable relies on it when sizing the Word
        // table, and in text and CSV output it comes out as an empty line.
        item.Add(new List<string>(new string[0]));
        return item;
    }

}
