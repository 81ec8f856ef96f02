/*
 * Checks a document model of sections, tables, rows, cells, headers, text and images, and its XML
 * exporter. Export saves a document to a memory stream, rewinds it and parses it, so assertions
 * walk the exported element names. The remaining tests check cells holding multi-line text, row
 * formats cloned into cells, merged cells, column and cell widths, section templates, image
 * decoding and the file-dialog filter built from exporters.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Xunit;

namespace Jalbeno.Framework.Tests
{
    public class DocumentTests
    {
        private static XDocument Export(TsDocument doc)
        {
            // The stream is rewound after Save so that XDocument.Load reads from the start,
            // whatever position the exporter left behind.
            var stream = new MemoryStream();
            new TsDocumentToXmlExporter().Save(doc, stream);
            stream.Position = 0;
            return XDocument.Load(stream);
        }

        // The cell elements of an exported row (the wrapper and each cell are both named "cells").
        private static XElement[] Cells(XElement row)
        {
            return row.Element("cells").Elements("cells").ToArray();
        }

        [Fact]
        public void Table_in_section_exported_to_stream_reads_back_as_xml()
        {
            var doc = new TsDocument();
            var section = new SectionElement(doc) { SectionName = "s1" };
            doc.Elements.Add(section);
            // The arguments are columns then rows: the export below has 2 rows, and the second row
            // has 3 cells.
            var table = new TableElement(doc, 3, 2);
            section.ChildElements.Add(table);
            table.Rows[0].Format.Font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold);
            table.Rows[0].Cells[0].Text = "Name";
            table.Rows[0].Cells[1].Text = "wide";
            // Spanning two columns from column 1 uses up all three columns, so the first row
            // exports only two cells.
            table.Rows[0].Cells[1].ColSpan = 2;
            // A numeric value is shown as N2 text, aligned right, and exported with its .NET type
            // name.
            table.Rows[1].Cells[2].SetNumericValue(1234.5);
            var header = new HeaderElement(doc);
            header.Left.Add(new TextElement(doc) { Text = "Links" });
            header.Right.Add(new TextElement(doc) { Text = "Rechts" });
            doc.Elements.Add(header);

            var xml = Export(doc);
            // Sections and the header are looked up by element name, so the order in which they
            // were added to doc.Elements does not matter here.
            var head = xml.Root.Element("elements").Element("header");
            Assert.Equal("Links", (string)head.Element("left").Element("textelement").Element("text"));
            // An empty middle region is still exported, as an element without children.
            Assert.Empty(head.Element("middle").Elements());
            Assert.Equal("Rechts", (string)head.Element("right").Element("textelement").Element("text"));
            var sec = xml.Root.Element("elements").Element("section");
            // Adding the table to the section's ChildElements made the section its ParentElement.
            Assert.Same(section, table.ParentElement);
            Assert.Equal("s1", (string)sec.Attribute("name"));
            var rows = sec.Element("elements").Element("table").Element("rows").Elements("row").ToArray();
            Assert.Equal(2, rows.Length);
            var first = Cells(rows[0]);
            Assert.Equal(new[] { "Name", "wide" }, first.Select(c => (string)c.Element("text")));
            Assert.Equal("2", (string)first[1].Attribute("colspan"));
            var format = first[0].Element("format");
            // The bold 9-point font set on the row reaches the cell's exported format, and a text
            // cell defaults to left alignment.
            Assert.Equal("Left", (string)format.Attribute("horizontalalignment"));
            Assert.Equal("9", (string)format.Element("font").Attribute("size"));
            Assert.Equal("Bold", (string)format.Element("font").Attribute("style"));
            var second = Cells(rows[1]);
            Assert.Equal(3, second.Length);
            // The expected text uses the same current-culture N2 formatting, so the assertion does
            // not depend on the machine's decimal separator.
            Assert.Equal(1234.5.ToString("N2"), (string)second[2].Element("text"));
            Assert.Equal("System.Double", (string)second[2].Attribute("type"));
            Assert.Equal("Right", (string)second[2].Element("format").Attribute("horizontalalignment"));
        }

        [Fact]
        public void Cell_text_with_line_break_goes_to_a_child_TextElement_and_back()
        {
            // Setting "x" first shows that text with a line break replaces plain text already in
            // the cell.
            var cell = new TableElement(new TsDocument(), 1, 1).Rows[0].Cells[0];
            var text = "a" + Environment.NewLine + "b";
            cell.Text = "x";
            cell.Text = text;
            // Multi-line text is moved into exactly one TextElement child. Reading cell.Text
            // returns it unchanged.
            var child = Assert.IsType<TextElement>(Assert.Single(cell.ChildElements));
            Assert.Equal(text, child.Text);
            Assert.Equal(text, cell.Text);
            Assert.Same(cell, child.ParentElement);
            // The child shares the cell's Format object rather than a copy, so formatting the cell
            // also formats the child.
            Assert.Same(cell.Format, child.Format);

            // Setting single-line text again removes the child element.
            cell.Text = "c";
            Assert.Empty(cell.ChildElements);
            Assert.Equal("c", cell.Text);
        }

        [Fact]
        public void Cell_formats_are_clones_of_the_row_format()
        {
            // The table has two columns and one row. The row format is changed after the table is
            // built, yet the cell still reports the new font.
            var row = new TableElement(new TsDocument(), 2, 1).Rows[0];
            var font = new Font(FontFamily.GenericSansSerif, 9);
            row.Format.HorizontalAlignment = HAlign.Center;
            row.Format.Font = font;
            var cell = row.Cells[0];
            // The cell's format is a separate object but holds the same Font instance, which shows
            // the clone is shallow.
            Assert.NotSame(row.Format, cell.Format);
            Assert.Same(font, cell.Format.Font);

            // SetNumericValue switches only this cell to right alignment. The row and the
            // neighbouring cell keep Center.
            cell.SetNumericValue(1);
            Assert.Equal(HAlign.Right, cell.Format.HorizontalAlignment);
            Assert.Equal(HAlign.Center, row.Format.HorizontalAlignment);
            Assert.Equal(HAlign.Center, row.Cells[1].Format.HorizontalAlignment);
        }

        [Theory]
        [InlineData(2, 1)]
        [InlineData(1, 2)]
        [InlineData(2, 2)]
        public void Spans_fill_the_covered_slots_and_the_cell_is_listed_once(int colSpan, int rowSpan)
        {
            // A 3×3 table with the merged cell anchored at row 1, column 1.
            var table = new TableElement(new TsDocument(), 3, 3);
            var cell = table.Rows[1].Cells[1];
            cell.ColSpan = colSpan;
            cell.RowSpan = rowSpan;

            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 3; c++)
                {
                    // A slot is covered when it lies inside the rectangle the spans reach from
                    // (1,1). Every covered slot must return the same cell object, and every other
                    // slot a different one.
                    bool covered = r >= 1 && r < 1 + rowSpan && c >= 1 && c < 1 + colSpan;
                    Assert.Equal(covered, table.Rows[r].Cells[c] == cell);
                }
            }
            // Row 1 lists each distinct cell once. With a column span of 2, its three slots hold
            // two cells (4 − 2). With a span of 1 they hold three. A row reached only through the
            // row span does not list the cell at all.
            Assert.Equal(4 - colSpan, table.Rows[1].ChildElements.Count);
            Assert.Single(table.Rows[1].ChildElements, cell);
            Assert.DoesNotContain(cell, table.Rows[2].ChildElements);
        }

        [Fact]
        public void Widths_come_from_the_table_unless_set_and_a_set_cell_width_is_exported()
        {
            var doc = new TsDocument();
            // Cells without their own size report DefaultColWidth and DefaultRowHeight.
            var table = new TableElement(doc, 2, 1) { DefaultColWidth = 70.5, DefaultRowHeight = 12 };
            doc.Elements.Add(table);
            var cell = table.Rows[0].Cells[0];
            Assert.Equal(70.5, cell.Width);
            Assert.Equal(12, cell.Height);
            table.Cols[1].ColWidth = 20.6;
            // Column 0 keeps the default of 70.5 and column 1 is set to 20.6. The expected
            // whole-number width of 91 matches their sum, 91.1, without the fraction.
            Assert.Equal(91, table.Width);

            // Only a width set on the cell itself is exported as a cell attribute. Cell 1 inherits
            // its width and gets none.
            cell.Width = 33.5;
            var xml = Export(doc).Root.Element("elements").Element("table");
            Assert.Equal(new[] { "70.5", "20.6" },
                xml.Element("cols").Elements("col").Select(c => (string)c.Attribute("width")));
            var cells = Cells(xml.Element("rows").Element("row"));
            Assert.Equal("33.5", (string)cells[0].Attribute("width"));
            Assert.Null(cells[1].Attribute("width"));
        }

        [Fact]
        public void Section_template_is_kept_from_memory_and_file_streams()
        {
            var section = new SectionElement(new TsDocument());
            Assert.False(section.HasTemplateStream);
            // A section without a template reports no stream, and asking for one throws rather
            // than returning null.
            Assert.Throws<InvalidOperationException>(() => section.GetTemplateStream());

            section.SetTemplate(new MemoryStream(new byte[] { 1, 2, 3 }), "pdf");
            // The template comes back as a MemoryStream with the same bytes.
            Assert.Equal(new byte[] { 1, 2, 3 }, ((MemoryStream)section.GetTemplateStream()).ToArray());
            Assert.Equal("pdf", section.TemplateExtension);

            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[] { 4, 5, 6 });
            // Reading starts at the stream's current position, so only bytes 5 and 6 are kept.
            // They are still there after the file stream is disposed and the file deleted, so
            // SetTemplate copies the data at once.
            using (var file = File.OpenRead(path))
            {
                file.Position = 1;
                section.SetTemplate(file, "docx");
            }
            File.Delete(path);
            Assert.Equal(new byte[] { 5, 6 }, ((MemoryStream)section.GetTemplateStream()).ToArray());
            Assert.Equal("docx", section.TemplateExtension);
        }

        [Fact]
        public void Image_from_valid_and_from_unreadable_bytes()
        {
            // A real 2×1 PNG is encoded so the element has bytes it can decode.
            var stream = new MemoryStream();
            using (var bitmap = new Bitmap(2, 1))
            {
                bitmap.Save(stream, ImageFormat.Png);
            }
            var image = new ImageElement(new TsDocument(), stream.ToArray());
            Assert.Equal(2, image.Image.Width);
            Assert.False(image.ConvertImageDataFailed);

            // Bytes that are not an image do not make the constructor throw. Image stays null and
            // ConvertImageDataFailed is set.
            var broken = new ImageElement(new TsDocument(), new byte[] { 1, 2, 3 });
            Assert.Null(broken.Image);
            Assert.True(broken.ConvertImageDataFailed);
        }

        [Fact]
        public void ToFileFilter_describes_the_xml_exporter()
        {
            // Each exporter contributes "Description (*.ext)|*.ext", the pattern a file dialog
            // filter uses.
            Assert.Equal("XML (*.xml)|*.xml", new ITsDocumentExporter[] { new TsDocumentToXmlExporter() }.ToFileFilter());
        }
    }
}
