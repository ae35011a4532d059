/*
 * Exports the selected drawing objects as a report file in CSV, HTML, PDF, DOCX or plain text. The
 * output path comes either from a save dialog or from a given directory, and the method waits on
 * retry prompts while that file is read-only or in use. It then opens one text writer on the file
 * and wraps it in an HTML writer, while also building a DocX document in memory. Every table, from
 * the report header through each object's tables to the report footer, goes to WriteTable with all
 * three targets and the file type. Objects are read in one transaction under a document lock and
 * dispatched by their runtime type to SurfaceDescriber helpers, which return string rows that
 * ExpandRows turns into tables. Afterwards the DOCX is saved over the file when needed, the export
 * is logged, and the user may be offered to open the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using ObreRel.C3D.ProjectExplorer;

internal sealed partial class ProjectExplorerForm : Form
{
    /// <summary>
    /// Returns false only when the user cancels the save dialog or one of the read-only or in-use
    /// prompts, and nothing is written in those cases. It returns true otherwise, even when the
    /// DOCX save fails, because that failure is caught and shown as a message. reportName and
    /// reportIndex feed token expansion and the log entry at the end.
    /// </summary>
    private bool ExportReport(
      List<KeyValuePair<ObjectId, string>> items,
      DisplayOptions options,
      bool askToOpen,
      string outputDirectory,
      string reportName,
      int reportIndex)
    {
      // Assigned on both branches below: from the dialog when outputDirectory is empty, otherwise
      // by joining the directory and the base name.
      string fileName;
      // The file path is not known yet, so ExpandTokens gets an empty string for it here. Later
      // calls pass the real fileName. The expanded template goes through ToFileName before the
      // extension is appended.
      string baseName = AlignmentTypeNames.ToFileName(this.ExpandTokens(options.ReportFileName, "", reportName, reportIndex));
      // ReportFileType picks the output format: 1 is CSV, 2 is HTML, 3 is PDF and 4 is DOCX. Any
      // other value writes plain text. The dialog switch below must use the same mapping so the
      // extension and the filter agree.
      switch (options.ReportFileType)
      {
        case 1:
          baseName += ".csv";
          break;
        case 2:
          baseName += ".htm";
          break;
        case 3:
          baseName += ".pdf";
          break;
        case 4:
          baseName += ".docx";
          break;
        default:
          // The default case covers 0 and any value outside 1 to 4.
          baseName += ".txt";
          break;
      }
      // An empty directory means an interactive export, so the user picks the file. Otherwise the
      // name is joined to outputDirectory as a path, with or without a trailing separator.
      if (outputDirectory == "")
      {
        // The preset file name already carries the extension chosen by the switch above.
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.FileName = baseName;
        // With OverwritePrompt the dialog itself asks before an existing file is replaced, so the
        // export does not ask again.
        saveFileDialog.OverwritePrompt = true;
        // Personal is the user's Documents folder, so every interactive export starts there rather
        // than in the last folder used.
        saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        // This switch repeats the extension mapping above, giving the filter and the DefaultExt
        // the same extension that is already on the preset name.
        switch (options.ReportFileType)
        {
          case 1:
            saveFileDialog.DefaultExt = "csv";
            saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
            break;
          case 2:
            saveFileDialog.DefaultExt = "htm";
            saveFileDialog.Filter = "HTML files (*.htm)|*.htm";
            break;
          case 3:
            saveFileDialog.DefaultExt = "pdf";
            saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf";
            break;
          case 4:
            saveFileDialog.DefaultExt = "docx";
            saveFileDialog.Filter = "DOCX files (*.docx)|*.docx";
            break;
          default:
            saveFileDialog.DefaultExt = "txt";
            // Plain text gets an all-files filter, so the user may keep any extension, and
            // DefaultExt is only appended when the typed name has none.
            saveFileDialog.Filter = "All files (*.*)|*.*";
            break;
        }
        // A cancelled dialog returns before any file is opened or created.
        if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
          return false;
        // FileName is the full path the user confirmed, and it may differ from the preset base
        // name.
        fileName = saveFileDialog.FileName;
      }
      else
        fileName = Path.Combine(outputDirectory, baseName);
      // The result is seeded with Retry so that the loop tests the file at least once. The loop is
      // skipped when the file does not exist. Otherwise it repeats while the file stays read-only
      // and the user keeps pressing Retry, for example after clearing the flag outside the
      // program. Cancel ends the export with false.
      DialogResult readOnlyResult = DialogResult.Retry;
      while (readOnlyResult == DialogResult.Retry && File.Exists(fileName) && new FileInfo(fileName).IsReadOnly)
      {
        readOnlyResult = MessageBox.Show(string.Format("The selected output file is set to read-only:{0}{1}{2}", Environment.NewLine, Environment.NewLine, fileName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
        if (readOnlyResult == DialogResult.Cancel)
          return false;
      }
      // The same Retry loop, this time driven by FileUtilities.IsFileLocked. It runs after the
      // read-only loop, so a file that is both read-only and locked raises the read-only prompt
      // first.
      DialogResult inUseResult = DialogResult.Retry;
      while (inUseResult == DialogResult.Retry && FileUtilities.IsFileLocked(new FileInfo(fileName)))
      {
        inUseResult = MessageBox.Show(string.Format("The selected output file is already in use:{0}{1}{2}", Environment.NewLine, Environment.NewLine, fileName), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
        if (inUseResult == DialogResult.Cancel)
          return false;
      }
      // Each format string is "F" or "P" followed by a decimal count. For example,
      // WorldDecimalPlaces 3 gives "F3", which prints 12.3456 as 12.346. titleFormat comes from
      // world, bodyFormat from station, headerFormat from bearing, footerFormat from elevation,
      // gapFormat from area and rowFormat from volume places, and the helpers receive them under
      // those names.
      string titleFormat = "F" + options.WorldDecimalPlaces.ToString();
      // "P" scales by 100 and adds a culture-dependent percent sign. With PercentDecimalPlaces 2,
      // the value 0.0525 prints as about 5.25 %.
      string percentFormat = "P" + options.PercentDecimalPlaces.ToString();
      string bodyFormat = "F" + options.StationDecimalPlaces.ToString();
      string headerFormat = "F" + options.BearingDecimalPlaces.ToString();
      string footerFormat = "F" + options.ElevationDecimalPlaces.ToString();
      string gapFormat = "F" + options.AreaDecimalPlaces.ToString();
      string rowFormat = "F" + options.VolumeDecimalPlaces.ToString();
      // The margin values are taken as centimetres unless ReportPageUnits is set. In that case they
      // are treated as inches, and 2.54 converts them to centimetres first. The page-size table
      // is always in centimetres.
      float scale = 1f;
      if (options.ReportPageUnits != 0)
        scale = 2.54f;
      // The DocX is created on a memory stream for every file type, because WriteTable always
      // receives it. Its content only reaches disk through SaveAs further down, and only for type
      // 4.
      using (MemoryStream memoryStream = new MemoryStream())
      {
        Novacode.DocX docX = Novacode.DocX.Create(memoryStream);
        if (options.ReportFileType == 4)
        {
          // Portrait is set first and replaced by Landscape only when ReportPaperOrientation is
          // nonzero. Width and height always come from the page-size entry as stored and are not
          // swapped for landscape here.
          docX.PageLayout.Orientation = Novacode.Orientation.Portrait;
          // 37.795275590551185 is 96 / 2.54, the pixels per centimetre at 96 DPI. A 21 cm width
          // gives about 793.7 px. The table is in centimetres, so scale is not applied to it.
          docX.PageWidth = (float) (this.entries[options.ReportPageSize].Value[0] * 37.795275590551185);
          // Index 1 of the page-size entry is the height in centimetres, and index 0 is the width.
          docX.PageHeight = (float) (this.entries[options.ReportPageSize].Value[1] * 37.795275590551185);
          // Any nonzero orientation value counts as landscape.
          if (options.ReportPaperOrientation != 0)
            docX.PageLayout.Orientation = Novacode.Orientation.Landscape;
          // For example, a 2.5 cm margin becomes 2.5 × 37.795 ≈ 94.5 px. When units are inches, a
          // 1-inch margin becomes 1 × 37.795 × 2.54 ≈ 96 px. All four margins use the same
          // conversion.
          docX.MarginBottom = (float) (options.ReportPageMarginBottom * 37.795275590551185 * scale);
          docX.MarginTop = (float) (options.ReportPageMarginTop * 37.795275590551185 * scale);
          docX.MarginLeft = (float) (options.ReportPageMarginLeft * 37.795275590551185 * scale);
          docX.MarginRight = (float) (options.ReportPageMarginRight * 37.795275590551185 * scale);
          // The logo is added only when the option is on, the path is non-empty and the file
          // exists. If any check fails it is left out with no message. The HTML branch repeats the
          // same three checks.
          if (options.ReportShowLogo && options.ReportLogoFilePath != "" && File.Exists(options.ReportLogoFilePath))
          {
            // AddImage puts the file into the document package, and CreatePicture makes a picture
            // from it that the new paragraph holds.
            Novacode.Image image = docX.AddImage(options.ReportLogoFilePath);
            Novacode.Picture picture = image.CreatePicture();
            Novacode.Paragraph paragraph = docX.InsertParagraph();
            paragraph.AppendPicture(picture);
            // Alignment code 0 is left and 2 is centre, while every other value, including 1,
            // falls to right. The HTML logo uses the same mapping.
            switch (options.ReportLogoAlignment)
            {
              case 0:
                paragraph.Alignment = Novacode.Alignment.left;
                break;
              case 2:
                paragraph.Alignment = Novacode.Alignment.center;
                break;
              default:
                paragraph.Alignment = Novacode.Alignment.right;
                break;
            }
            // An empty paragraph follows the logo so that the first table does not start on the
            // logo's line.
            docX.InsertParagraph();
          }
        }
        // The text writer creates or truncates the file for every type, including DOCX. For DOCX,
        // whatever is written here is later replaced by SaveAs. Because that save only runs after
        // this using block has closed the file, the FileStream there can open it.
        using (StreamWriter streamWriter = new StreamWriter(fileName))
        {
          // The HTML writer wraps the same StreamWriter and indents with two spaces. Direct
          // streamWriter.WriteLine calls and HTML output therefore share one stream, in the order
          // they are made.
          using (HtmlTextWriter htmlWriter = new HtmlTextWriter(streamWriter, "  "))
          {
            // This opens html, head with title, and body. head is closed right away, and body and
            // html stay open until the end tags near the end of this block.
            if (options.ReportFileType == 2)
            {
              htmlWriter.RenderBeginTag(HtmlTextWriterTag.Html);
              htmlWriter.RenderBeginTag(HtmlTextWriterTag.Head);
              htmlWriter.RenderBeginTag(HtmlTextWriterTag.Title);
              // The title comes from expanding the "{Drawing_Name}.dwg" template with the final
              // file path.
              htmlWriter.Write(this.ExpandTokens("{Drawing_Name}.dwg", fileName, reportName, reportIndex));
              htmlWriter.RenderEndTag();
              htmlWriter.RenderEndTag();
              // AddStyleAttribute applies to the next RenderBeginTag, so the font family and size
              // land on body. They must be added after head is closed and before body is opened.
              htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, options.ReportPreferredFont);
              // The font size is written in points, for example 10 becomes "10pt".
              htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontSize, options.ReportFontSize.ToString() + "pt");
              htmlWriter.RenderBeginTag(HtmlTextWriterTag.Body);
              if (options.ReportShowLogo && options.ReportLogoFilePath != "" && File.Exists(options.ReportLogoFilePath))
              {
                // The Align attribute is queued here and attached to the div opened next.
                switch (options.ReportLogoAlignment)
                {
                  case 0:
                    htmlWriter.AddAttribute(HtmlTextWriterAttribute.Align, "Left");
                    break;
                  case 2:
                    htmlWriter.AddAttribute(HtmlTextWriterAttribute.Align, "Center");
                    break;
                  default:
                    htmlWriter.AddAttribute(HtmlTextWriterAttribute.Align, "Right");
                    break;
                }
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                // Src is the logo path exactly as configured, so the HTML file points at that
                // location and does not embed the image. Alt is the bare file name.
                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Src, options.ReportLogoFilePath);
                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Alt, Path.GetFileName(options.ReportLogoFilePath));
                // img is opened and closed at once, and then the div that holds it is closed.
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Img);
                htmlWriter.RenderEndTag();
                htmlWriter.RenderEndTag();
              }
            }
            // The report header table has one row per configured field: the field's key and its
            // value after token expansion with the final path. It uses two left-aligned, visible
            // columns and does not use the per-object column options.
            if (options.ReportShowReportHeader)
            {
              // The blank line goes straight to the underlying stream before the table, so in HTML
              // it becomes whitespace inside body.
              streamWriter.WriteLine("");
              List<List<string>> headerRows = new List<List<string>>();
              foreach (KeyValuePair<string, string> reportHeaderField in options.ReportHeaderFields)
                headerRows.Add(new List<string>(new string[2]
                {
                  reportHeaderField.Key,
                  this.ExpandTokens(reportHeaderField.Value, fileName, reportName, reportIndex)
                }));
              // An empty row closes the header table after the field rows.
              headerRows.Add(new List<string>(new string[0]));
              this.WriteTable(options, streamWriter, headerRows, options.ReportFileType, new HorizontalAlignment[2]
              {
                HorizontalAlignment.Left,
                HorizontalAlignment.Left
              }, new bool[2]{ true, true }, new int[2]
              {
                0,
                1
              }, true, htmlWriter, false, docX, false, scale);
            }
            // Page headers and footers are only added to the DOCX. Other formats get no page
            // header or footer from this method.
            if (options.ReportFileType == 4)
            {
              if (options.ReportShowPageHeader)
                this.AppendHeaderFooter(options, fileName, docX, options.ReportPageHeaderText, options.ReportPageHeaderAlignment, true, reportName, reportIndex);
              if (options.ReportShowPageFooter)
                this.AppendHeaderFooter(options, fileName, docX, options.ReportPageFooterText, options.ReportPageFooterAlignment, false, reportName, reportIndex);
            }
            // The active document is read once. Its lock and a single transaction then cover every
            // item.
            Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using (DocumentLock documentLock = mdiActiveDocument.LockDocument())
            {
              // The transaction is never committed, so disposing it aborts it. Nothing is changed,
              // because every object is opened ForRead.
              using (Transaction transaction = mdiActiveDocument.Database.TransactionManager.StartTransaction())
              {
                // Each item pairs an object id with a string whose meaning depends on the type.
                // For alignments and profiles it is a handle resolved below. For corridors it is a
                // '|'-separated list whose first field is the baseline index.
                foreach (KeyValuePair<ObjectId, string> item in items)
                {
                  ObjectId objectId = item.Key;
                  // Erased, invalid or null ids are skipped before GetObject is called, and they
                  // leave no blank line in the output.
                  if (objectId.IsErased || !objectId.IsValid || objectId.IsNull)
                    continue;
                  // A blank line goes before each object's tables.
                  streamWriter.WriteLine("");
                  DBObject dbObject = transaction.GetObject(objectId, OpenMode.ForRead);
                  Autodesk.Civil.DatabaseServices.Profile profile = dbObject as Autodesk.Civil.DatabaseServices.Profile;
                  // A profile is reported under its parent alignment, opened through AlignmentId.
                  // When the object is neither a profile nor an alignment, alignment stays null
                  // and the object falls through to the type checks below.
                  Alignment alignment = profile == null ? dbObject as Alignment : transaction.GetObject(profile.AlignmentId, OpenMode.ForRead) as Alignment;
                  if (alignment != null)
                  {
                    // Alignments get DescribeAlignment and profiles get BuildProfileRow.
                    // BuildProfileRow also reassigns profile through its out parameter, and that
                    // value is what BuildProfileRows receives.
                    string[] alignmentRow = profile == null
                      ? SurfaceDescriber.DescribeAlignment(transaction, objectId, bodyFormat, titleFormat, footerFormat, percentFormat, this.unitSuffix, options.AlignmentStationFormat)
                      : SurfaceDescriber.BuildProfileRow(transaction, alignment, objectId, bodyFormat, titleFormat, footerFormat, percentFormat, this.unitSuffix, out profile, options.AlignmentStationFormat);
                    // ExpandRows takes a name list and the row arrays and returns the
                    // List<List<string>> that WriteTable writes. Here the single summary row goes
                    // under ColumnHeaders.
                    List<List<string>> alignmentRows = this.ExpandRows(options.ColumnHeaders, new List<string[]>()
                    {
                      alignmentRow
                    });
                    this.WriteTable(options, streamWriter, alignmentRows, options.ReportFileType, options.ColumnAlignments, options.ColumnVisibility, options.ColumnWidths, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // The item's string is read as a handle and turned into an id, which
                    // BuildProfileRows receives as its linked object.
                    ObjectId linkedId = SurfaceDescriber.GetObjectIdFromHandle(transaction, item.Value);
                    // columnKinds is filled through ref by BuildProfileRows, and this method does
                    // not read it afterwards.
                    List<ColumnKind> columnKinds = new List<ColumnKind>();
                    // For a plain alignment item, profile is still null here and is passed that
                    // way.
                    Dictionary<ColumnKind, string[]> profileRows = SurfaceDescriber.BuildProfileRows(transaction, alignment, profile, bodyFormat, titleFormat, footerFormat, percentFormat, this.unitSuffix, options.ShowAlignmentTangentPoints, options.ShowProfileTangentPoints, options.ShowProfileHighLowPoints, options.AlignmentIntervalCurve, options.AlignmentIntervalTangent, options.AlignmentIntervalSpiral, this.styleFilter, linkedId, options.UseAlignmentLineInterval, options.UseAlignmentCurveInterval, options.UseAlignmentSpiralInterval, options.AlignmentStationFormat, options.AlignmentStartPointLabel, options.AlignmentEndPointLabel, options.AlignmentTangentPointLabel, options.AlignmentInfinityRadiusLabel, options.AlignmentCrestPointLabel, options.AlignmentSagPointLabel, headerFormat, (AngleFormat) options.AzimuthFormat, (AngleDisplayMode) options.BearingDisplayType, ref columnKinds, options.UseProfileCurveInterval, options.ProfileIntervalCurve);
                    List<string[]> profileRowList = new List<string[]>();
                    // The row order in the table is the dictionary's enumeration order, and the
                    // ColumnKind keys are dropped.
                    foreach (KeyValuePair<ColumnKind, string[]> profileRow in profileRows)
                      profileRowList.Add(profileRow.Value);
                    List<List<string>> profileTable = this.ExpandRows(options.ColumnFormats, profileRowList);
                    this.WriteTable(options, streamWriter, profileTable, options.ReportFileType, options.Alignment1, options.Checked1, options.ColumnSpans, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // Each handled type ends with continue, so only one branch runs per item.
                    continue;
                  }
                  Corridor corridor = dbObject as Corridor;
                  if (corridor != null)
                  {
                    // The trimmed fields come from the item's string, and the baseline index comes
                    // from its first piece. For example, "2|A|B" gives baseline 2. A first piece
                    // that is not an integer makes Convert.ToInt32 throw a FormatException.
                    string[] fields = SplitAndTrimFields(item.Value.Split('|'));
                    int baselineIndex = Convert.ToInt32(item.Value.Split('|')[0]);
                    // The value -1 goes unchanged to both CollectFeatureLineLabels and
                    // GetCorridorRegionRows.
                    int regionIndex = -1;
                    Baseline baseline;
                    Alignment baselineAlignment;
                    // The region dictionary drives the loop below, and the baseline found through
                    // the out parameter feeds BaselineRow.
                    Dictionary<int, KeyValuePair<string, string[]>> regions = SurfaceDescriber.CollectFeatureLineLabels(transaction, objectId, fields, 0, baselineIndex, bodyFormat, titleFormat, this.unitSuffix, out baseline, out baselineAlignment, options.AlignmentStationFormat, regionIndex);
                    // Corridor output is ordered as one baseline table, then for each region its
                    // own one-row table followed by that region's station table.
                    string[] baselineRow = SurfaceDescriber.BaselineRow(transaction, corridor, baseline, bodyFormat, this.unitSuffix, options.AlignmentStationFormat);
                    List<List<string>> baselineTable = this.ExpandRows(options.Names2, new List<string[]>()
                    {
                      baselineRow
                    });
                    this.WriteTable(options, streamWriter, baselineTable, options.ReportFileType, options.Alignment3, options.Checked3, options.Indexes2, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    foreach (KeyValuePair<int, KeyValuePair<string, string[]>> region in regions)
                    {
                      List<List<string>> regionTable = this.ExpandRows(options.Names3, new List<string[]>()
                      {
                        region.Value.Value
                      });
                      this.WriteTable(options, streamWriter, regionTable, options.ReportFileType, options.Alignment4, options.Checked4, options.Indexes3, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                      // region.Key selects the region whose rows are built. The false and the two
                      // zeros are fixed arguments for every region.
                      Dictionary<int[], string[]> stationRows = SurfaceDescriber.GetCorridorRegionRows(transaction, objectId, baselineIndex, bodyFormat, titleFormat, footerFormat, this.unitSuffix, region.Key, false, 0.0, 0.0, options.AlignmentStationFormat, (AngleFormat) options.AzimuthFormat, headerFormat, (AngleDisplayMode) options.BearingDisplayType, regionIndex);
                      // Station rows follow the dictionary's value order, and the int[] keys are
                      // dropped.
                      List<List<string>> stationTable = this.ExpandRows(options.Names4, new List<string[]>(stationRows.Values));
                      this.WriteTable(options, streamWriter, stationTable, options.ReportFileType, options.Alignment5, options.Checked5, options.Indexes4, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    }
                    continue;
                  }
                  Autodesk.Civil.DatabaseServices.FeatureLine featureLine = dbObject as Autodesk.Civil.DatabaseServices.FeatureLine;
                  if (featureLine != null)
                  {
                    // Names10.Length is passed so the helper knows how many columns the feature
                    // line summary row has.
                    string[] featureLineRow = SurfaceDescriber.ReadFeatureLineRow(transaction, objectId, titleFormat, footerFormat, percentFormat, this.unitSuffix, options.Names10.Length);
                    List<string[]> featureLineRows = new List<string[]>();
                    featureLineRows.Add(featureLineRow);
                    List<List<string>> featureLineTable = this.ExpandRows(options.Names10, featureLineRows);
                    this.WriteTable(options, streamWriter, featureLineTable, options.ReportFileType, options.Alignment11, options.Checked11, options.Indexes10, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // The point rows are written as a second table after the one-row summary, in
                    // dictionary order.
                    Dictionary<int, string[]> pointRows = SurfaceDescriber.FormatFeatureLinePoints(transaction, objectId, bodyFormat, titleFormat, footerFormat, percentFormat, this.unitSuffix);
                    List<string[]> pointRowList = new List<string[]>();
                    foreach (KeyValuePair<int, string[]> pointRow in pointRows)
                      pointRowList.Add(pointRow.Value);
                    List<List<string>> pointTable = this.ExpandRows(options.Names12, pointRowList);
                    this.WriteTable(options, streamWriter, pointTable, options.ReportFileType, options.Alignment13, options.Checked13, options.Indexes12, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    continue;
                  }
                  Parcel parcel = dbObject as Parcel;
                  if (parcel != null)
                  {
                    // The parcel summary uses gapFormat, which comes from the area decimal places,
                    // together with the column count of Names11.
                    string[] parcelRow = SurfaceDescriber.ReadParcelRow(transaction, objectId, titleFormat, gapFormat, this.unitSuffix, options.Names11.Length);
                    List<string[]> parcelRows = new List<string[]>();
                    parcelRows.Add(parcelRow);
                    List<List<string>> parcelTable = this.ExpandRows(options.Names11, parcelRows);
                    this.WriteTable(options, streamWriter, parcelTable, options.ReportFileType, options.Alignment12, options.Checked12, options.Indexes11, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // The segment rows form a second table after the parcel summary, and their
                    // int[] keys are dropped.
                    Dictionary<int[], string[]> segmentRows = SurfaceDescriber.BuildParcelTable(transaction, objectId, titleFormat, footerFormat, percentFormat, this.unitSuffix);
                    List<string[]> segmentRowList = new List<string[]>();
                    foreach (KeyValuePair<int[], string[]> segmentRow in segmentRows)
                      segmentRowList.Add(segmentRow.Value);
                    List<List<string>> segmentTable = this.ExpandRows(options.Names13, segmentRowList);
                    this.WriteTable(options, streamWriter, segmentTable, options.ReportFileType, options.Alignment14, options.Checked14, options.Indexes13, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    continue;
                  }
                  PointGroup pointGroup = dbObject as PointGroup;
                  if (pointGroup != null)
                  {
                    // GetPointGroupDetails reassigns pointGroup through its out parameter, and
                    // only elevation decimals are passed to it.
                    string[] pointGroupRow = SurfaceDescriber.GetPointGroupDetails(transaction, objectId, out pointGroup, footerFormat);
                    List<string[]> pointGroupRows = new List<string[]>();
                    pointGroupRows.Add(pointGroupRow);
                    List<List<string>> pointGroupTable = this.ExpandRows(options.Names8, pointGroupRows);
                    this.WriteTable(options, streamWriter, pointGroupTable, options.ReportFileType, options.Alignment9, options.Checked9, options.Indexes8, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    Dictionary<uint, string[]> pointRows = SurfaceDescriber.GetPointGroupPointRows(transaction, objectId, titleFormat, footerFormat, this.unitSuffix, IsLoading, (AngleFormat) options.AzimuthFormat, headerFormat, (AngleDisplayMode) options.BearingDisplayType);
                    List<uint> pointNumbers = new List<uint>(pointRows.Keys);
                    // The point numbers are sorted ascending, so pages run in point-number order
                    // and not in dictionary order.
                    pointNumbers.Sort();
                    // Rows are paged by PointGroupPointsPerPage per table. For example 250 points at 100 per page
                    // give (249 / 100) + 1 = 3 tables. With no points, (-1 / 100) is 0 in integer
                    // division, so one table is still written.
                    int pageCount = (pointNumbers.Count - 1) / options.PointGroupPointsPerPage + 1;
                    // PointGroupPointsPerPage must be positive, because a zero value makes the
                    // page-count division above throw DivideByZeroException.
                    for (int page = 0; page < pageCount; ++page)
                    {
                      // BuildRowMap gets the page size, the page number and the sorted keys, and
                      // from them builds that page's slice of the point rows.
                      Dictionary<uint, string[]> pageRows = SurfaceDescriber.BuildRowMap(options.PointGroupPointsPerPage, page, pointRows, pointNumbers, titleFormat, percentFormat, this.unitSuffix);
                      List<string[]> pageRowList = new List<string[]>();
                      foreach (KeyValuePair<uint, string[]> pageRow in pageRows)
                        pageRowList.Add(pageRow.Value);
                      List<List<string>> pageTable = this.ExpandRows(options.Names9, pageRowList);
                      this.WriteTable(options, streamWriter, pageTable, options.ReportFileType, options.Alignment10, options.Checked10, options.Indexes9, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    }
                    continue;
                  }
                  Autodesk.Civil.DatabaseServices.Surface surface = dbObject as Autodesk.Civil.DatabaseServices.Surface;
                  if (surface != null)
                  {
                    // The volume checks come first because a TIN volume surface is also a
                    // TinSurface, and likewise for grids. Nulling the plain variable for a volume
                    // surface leaves exactly one of the four variables non-null, so the else-if
                    // chains below pick the right helper.
                    TinSurface tinSurface = surface is TinVolumeSurface ? null : surface as TinSurface;
                    GridSurface gridSurface = surface is GridVolumeSurface ? null : surface as GridSurface;
                    TinVolumeSurface tinVolumeSurface = surface as TinVolumeSurface;
                    GridVolumeSurface gridVolumeSurface = surface as GridVolumeSurface;
                    // surfaceInfo keeps its default value when the surface matches none of the
                    // four kinds.
                    KeyValuePair<int[], string[]> surfaceInfo = new KeyValuePair<int[], string[]>();
                    if (tinSurface != null)
                      surfaceInfo = SurfaceDescriber.DescribeTinSurface(transaction, surface, options.Names5.Length, titleFormat, footerFormat, percentFormat, gapFormat, rowFormat, this.unitSuffix);
                    else if (tinVolumeSurface != null)
                      surfaceInfo = SurfaceDescriber.DescribeTinVolumeSurface(transaction, surface, options.Names5.Length, titleFormat, footerFormat, percentFormat, gapFormat, rowFormat, this.unitSuffix);
                    else if (gridSurface != null)
                      surfaceInfo = SurfaceDescriber.DescribeGridSurface(transaction, surface, options.Names5.Length, titleFormat, footerFormat, percentFormat, gapFormat, rowFormat, this.unitSuffix);
                    else if (gridVolumeSurface != null)
                      surfaceInfo = SurfaceDescriber.DescribeSurface(transaction, surface, options.Names5.Length, titleFormat, footerFormat, percentFormat, gapFormat, rowFormat, this.unitSuffix);
                    List<string[]> surfaceRows = new List<string[]>();
                    surfaceRows.Add(surfaceInfo.Value);
                    List<List<string>> surfaceTable = this.ExpandRows(options.Names5, surfaceRows);
                    this.WriteTable(options, streamWriter, surfaceTable, options.ReportFileType, options.Alignment6, options.Checked6, options.Indexes5, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // Each surface kind has its own metrics collector, and every one of them is
                    // called with false.
                    Dictionary<uint, double[]> metrics = new Dictionary<uint, double[]>();
                    if (tinSurface != null)
                      metrics = SurfaceDescriber.CollectTriangleMetrics(transaction, surface, false);
                    else if (tinVolumeSurface != null)
                      metrics = SurfaceDescriber.CollectVolumeFaceMetrics(transaction, surface, false);
                    else if (gridSurface != null)
                      metrics = SurfaceDescriber.CollectGridSurfaceData(transaction, surface, false);
                    else if (gridVolumeSurface != null)
                      metrics = SurfaceDescriber.CollectVolumeSurfaceData(transaction, surface, false);
                    List<uint> metricKeys = new List<uint>(metrics.Keys);
                    // Paging works as it does for point groups, with SurfaceTrianglesPerPage rows per table. The
                    // keys keep dictionary order and are not sorted here.
                    int pageCount = (metricKeys.Count - 1) / options.SurfaceTrianglesPerPage + 1;
                    for (int page = 0; page < pageCount; ++page)
                    {
                      // Each kind also has its own page builder: sequenced for TIN, padded for TIN
                      // volume, plain for grid and indexed for grid volume. All of them take the
                      // same page size, page number, metrics and keys.
                      Dictionary<uint, string[]> pageRows = new Dictionary<uint, string[]>();
                      if (tinSurface != null)
                        pageRows = SurfaceDescriber.BuildSequencedRowMap(options.SurfaceTrianglesPerPage, page, metrics, metricKeys, titleFormat, percentFormat, this.unitSuffix);
                      else if (tinVolumeSurface != null)
                        pageRows = SurfaceDescriber.BuildPaddedRowMap(options.SurfaceTrianglesPerPage, page, metrics, metricKeys, titleFormat, percentFormat, this.unitSuffix);
                      else if (gridSurface != null)
                        pageRows = SurfaceDescriber.BuildRowMap(options.SurfaceTrianglesPerPage, page, metrics, metricKeys, titleFormat, percentFormat, this.unitSuffix);
                      else if (gridVolumeSurface != null)
                        pageRows = SurfaceDescriber.BuildIndexedRowMap(options.SurfaceTrianglesPerPage, page, metrics, metricKeys, titleFormat, percentFormat, this.unitSuffix);
                      List<string[]> pageRowList = new List<string[]>();
                      foreach (KeyValuePair<uint, string[]> pageRow in pageRows)
                        pageRowList.Add(pageRow.Value);
                      // TIN and TIN volume pages use the Names6 columns, and grid and grid volume
                      // pages use Names7. At most one of the two blocks runs.
                      if (tinSurface != null || tinVolumeSurface != null)
                      {
                        List<List<string>> tinTable = this.ExpandRows(options.Names6, pageRowList);
                        this.WriteTable(options, streamWriter, tinTable, options.ReportFileType, options.Alignment7, options.Checked7, options.Indexes6, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                      }
                      if (gridSurface != null || gridVolumeSurface != null)
                      {
                        List<List<string>> gridTable = this.ExpandRows(options.Names7, pageRowList);
                        this.WriteTable(options, streamWriter, gridTable, options.ReportFileType, options.Alignment8, options.Checked8, options.Indexes7, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                      }
                    }
                    continue;
                  }
                  Network network = dbObject as Network;
                  if (network != null)
                  {
                    // The network summary row comes from the string array in GetNetworkInfo's
                    // result.
                    KeyValuePair<Network, string[]> networkInfo = SurfaceDescriber.GetNetworkInfo(transaction, objectId);
                    List<string[]> networkRows = new List<string[]>();
                    networkRows.Add(networkInfo.Value);
                    List<List<string>> networkTable = this.ExpandRows(options.Names14, networkRows);
                    this.WriteTable(options, streamWriter, networkTable, options.ReportFileType, options.Alignment15, options.Checked15, options.Indexes14, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // Structures are traversed with ObjectId.Null as the second id, and
                    // Names16.Length sets the row width. Only the first array of each value pair
                    // becomes a table row.
                    Dictionary<Autodesk.Civil.DatabaseServices.Structure, KeyValuePair<string[], string[]>> structures = SurfaceDescriber.TraverseStructures(transaction, objectId, ObjectId.Null, bodyFormat, titleFormat, footerFormat, this.unitSuffix, options.Names16.Length, options.AlignmentStationFormat, (AngleFormat) options.AzimuthFormat, headerFormat, (AngleDisplayMode) options.BearingDisplayType, options.ElevationDecimalPlaces);
                    List<string[]> structureRows = new List<string[]>();
                    foreach (KeyValuePair<Autodesk.Civil.DatabaseServices.Structure, KeyValuePair<string[], string[]>> structure in structures)
                      structureRows.Add(structure.Value.Key);
                    List<List<string>> structureTable = this.ExpandRows(options.Names16, structureRows);
                    this.WriteTable(options, streamWriter, structureTable, options.ReportFileType, options.Alignment17, options.Checked17, options.Indexes16, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // The pipe table follows the structure table and is built the same way, using
                    // the Names15 column count and the first array of each pair.
                    Dictionary<Autodesk.Civil.DatabaseServices.Pipe, KeyValuePair<string[], string[]>> pipes = SurfaceDescriber.BuildNetworkPipeRecords(transaction, objectId, ObjectId.Null, bodyFormat, titleFormat, footerFormat, percentFormat, this.unitSuffix, options.Names15.Length, options.AlignmentStationFormat, (AngleFormat) options.AzimuthFormat, headerFormat, (AngleDisplayMode) options.BearingDisplayType);
                    List<string[]> pipeRows = new List<string[]>();
                    foreach (KeyValuePair<Autodesk.Civil.DatabaseServices.Pipe, KeyValuePair<string[], string[]>> pipe in pipes)
                      pipeRows.Add(pipe.Value.Key);
                    List<List<string>> pipeTable = this.ExpandRows(options.Names15, pipeRows);
                    this.WriteTable(options, streamWriter, pipeTable, options.ReportFileType, options.Alignment16, options.Checked16, options.Indexes15, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    continue;
                  }
                  SampleLineGroup sampleLineGroup = dbObject as SampleLineGroup;
                  if (sampleLineGroup != null)
                  {
                    // No alignment is supplied, so the helper works from the group's own id.
                    KeyValuePair<SampleLineGroup, string[]> groupInfo = SurfaceDescriber.BuildSampleLineGroupRow(transaction, (Alignment) null, objectId, bodyFormat, titleFormat, this.unitSuffix, options.AlignmentStationFormat);
                    List<string[]> groupRows = new List<string[]>();
                    groupRows.Add(groupInfo.Value);
                    List<List<string>> groupTable = this.ExpandRows(options.Names17, groupRows);
                    this.WriteTable(options, streamWriter, groupTable, options.ReportFileType, options.Alignment18, options.Checked18, options.Indexes17, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // Each sample line gets its own one-row table, followed by the tables for its
                    // sections.
                    Dictionary<SampleLine, string[]> sampleLines = SurfaceDescriber.CollectSampleLines(transaction, objectId, bodyFormat, this.unitSuffix);
                    foreach (KeyValuePair<SampleLine, string[]> sampleLineEntry in sampleLines)
                    {
                      List<string[]> sampleLineRows = new List<string[]>();
                      sampleLineRows.Add(sampleLineEntry.Value);
                      List<List<string>> sampleLineTable = this.ExpandRows(options.Names18, sampleLineRows);
                      this.WriteTable(options, streamWriter, sampleLineTable, options.ReportFileType, options.Alignment19, options.Checked19, options.Indexes18, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                      SampleLine sampleLine = sampleLineEntry.Key;
                      // The section point groups are fetched once per sample line and handed to
                      // the formatter for every section of that line.
                      ObjectIdCollection sectionIds = sampleLine.GetSectionIds();
                      List<KeyValuePair<KeyValuePair<ObjectId, int>, Point2dCollection[]>> sectionPoints = SurfaceDescriber.GetSectionPointGroups(transaction, sampleLine.ObjectId);
                      foreach (ObjectId sectionId in sectionIds)
                      {
                        Dictionary<int, string[]> sectionRows = SurfaceDescriber.FormatSectionPointRows(sectionId, titleFormat, footerFormat, percentFormat, this.unitSuffix, sectionPoints);
                        // Sections with no rows are skipped, so they leave no empty table.
                        if (sectionRows.Count > 0)
                        {
                          List<string[]> sectionRowList = new List<string[]>();
                          foreach (KeyValuePair<int, string[]> sectionRow in sectionRows)
                            sectionRowList.Add(sectionRow.Value);
                          List<List<string>> sectionTable = this.ExpandRows(options.Names19, sectionRowList);
                          this.WriteTable(options, streamWriter, sectionTable, options.ReportFileType, options.Alignment20, options.Checked20, options.Indexes19, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                        }
                      }
                    }
                    continue;
                  }
                  Autodesk.Civil.DatabaseServices.Assembly assembly = dbObject as Autodesk.Civil.DatabaseServices.Assembly;
                  if (assembly != null)
                  {
                    int subassemblyCount = 0;
                    // subassemblyCount starts at 0 and is updated by the helper through ref.
                    string[] assemblyRow = SurfaceDescriber.GetAssemblyDetails(transaction, assembly, ref subassemblyCount);
                    List<string[]> assemblyRows = new List<string[]>();
                    assemblyRows.Add(assemblyRow);
                    List<List<string>> assemblyTable = this.ExpandRows(options.Names23, assemblyRows);
                    this.WriteTable(options, streamWriter, assemblyTable, options.ReportFileType, options.Alignment24, options.Checked24, options.Indexes23, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // Subassemblies are visited group by group, and each group's name goes into
                    // its subassembly rows.
                    foreach (AssemblyGroup group in assembly.Groups)
                    {
                      foreach (ObjectId subassemblyId in group.GetSubassemblyIds())
                      {
                        KeyValuePair<string, string[]> subassemblyInfo = SurfaceDescriber.GetSubassemblyInfo(transaction, subassemblyId, group.Name, titleFormat, percentFormat, this.unitSuffix);
                        // An empty info row skips the subassembly, together with its parameter
                        // table.
                        if (subassemblyInfo.Value.Length != 0)
                        {
                          List<string[]> subassemblyRows = new List<string[]>();
                          subassemblyRows.Add(subassemblyInfo.Value);
                          List<List<string>> subassemblyTable = this.ExpandRows(options.Names24, subassemblyRows);
                          this.WriteTable(options, streamWriter, subassemblyTable, options.ReportFileType, options.Alignment25, options.Checked25, options.Indexes24, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                          // Input and output parameters are built in separate calls and then go
                          // into one table, with all input rows before all output rows.
                          Dictionary<ushort, KeyValuePair<ushort[], string[]>> inputParameters = SurfaceDescriber.BuildParameterEntries(transaction, subassemblyId, titleFormat, percentFormat, this.unitSuffix, Autodesk.Civil.Runtime.ParamAccessType.Input, (AngleFormat) options.AzimuthFormat, headerFormat, (AngleDisplayMode) options.BearingDisplayType);
                          Dictionary<ushort, KeyValuePair<ushort[], string[]>> outputParameters = SurfaceDescriber.BuildParameterEntries(transaction, subassemblyId, titleFormat, percentFormat, this.unitSuffix, Autodesk.Civil.Runtime.ParamAccessType.Output, (AngleFormat) options.AzimuthFormat, headerFormat, (AngleDisplayMode) options.BearingDisplayType);
                          List<string[]> parameterRows = new List<string[]>();
                          // The ordering delegates are stored in members, created on first use and
                          // reused for every later subassembly and export.
                          if (rowKeySelector == null)
                            rowKeySelector = new Func<KeyValuePair<ushort, KeyValuePair<ushort[], string[]>>, ushort>(ProjectExplorerForm.GetInputParameterOrder);
                          // OrderBy sorts stably by the key from GetInputParameterOrder, so
                          // parameters with equal keys keep their dictionary order.
                          foreach (KeyValuePair<ushort, KeyValuePair<ushort[], string[]>> parameter in inputParameters.OrderBy(rowKeySelector))
                            parameterRows.Add(parameter.Value.Value);
                          if (columnKeySelector == null)
                            columnKeySelector = new Func<KeyValuePair<ushort, KeyValuePair<ushort[], string[]>>, ushort>(ProjectExplorerForm.GetOutputParameterOrder);
                          foreach (KeyValuePair<ushort, KeyValuePair<ushort[], string[]>> parameter in outputParameters.OrderBy(columnKeySelector))
                            parameterRows.Add(parameter.Value.Value);
                          List<List<string>> parameterTable = this.ExpandRows(options.Names25, parameterRows);
                          this.WriteTable(options, streamWriter, parameterTable, options.ReportFileType, options.Alignment26, options.Checked26, options.Indexes25, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                        }
                      }
                    }
                    continue;
                  }
                  BlockTableRecord blockTableRecord = dbObject as BlockTableRecord;
                  if (blockTableRecord != null)
                  {
                    // The IncludeChildren and IncludeHidden settings apply to both the summary row
                    // and the reference collection.
                    KeyValuePair<string, string[]> blockInfo = SurfaceDescriber.BuildBlockRecordRow(transaction, blockTableRecord, IncludeChildren, IncludeHidden);
                    List<string[]> blockRows = new List<string[]>();
                    blockRows.Add(blockInfo.Value);
                    List<List<string>> blockTable = this.ExpandRows(options.Names20, blockRows);
                    this.WriteTable(options, streamWriter, blockTable, options.ReportFileType, options.Alignment21, options.Checked21, options.Indexes20, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    // A block without attribute definitions lists all its references in one table.
                    // A block with them gives each reference its own one-row table, followed by
                    // that reference's attribute table.
                    if (!blockTableRecord.HasAttributeDefinitions)
                    {
                      Dictionary<ObjectId, KeyValuePair<string, string[]>> references = SurfaceDescriber.CollectBlockReferenceRows(transaction, objectId, IncludeChildren, IncludeHidden, titleFormat, footerFormat, this.unitSuffix, (AngleFormat) options.AzimuthFormat, headerFormat, (AngleDisplayMode) options.BearingDisplayType);
                      List<string[]> referenceRows = new List<string[]>();
                      foreach (KeyValuePair<ObjectId, KeyValuePair<string, string[]>> reference in references)
                        referenceRows.Add(reference.Value.Value);
                      List<List<string>> referenceTable = this.ExpandRows(options.Names21, referenceRows);
                      this.WriteTable(options, streamWriter, referenceTable, options.ReportFileType, options.Alignment22, options.Checked22, options.Indexes21, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                    }
                    else
                    {
                      Dictionary<ObjectId, KeyValuePair<string, string[]>> references = SurfaceDescriber.CollectBlockReferenceRows(transaction, objectId, IncludeChildren, IncludeHidden, titleFormat, footerFormat, this.unitSuffix, (AngleFormat) options.AzimuthFormat, headerFormat, (AngleDisplayMode) options.BearingDisplayType);
                      foreach (KeyValuePair<ObjectId, KeyValuePair<string, string[]>> reference in references)
                      {
                        List<string[]> referenceRows = new List<string[]>();
                        referenceRows.Add(reference.Value.Value);
                        List<List<string>> referenceTable = this.ExpandRows(options.Names21, referenceRows);
                        this.WriteTable(options, streamWriter, referenceTable, options.ReportFileType, options.Alignment22, options.Checked22, options.Indexes21, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                        // Attributes are collected from the reference's own id, taken from the
                        // dictionary key.
                        Dictionary<ObjectId, KeyValuePair<string, string[]>> attributes = SurfaceDescriber.CollectAttributeReports(reference.Key);
                        List<string[]> attributeRows = new List<string[]>();
                        foreach (KeyValuePair<ObjectId, KeyValuePair<string, string[]>> attribute in attributes)
                          attributeRows.Add(attribute.Value.Value);
                        List<List<string>> attributeTable = this.ExpandRows(options.Names22, attributeRows);
                        this.WriteTable(options, streamWriter, attributeTable, options.ReportFileType, options.Alignment23, options.Checked23, options.Indexes22, options.ReportShowColumnHeaders, htmlWriter, true, docX, true, scale);
                      }
                    }
                  }
                }
              }
            }
            // The footer is built the same way as the report header: one row per field, then a
            // trailing empty row, in two left-aligned columns, written after every object.
            if (options.ReportShowReportFooter)
            {
              streamWriter.WriteLine("");
              List<List<string>> footerRows = new List<List<string>>();
              foreach (KeyValuePair<string, string> reportFooterField in options.ReportFooterFields)
                footerRows.Add(new List<string>(new string[2]
                {
                  reportFooterField.Key,
                  this.ExpandTokens(reportFooterField.Value, fileName, reportName, reportIndex)
                }));
              footerRows.Add(new List<string>(new string[0]));
              this.WriteTable(options, streamWriter, footerRows, options.ReportFileType, new HorizontalAlignment[2]
              {
                HorizontalAlignment.Left,
                HorizontalAlignment.Left
              }, new bool[2]{ true, true }, new int[2]
              {
                0,
                1
              }, true, htmlWriter, false, docX, false, scale);
            }
            // These end tags close body and then html, matching the tags opened at the start. head
            // was already closed after the title.
            if (options.ReportFileType == 2)
            {
              htmlWriter.RenderEndTag();
              htmlWriter.RenderEndTag();
            }
          }
        }
        // The DOCX is saved only after both writers are disposed and the file is released.
        // FileMode.Create truncates the text written earlier, so only the DocX content remains.
        if (options.ReportFileType == 4)
        {
          // Any exception from opening or saving is caught and reported in a message box. The
          // method then goes on to log the export and returns true.
          try
          {
            using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
              docX.SaveAs(fileStream);
          }
          catch
          {
            MessageBox.Show("An error occurred whilst generating the DOCX file.", "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
        }
      }
      // Every non-cancelled export is logged here, including a DOCX whose save failed. The entry
      // records the final path, the report name, the current size of GroupIndexes, the report
      // index and the Windows user name.
      SurfaceDescriber.AddEntry(SurfaceDescriber.LoadEntries(), fileName, reportName, GroupIndexes.Count, reportIndex, Environment.UserName.ToString());
      // GroupIndexes is updated through ref for this report index after the entry is added.
      SurfaceDescriber.ReplaceLastRecordId(ref GroupIndexes, reportIndex);
      // The open prompt appears only when askToOpen is set and the file exists. Yes hands the path
      // to FileUtilities.OpenFileWithShell.
      if (askToOpen && File.Exists(fileName) && MessageBox.Show(string.Format("Report generation is complete.{0}{0}Do you wish to review the contents of the exported report?", Environment.NewLine), "ProjectExplorer for AutoCAD Civil 3D", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        FileUtilities.OpenFileWithShell(fileName);
      // Reaching this point means the file was written, apart from a DOCX save failure that has
      // already been reported.
      return true;
    }
}
