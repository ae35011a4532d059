// Stand-in of the Novacode DocX library, not the library itself: only the types and members that the
// report writer calls, written from its calls. The Word document is really built and saved with the
// served package DocumentFormat.OpenXml. Lengths given by the caller are pixels at 96 DPI (1 px = 15
// twips); font sizes and paragraph spacing are points.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Novacode
{
    public enum Alignment { left, center, right }
    public enum AutoFit { ColumnWidth }
    public enum Orientation { Portrait, Landscape }
    public enum PageNumberFormat { normal }
    public enum LineSpacingType { Before, After }
    public enum VerticalAlignment { Top, Center, Bottom }
    public enum TableDesign
    {
        TableNormal, TableGrid,
        LightShading, LightShadingAccent1, LightShadingAccent2, LightShadingAccent3, LightShadingAccent4, LightShadingAccent5, LightShadingAccent6,
        LightList, LightListAccent1, LightListAccent2, LightListAccent3, LightListAccent4, LightListAccent5, LightListAccent6,
        LightGrid, LightGridAccent1, LightGridAccent2, LightGridAccent3, LightGridAccent4, LightGridAccent5, LightGridAccent6,
        MediumShading1, MediumShading1Accent1, MediumShading1Accent2, MediumShading1Accent3, MediumShading1Accent4, MediumShading1Accent5, MediumShading1Accent6,
        MediumShading2, MediumShading2Accent1, MediumShading2Accent2, MediumShading2Accent3, MediumShading2Accent4, MediumShading2Accent5, MediumShading2Accent6,
        MediumList1, MediumList1Accent1, MediumList1Accent2, MediumList1Accent3, MediumList1Accent4, MediumList1Accent5, MediumList1Accent6,
        MediumList2, MediumList2Accent1, MediumList2Accent2, MediumList2Accent3, MediumList2Accent4, MediumList2Accent5, MediumList2Accent6,
        MediumGrid1, MediumGrid1Accent1, MediumGrid1Accent2, MediumGrid1Accent3, MediumGrid1Accent4, MediumGrid1Accent5, MediumGrid1Accent6,
        MediumGrid2, MediumGrid2Accent1, MediumGrid2Accent2, MediumGrid2Accent3, MediumGrid2Accent4, MediumGrid2Accent5, MediumGrid2Accent6,
        MediumGrid3, MediumGrid3Accent1, MediumGrid3Accent2, MediumGrid3Accent3, MediumGrid3Accent4, MediumGrid3Accent5, MediumGrid3Accent6,
        DarkList, DarkListAccent1, DarkListAccent2, DarkListAccent3, DarkListAccent4, DarkListAccent5, DarkListAccent6,
        ColorfulShading, ColorfulShadingAccent1, ColorfulShadingAccent2, ColorfulShadingAccent3, ColorfulShadingAccent4, ColorfulShadingAccent5, ColorfulShadingAccent6,
        ColorfulList, ColorfulListAccent1, ColorfulListAccent2, ColorfulListAccent3, ColorfulListAccent4, ColorfulListAccent5, ColorfulListAccent6,
        ColorfulGrid, ColorfulGridAccent1, ColorfulGridAccent2, ColorfulGridAccent3, ColorfulGridAccent4, ColorfulGridAccent5, ColorfulGridAccent6,
        Custom, None
    }

    public class Formatting
    {
        public System.Drawing.FontFamily FontFamily { get; set; }
        public double? Size { get; set; }
        public CultureInfo Language { get; set; }

        internal W.RunProperties ToRunProperties()
        {
            var props = new W.RunProperties();
            if (FontFamily != null) props.Append(new W.RunFonts { Ascii = FontFamily.Name, HighAnsi = FontFamily.Name, ComplexScript = FontFamily.Name });
            if (Size.HasValue) props.Append(new W.FontSize { Val = ((int)Math.Round(Size.Value * 2)).ToString(CultureInfo.InvariantCulture) });
            if (Language != null) props.Append(new W.Languages { Val = Language.Name });
            return props;
        }
    }

    public class PageLayout
    {
        public Orientation Orientation { get; set; }
    }

    public class DocX
    {
        readonly WordprocessingDocument package;
        readonly W.Body body;

        public PageLayout PageLayout { get; } = new PageLayout();
        public float PageWidth { get; set; } = 816f;
        public float PageHeight { get; set; } = 1056f;
        public float MarginTop { get; set; } = 96f;
        public float MarginBottom { get; set; } = 96f;
        public float MarginLeft { get; set; } = 96f;
        public float MarginRight { get; set; } = 96f;
        public Headers Headers { get; private set; }
        public Footers Footers { get; private set; }

        DocX(Stream stream)
        {
            package = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document);
            body = new W.Body();
            package.AddMainDocumentPart().Document = new W.Document(body);
        }

        public static DocX Create(Stream stream)
        {
            return new DocX(stream);
        }

        internal static uint Twips(double pixels)
        {
            return (uint)Math.Round(pixels * 15);
        }

        public Paragraph InsertParagraph()
        {
            return new Paragraph(this, body.AppendChild(new W.Paragraph()));
        }

        public Table InsertTable(int rowCount, int columnCount)
        {
            var table = new W.Table(new W.TableProperties(), new W.TableGrid());
            body.Append(table);
            var result = new Table(this, table);
            for (int c = 0; c < columnCount; c++) table.GetFirstChild<W.TableGrid>().Append(new W.GridColumn());
            for (int r = 0; r < rowCount; r++) result.InsertRow();
            return result;
        }

        public Image AddImage(string path)
        {
            ImagePart part = package.MainDocumentPart.AddImagePart(ImagePartType.Png);
            using (var source = System.Drawing.Image.FromFile(path))
            using (var png = new MemoryStream())
            {
                source.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                png.Position = 0;
                part.FeedData(png);
                return new Image(package.MainDocumentPart.GetIdOfPart(part), source.Width, source.Height);
            }
        }

        public void AddHeaders()
        {
            if (Headers != null) return;
            // Only one header part is made, and it is referenced as the default header, whereas
            // the library's AddHeaders also creates first-page and even-page headers.
            var part = package.MainDocumentPart.AddNewPart<HeaderPart>();
            part.Header = new W.Header(new W.Paragraph());
            Headers = new Headers { odd = new Header { Paragraphs = new List<Paragraph> { new Paragraph(this, part.Header.GetFirstChild<W.Paragraph>()) } } };
            headerId = package.MainDocumentPart.GetIdOfPart(part);
        }

        public void AddFooters()
        {
            if (Footers != null) return;
            // Only one footer part is made, and it is referenced as the default footer, whereas
            // the library's AddFooters also creates first-page and even-page footers.
            var part = package.MainDocumentPart.AddNewPart<FooterPart>();
            part.Footer = new W.Footer(new W.Paragraph());
            Footers = new Footers { odd = new Footer { Paragraphs = new List<Paragraph> { new Paragraph(this, part.Footer.GetFirstChild<W.Paragraph>()) } } };
            footerId = package.MainDocumentPart.GetIdOfPart(part);
        }

        string headerId, footerId;

        public void SaveAs(Stream stream)
        {
            body.RemoveAllChildren<W.SectionProperties>();
            var section = new W.SectionProperties();
            if (headerId != null) section.Append(new W.HeaderReference { Type = W.HeaderFooterValues.Default, Id = headerId });
            if (footerId != null) section.Append(new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = footerId });
            bool landscape = PageLayout.Orientation == Orientation.Landscape;
            float width = PageWidth, height = PageHeight;
            // The landscape flag turns the page size already given.
            if (landscape && width < height) { width = PageHeight; height = PageWidth; }
            section.Append(new W.PageSize { Width = Twips(width), Height = Twips(height), Orient = landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait });
            section.Append(new W.PageMargin { Top = (int)Twips(MarginTop), Bottom = (int)Twips(MarginBottom), Left = Twips(MarginLeft), Right = Twips(MarginRight), Header = 720, Footer = 720, Gutter = 0 });
            body.Append(section);
            package.MainDocumentPart.Document.Save();
            using (package.Clone(stream, true)) { }
        }

        internal uint NextPictureId;
    }

    public class Headers { public Header odd; }
    public class Footers { public Footer odd; }
    public class Header { public List<Paragraph> Paragraphs { get; internal set; } }
    public class Footer { public List<Paragraph> Paragraphs { get; internal set; } }

    public class Image
    {
        internal readonly string RelationshipId;
        internal readonly int Width, Height;

        internal Image(string relationshipId, int width, int height)
        {
            RelationshipId = relationshipId; Width = width; Height = height;
        }

        public Picture CreatePicture()
        {
            return new Picture(this);
        }
    }

    public class Picture
    {
        internal readonly Image Image;
        internal Picture(Image image) { Image = image; }
    }

    public class Paragraph
    {
        readonly DocX document;
        internal readonly W.Paragraph Element;
        W.Run lastRun;

        internal Paragraph(DocX document, W.Paragraph element)
        {
            this.document = document; Element = element;
        }

        W.ParagraphProperties Properties
        {
            get { return Element.ParagraphProperties ?? (Element.ParagraphProperties = new W.ParagraphProperties()); }
        }

        W.SpacingBetweenLines Spacing
        {
            get { return Properties.SpacingBetweenLines ?? (Properties.SpacingBetweenLines = new W.SpacingBetweenLines()); }
        }

        public Alignment Alignment
        {
            set { Properties.Justification = new W.Justification { Val = value == Alignment.center ? W.JustificationValues.Center : value == Alignment.right ? W.JustificationValues.Right : W.JustificationValues.Left }; }
        }

        internal Paragraph AppendRun(W.Run run)
        {
            Element.Append(run);
            lastRun = run;
            return this;
        }

        public Paragraph Append(string text)
        {
            return AppendRun(new W.Run(new W.Text(text) { Space = SpaceProcessingModeValues.Preserve }));
        }

        public Paragraph Font(System.Drawing.FontFamily fontFamily)
        {
            if (lastRun != null)
            {
                var props = lastRun.RunProperties ?? (lastRun.RunProperties = new W.RunProperties());
                props.RunFonts = new W.RunFonts { Ascii = fontFamily.Name, HighAnsi = fontFamily.Name, ComplexScript = fontFamily.Name };
            }
            return this;
        }

        void AppendField(string instruction, Formatting formatting)
        {
            Element.Append(new W.SimpleField(new W.Run(formatting.ToRunProperties(), new W.Text("1"))) { Instruction = " " + instruction + " " });
        }

        public void AppendPageNumber(PageNumberFormat format, Formatting formatting)
        {
            AppendField("PAGE", formatting);
        }

        public void AppendPageCount(PageNumberFormat format, Formatting formatting)
        {
            AppendField("NUMPAGES", formatting);
        }

        public Paragraph AppendPicture(Picture picture)
        {
            uint id = ++document.NextPictureId;
            long cx = picture.Image.Width * 9525L, cy = picture.Image.Height * 9525L;
            var graphic = new A.Graphic(new A.GraphicData(
                new PIC.Picture(
                    new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = id, Name = "Picture " + id }, new PIC.NonVisualPictureDrawingProperties()),
                    new PIC.BlipFill(new A.Blip { Embed = picture.Image.RelationshipId }, new A.Stretch(new A.FillRectangle())),
                    new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }), new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
            { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" });
            var inline = new DW.Inline(new DW.Extent { Cx = cx, Cy = cy }, new DW.DocProperties { Id = id, Name = "Picture " + id }, graphic)
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U };
            return AppendRun(new W.Run(new W.Drawing(inline)));
        }

        public void Remove(bool trackChanges)
        {
            // The trackChanges argument is ignored and the paragraph is always deleted outright,
            // whereas the library, given true, keeps it as a tracked deletion.
            Element.Remove();
        }

        public Paragraph SpacingBefore(double points)
        {
            Spacing.Before = ((int)Math.Round(points * 20)).ToString(CultureInfo.InvariantCulture);
            return this;
        }

        public Paragraph SpacingAfter(double points)
        {
            Spacing.After = ((int)Math.Round(points * 20)).ToString(CultureInfo.InvariantCulture);
            return this;
        }

        // The spacing in lines before or after the paragraph.
        public void SetLineSpacing(LineSpacingType type, float lines)
        {
            int hundredths = (int)Math.Round(lines * 100);
            if (type == LineSpacingType.Before) Spacing.BeforeLines = hundredths; else Spacing.AfterLines = hundredths;
        }
    }

    public class Table
    {
        readonly DocX document;
        readonly W.Table element;

        internal Table(DocX document, W.Table element)
        {
            this.document = document; this.element = element;
        }

        W.TableProperties Properties { get { return element.GetFirstChild<W.TableProperties>(); } }

        public List<Row> Rows
        {
            get { return element.Elements<W.TableRow>().Select(r => new Row(document, r)).ToList(); }
        }

        public Alignment Alignment
        {
            set { Properties.TableJustification = new W.TableJustification { Val = value == Alignment.center ? W.TableRowAlignmentValues.Center : value == Alignment.right ? W.TableRowAlignmentValues.Right : W.TableRowAlignmentValues.Left }; }
        }

        public AutoFit AutoFit
        {
            set { Properties.TableLayout = new W.TableLayout { Type = W.TableLayoutValues.Fixed }; }
        }

        public TableDesign Design
        {
            set
            {
                Properties.TableStyle = value == TableDesign.Custom || value == TableDesign.None ? null : new W.TableStyle { Val = value.ToString() };
                if (value == TableDesign.TableGrid)
                    Properties.TableBorders = new W.TableBorders(new W.TopBorder { Val = W.BorderValues.Single, Size = 4 }, new W.LeftBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.BottomBorder { Val = W.BorderValues.Single, Size = 4 }, new W.RightBorder { Val = W.BorderValues.Single, Size = 4 },
                        new W.InsideHorizontalBorder { Val = W.BorderValues.Single, Size = 4 }, new W.InsideVerticalBorder { Val = W.BorderValues.Single, Size = 4 });
            }
        }

        static W.TableCell NewCell()
        {
            return new W.TableCell(new W.TableCellProperties(), new W.Paragraph());
        }

        public void InsertRow()
        {
            int columns = element.GetFirstChild<W.TableGrid>().Elements<W.GridColumn>().Count();
            var row = new W.TableRow();
            for (int c = 0; c < columns; c++) row.Append(NewCell());
            element.Append(row);
        }

        public void InsertColumn()
        {
            element.GetFirstChild<W.TableGrid>().Append(new W.GridColumn());
            foreach (var row in element.Elements<W.TableRow>()) row.Append(NewCell());
        }
    }

    public class Row
    {
        readonly DocX document;
        readonly W.TableRow element;

        internal Row(DocX document, W.TableRow element)
        {
            this.document = document; this.element = element;
        }

        public List<Cell> Cells
        {
            get { return element.Elements<W.TableCell>().Select(c => new Cell(document, c)).ToList(); }
        }
    }

    public class Cell
    {
        readonly DocX document;
        readonly W.TableCell element;

        internal Cell(DocX document, W.TableCell element)
        {
            this.document = document; this.element = element;
        }

        W.TableCellProperties Properties { get { return element.TableCellProperties; } }

        W.TableCellMargin Margins
        {
            get { return Properties.TableCellMargin ?? (Properties.TableCellMargin = new W.TableCellMargin()); }
        }

        static string Dxa(double pixels)
        {
            return DocX.Twips(pixels).ToString(CultureInfo.InvariantCulture);
        }

        public double MarginTop { set { Margins.TopMargin = new W.TopMargin { Width = Dxa(value), Type = W.TableWidthUnitValues.Dxa }; } }
        public double MarginBottom { set { Margins.BottomMargin = new W.BottomMargin { Width = Dxa(value), Type = W.TableWidthUnitValues.Dxa }; } }
        public double MarginLeft { set { Margins.LeftMargin = new W.LeftMargin { Width = Dxa(value), Type = W.TableWidthUnitValues.Dxa }; } }
        public double MarginRight { set { Margins.RightMargin = new W.RightMargin { Width = Dxa(value), Type = W.TableWidthUnitValues.Dxa }; } }
        public double Width { set { Properties.TableCellWidth = new W.TableCellWidth { Width = Dxa(value), Type = W.TableWidthUnitValues.Dxa }; } }

        public VerticalAlignment VerticalAlignment
        {
            set
            {
                Properties.TableCellVerticalAlignment = new W.TableCellVerticalAlignment { Val = value == VerticalAlignment.Center ? W.TableVerticalAlignmentValues.Center : value == VerticalAlignment.Bottom ? W.TableVerticalAlignmentValues.Bottom : W.TableVerticalAlignmentValues.Top };
            }
        }

        public List<Paragraph> Paragraphs
        {
            get { return element.Elements<W.Paragraph>().Select(p => new Paragraph(document, p)).ToList(); }
        }

        public Paragraph InsertParagraph(string text, bool trackChanges, Formatting formatting)
        {
            // The trackChanges argument is ignored, so the new text is never marked as a tracked
            // insertion the way the library marks it when given true.
            var paragraph = new Paragraph(document, element.AppendChild(new W.Paragraph()));
            return paragraph.AppendRun(new W.Run(formatting.ToRunProperties(), new W.Text(text) { Space = SpaceProcessingModeValues.Preserve }));
        }
    }
}
