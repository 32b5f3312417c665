using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Login.AutomaticReporting
{
    /// <summary>
    /// Writes headings, text, tables, pictures and page breaks at the end of an open Word
    /// document, in the order the report calls them.
    /// </summary>
    public class ReportingEngine
    {
        private const long MaxPictureWidth = 5943600; // 6.5 inch in EMU
        /// <summary>
        /// Counts pictures for this engine instance. Each inserted picture takes the next value,
        /// starting at 1, as its drawing id, so pictures that one engine adds to one document get
        /// distinct ids.
        /// </summary>
        private uint _PictureId = 0;

        public void AddTextToWordDocument(WordprocessingDocument doc, String text, String styleId, String styleName)
        {
            // The style is ensured before the paragraph refers to its id, so an id the document
            // lacks is added under the given name.
            EnsureStyle(doc, styleId, styleName);
            // Preserve keeps leading and trailing spaces in the text, which Word would otherwise
            // drop.
            Paragraph p = new Paragraph(
                new ParagraphProperties(new ParagraphStyleId() { Val = styleId }),
                new Run(new Text(text) { Space = SpaceProcessingModeValues.Preserve }));
            Append(doc, p);
        }

        /// <summary>
        /// A two-column table: each field beside its entry, one row per field.
        /// </summary>
        public void CreateTable(WordprocessingDocument doc, List<String> fields, List<String> entries)
        {
            BorderValues single = BorderValues.Single;
            Table table = new Table(new TableProperties(
                new TableWidth() { Width = "5000", Type = TableWidthUnitValues.Pct },
                new TableBorders(
                    new TopBorder() { Val = single, Size = 4 },
                    new BottomBorder() { Val = single, Size = 4 },
                    new LeftBorder() { Val = single, Size = 4 },
                    new RightBorder() { Val = single, Size = 4 },
                    new InsideHorizontalBorder() { Val = single, Size = 4 },
                    new InsideVerticalBorder() { Val = single, Size = 4 })));
            for (int i = 0; i < fields.Count; i++)
            {
                // The fields set the row count. A missing entry gives an empty second cell, and
                // entries past the last field are not written.
                table.Append(new TableRow(Cell(fields[i]), Cell(i < entries.Count ? entries[i] : "")));
            }
            Append(doc, table);
            // Word needs a paragraph between two tables, or it joins them.
            Append(doc, new Paragraph());
        }

        public void AppendPageBreak(WordprocessingDocument doc)
        {
            Append(doc, new Paragraph(new Run(new Break() { Type = BreakValues.Page })));
        }

        /// <summary>
        /// Adds the JPEG file as an inline picture in its own paragraph, scaled down to the page
        /// width when wider.
        /// </summary>
        public void InsertAPicture(WordprocessingDocument doc, String fileName)
        {
            MainDocumentPart main = doc.MainDocumentPart;
            ImagePart imagePart = main.AddImagePart(ImagePartType.Jpeg);
            long cx, cy;
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(fileName))
            {
                // Pixels divided by dots per inch give inches, and each inch is 914400 EMU. 1200
                // pixels at 96 dpi give 12.5 inches, or 11430000 EMU. A resolution below 1 is
                // treated as 1.
                cx = (long)(image.Width * 914400L / Math.Max(image.HorizontalResolution, 1f));
                cy = (long)(image.Height * 914400L / Math.Max(image.VerticalResolution, 1f));
            }
            if (cx > MaxPictureWidth)
            {
                // cy is scaled by the old cx before cx is clamped, so the aspect ratio holds.
                // 11430000 by 5715000 becomes 5943600 by 2971800.
                cy = cy * MaxPictureWidth / cx;
                cx = MaxPictureWidth;
            }
            // The image is disposed before the file is opened again for its bytes, because an
            // image loaded with FromFile keeps its file open until it is disposed.
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                imagePart.FeedData(stream);
            }
            string relationshipId = main.GetIdOfPart(imagePart);
            uint id = ++_PictureId;
            string name = Path.GetFileName(fileName);

            Drawing drawing = new Drawing(
                new DW.Inline(
                    new DW.Extent() { Cx = cx, Cy = cy },
                    new DW.DocProperties() { Id = id, Name = "Picture " + id },
                    new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks() { NoChangeAspect = true }),
                    new A.Graphic(new A.GraphicData(
                        new PIC.Picture(
                            new PIC.NonVisualPictureProperties(
                                new PIC.NonVisualDrawingProperties() { Id = 0U, Name = name },
                                new PIC.NonVisualPictureDrawingProperties()),
                            new PIC.BlipFill(
                                new A.Blip() { Embed = relationshipId },
                                new A.Stretch(new A.FillRectangle())),
                            new PIC.ShapeProperties(
                                new A.Transform2D(new A.Offset() { X = 0L, Y = 0L }, new A.Extents() { Cx = cx, Cy = cy }),
                                new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
                { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
            Append(doc, new Paragraph(new Run(drawing)));
        }

        /// <summary>
        /// Removes the first paragraph of the body (the template's leading paragraphs).
        /// </summary>
        public void DeleteFirstParagraphs(WordprocessingDocument doc)
        {
            // Only Paragraph children of the body count, so a leading table is skipped. An empty
            // body is left as it is.
            Paragraph first = doc.MainDocumentPart.Document.Body.Elements<Paragraph>().FirstOrDefault();
            if (first != null) first.Remove();
        }

        private static TableCell Cell(String text)
        {
            // A null text gives an empty cell. The cell always holds a paragraph, because Word
            // requires one in every cell.
            return new TableCell(new Paragraph(new Run(new Text(text ?? "") { Space = SpaceProcessingModeValues.Preserve })));
        }

        /// <summary>
        /// Adds at the end of the body, before the section properties that close it.
        /// </summary>
        private static void Append(WordprocessingDocument doc, OpenXmlElement element)
        {
            Body body = doc.MainDocumentPart.Document.Body;
            SectionProperties section = body.Elements<SectionProperties>().LastOrDefault();
            // When there are no section properties, the element goes at the very end.
            if (section != null) body.InsertBefore(element, section);
            else body.Append(element);
        }

        /// <summary>
        /// Adds a paragraph style with this id and name when the document has none.
        /// </summary>
        private static void EnsureStyle(WordprocessingDocument doc, String styleId, String styleName)
        {
            // A document with no styles part gets a new, empty one.
            StyleDefinitionsPart part = doc.MainDocumentPart.StyleDefinitionsPart ?? doc.MainDocumentPart.AddNewPart<StyleDefinitionsPart>();
            if (part.Styles == null) part.Styles = new Styles();
            // The match is by id only. An existing style keeps its own name and formatting,
            // whatever styleName is passed.
            if (part.Styles.Elements<Style>().Any(s => s.StyleId == styleId)) return;
            part.Styles.Append(new Style(new StyleName() { Val = styleName }) { Type = StyleValues.Paragraph, StyleId = styleId, CustomStyle = true });
            // Saved at once so the new style is written to the styles part.
            part.Styles.Save();
        }
    }
}
