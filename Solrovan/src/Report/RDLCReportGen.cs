/*
 * Builds an RDL report definition in the 2005 schema from a ReportData design. It writes page size
 * and margins, report parameters from a DataTable's columns, one data source, and a dataset named
 * after the table. Header and footer bands are made of absolutely placed textboxes built from the
 * design's labels, and the body table has one header row and one detail row over the visible
 * columns. Pixel measures become centimetres through a DPI that is read once and cached for the
 * process. Each public output (file, string, stream) creates a writer and hands it to ReportGen,
 * which writes everything in one pass and closes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Globalization;
using System.Text;

using Solrovan.VisualDesign.ControlModel;

namespace Solrovan.Report
{
    /// <summary>
    /// Report Server 2005 RDL Generator class
    /// </summary>
    /// <remarks>
    /// Pflichtfelder: Data Source mit Name, DataSet mit Name und Abfrage
    /// </remarks>
    public class RDLCReportGen
    {
        #region "Members"
        private Color _backgroundColorHeader = Color.Gray;
        private Color _textColorHeader = Color.White;
        private int _fontWeightHeader = 100;
        private FontStyle _fontStyleHeader;
        private FontFamily _fontFamilyHeader = new FontFamily("Arial");
        private string _fontSizeHeader = "8pt";
        private string _textAlignHeader = "Left";

        private Color _backgroundColorBody = Color.FromArgb(255, 255, 255);
        private Color _textColorBody = Color.FromArgb(0, 0, 0);
        private int _fontWeightBody = 100;
        private FontStyle _fontStyleBody;
        private FontFamily _fontFamilyBody = new FontFamily("Arial");
        private string _fontSizeBody = "8pt";
        private string _textAlignBody = "Left";
        /// <summary>
        /// This is passed to AddHeader as the table header's RepeatOnNewPage. The property is
        /// private and nothing here assigns it, so it stays true.
        /// </summary>
        private bool _RepeatHeader = true;

        private string _dataTableName;
        private DataTable _parms;
        private ReportData _report_data;
        /// <summary>
        /// A static cache shared by every instance, where 0 means not measured yet. The first
        /// PixToCM call fixes the DPI for the rest of the process.
        /// </summary>
        private static float _DPI = 0f;
        #endregion //Members

        /// <summary>
        /// Only the column names and types of parms are used, for ReportParameters. Its rows are
        /// not read, but at least one must exist for any parameter to be written.
        /// </summary>
        public RDLCReportGen(string table_name, DataTable parms, 
            ReportData report_data)
        {
            _dataTableName = table_name;
            _parms = parms;
            _report_data = report_data;
        }

        #region "Functions"
        private float PixToCM(int pixval)
        {
            if (_DPI == 0f)
            {
                // The DPI comes from a Graphics on a page-sized bitmap, and only its DpiX is kept.
                // That value serves for both horizontal and vertical measures.
                Graphics g = Graphics.FromImage(new Bitmap(_report_data.PageBounds.Width, _report_data.PageBounds.Height));
                _DPI = g.DpiX; g.Dispose();
            }
            // cm = 2.54 * px / dpi. At 96 DPI, 96 px gives 2.54 and 100 px gives about 2.646.
            return 2.54f * pixval / _DPI;
        }

        private string PixToCMStr(int pixval, int dec)
        {
            // Invariant culture keeps a dot as the decimal mark in every locale. "N" rounds to dec
            // places, so 2.646 with dec 2 becomes "2.65cm" and with dec 1 becomes "2.6cm".
            return PixToCM(pixval).ToString("N" + dec.ToString(), 
                CultureInfo.InvariantCulture) + "cm";
        }

        /// <summary>
        /// Function returns rdlc memory stream
        /// </summary>
        /// <returns>MemoryStream of report string</returns>
        public MemoryStream GetRdlcStream()
        {
            // ReportGen writes an encoding="utf-8" declaration and these bytes are UTF-8 to match
            // it. The stream starts at position 0, ready to read.
            return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(GetRdlcString()));
        }

        public void GenerateRdlcFile(string filename)
        {
            // A null encoding makes XmlTextWriter write UTF-8. The file is created when the writer
            // is constructed, before ReportGen checks ReportData, so a null design leaves an empty
            // file behind.
            XmlTextWriter _rdl = new XmlTextWriter(filename, null);
            ReportGen(_rdl);
        }

        public string GetRdlcString()
        {
            StringBuilder sb = new StringBuilder();
            // The writer appends to sb, and ReportGen flushes and closes it, so sb is complete on
            // return. With no ReportData nothing is written and the result is an empty string.
            XmlTextWriter _rdl = new XmlTextWriter(new StringWriter(sb));
            ReportGen(_rdl); 
            return sb.ToString();
        }

        private void ReportGen(XmlTextWriter _rdl)
        {
            // Returns before writing anything, the declaration included, and without closing the
            // writer.
            if (ReportData == null) { return; }

            _rdl.Formatting = Formatting.Indented;
            _rdl.Indentation = 3;
            _rdl.Namespaces = true;
            // zindex numbers every textbox in the report and only ever increases. That keeps each
            // name "textbox" + zindex unique across header, table and footer.
            int zindex = 0;                                                     

            // page settings
            _rdl.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
            // Later elements written with an empty prefix and a null namespace inherit this
            // default namespace, so the whole document lies in the RDL 2005 namespace.
            _rdl.WriteStartElement("", "Report", 
                "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");
            _rdl.WriteStartElement("", "BottomMargin", null);                   
            _rdl.WriteString(PixToCMStr(_report_data.PageMargins.Bottom, 1));
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "RightMargin", null);                    
            _rdl.WriteString(PixToCMStr(_report_data.PageMargins.Right, 1));
            _rdl.WriteEndElement();
            // Both InteractiveWidth and Width are the printable width, the page width less the
            // left and right margins: 850 - (40 + 40) = 770 px before conversion.
            _rdl.WriteStartElement("", "InteractiveWidth", null);               
            _rdl.WriteString(PixToCMStr(_report_data.PageBounds.Width - 
                (_report_data.PageMargins.Left + _report_data.PageMargins.Right), 1));
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "PageWidth", null);                      
            _rdl.WriteString(PixToCMStr(_report_data.PageBounds.Width, 1));
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "LeftMargin", null);                     
            _rdl.WriteString(PixToCMStr(_report_data.PageMargins.Left, 1));
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "Width", null);                          
            _rdl.WriteString(PixToCMStr(_report_data.PageBounds.Width - 
                (_report_data.PageMargins.Left + _report_data.PageMargins.Right), 1));
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "InteractiveHeight", null);              
            _rdl.WriteString(PixToCMStr(_report_data.PageBounds.Height - 
                (_report_data.PageMargins.Top + _report_data.PageMargins.Bottom), 1));
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "Language", null);                       
            // The current culture's name, for example de-DE, becomes the report language used for
            // formatting.
            _rdl.WriteString(CultureInfo.CurrentCulture.Name);
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "TopMargin", null);                      
            _rdl.WriteString(PixToCMStr(_report_data.PageMargins.Top, 1));
            _rdl.WriteEndElement();

            // write Parameters
            if ((_parms.Columns.Count > 0) && (_parms.Rows.Count > 0))
            {
                // Each parameter column becomes a ReportParameter that allows blank values and is
                // named and prompted by the column name. Its type is mapped by RdlDataType.
                _rdl.WriteStartElement("ReportParameters");
                foreach (DataColumn column in _parms.Columns)
                {
                    _rdl.WriteStartElement("ReportParameter");
                    _rdl.WriteAttributeString("Name", column.ColumnName);
                    _rdl.WriteElementString("DataType", RdlDataType(column.DataType));
                    _rdl.WriteElementString("AllowBlank", "true");
                    _rdl.WriteElementString("Prompt", column.ColumnName);
                    _rdl.WriteEndElement();
                }
                _rdl.WriteEndElement();
            }

            // section "DataSources" and "DataSets"
            string _dataName = "Report_DataSource";
            // The data source has an empty provider and connect string, and the query below is
            // empty, so the definition carries no way to fetch rows itself. The dataset takes the
            // table name given to the constructor.
            _rdl.WriteStartElement("DataSources");
            _rdl.WriteStartElement("DataSource");
            _rdl.WriteAttributeString("Name", null, _dataName);
            _rdl.WriteStartElement("ConnectionProperties");
            _rdl.WriteElementString("DataProvider", "");
            _rdl.WriteElementString("ConnectString", "");
            _rdl.WriteElementString("IntegratedSecurity", "true");
            _rdl.WriteEndElement();
            _rdl.WriteEndElement();
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("DataSets");
            _rdl.WriteStartElement("DataSet");
            _rdl.WriteAttributeString("Name", null, _dataTableName);
            _rdl.WriteStartElement("Query");
            _rdl.WriteElementString("DataSourceName", _dataName);
            _rdl.WriteElementString("CommandType", "Text");
            _rdl.WriteElementString("CommandText", "");
            _rdl.WriteElementString("Timeout", "30");
            _rdl.WriteEndElement();

            // Felder
            _rdl.WriteStartElement("Fields");
            // Only columns with ViewInReport set become fields. The same filter is applied to the
            // width sum, detail cells, header cells and TableColumns, so every table row has as
            // many cells as there are TableColumn entries.
            foreach (ReportDataColumn _column in ReportData.TableColumns)
            {   // show only in view
                if (_column.ViewInReport == false) { continue; }

                _rdl.WriteStartElement("Field");
                _rdl.WriteAttributeString("Name", null, _column.Name);
                _rdl.WriteElementString("DataField", null, _column.Name);
                _rdl.WriteEndElement();
            }
            _rdl.WriteEndElement(); // Fields
            _rdl.WriteEndElement(); // DataSet
            _rdl.WriteEndElement(); // DataSets

            // Kopf section "PageHeader"
            _rdl.WriteStartElement("", "PageHeader", null);                     
            _rdl.WriteStartElement("", "PrintOnFirstPage", null);               
            _rdl.WriteString("true");
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "PrintOnLastPage", null);                
            _rdl.WriteString("true");
            _rdl.WriteEndElement();

            // create labels into PageHeader
            _rdl.WriteStartElement("", "ReportItems", null);
            // Advanced before the loop, so the first header label is named textbox1.
            zindex++;
            int max_y = 0, zEnd;
            // LabelsOf turns a missing header, or a header without a label list, into an empty
            // loop.
            foreach(LevelMapLabel map_label in LabelsOf(_report_data.Header))
            {
                // Header labels always get a white background, whatever the design holds.
                string _backgroundColor = ColorTranslator.ToHtml(Color.White);
                string _textColor = ColorTranslator.ToHtml(map_label.FontColor);
                string _textAlign = map_label.Alignment.ToString();
                string _fontName = map_label.Font.Name;

                // Labels are placed in page pixels. Subtracting the top and left margins makes
                // them relative to the header band, and anything above or left of it is pinned to
                // 0.
                int ypos = map_label.PosY - _report_data.PageMargins.Top;
                if (ypos < 0) { ypos = 0; }
                string _top = PixToCMStr(ypos, 2);
                
                int xpos = map_label.PosX - _report_data.PageMargins.Left;
                if (xpos < 0) { xpos = 0; }
                string _left = PixToCMStr(xpos, 2);

                string _width = PixToCMStr(map_label.Size.Width, 2);
                string _height = PixToCMStr(map_label.Size.Height, 2);

                // calculate max_y
                int calc_maxy = map_label.PosY + map_label.Size.Height;
                // max_y is the lowest label bottom in page pixels; a label at PosY 50 with height
                // 26 gives 76.
                if (calc_maxy > max_y) { max_y = calc_maxy; }


                // The font size is the label's point size in invariant form, so 16 becomes "16pt".
                // The trailing empty string means no border.
                AddTextBox(_rdl, ("textbox" + zindex.ToString()), _backgroundColor,
                    _textColor, _textAlign,
                    map_label.FontSize.ToString(CultureInfo.InvariantCulture) + "pt", _fontName,
                    zindex, map_label.Text, _top, _left, _height, _width, string.Empty);

                zindex++;
            }
            _rdl.WriteEndElement();      // ReportItems

            _rdl.WriteStartElement("", "Height", null);
            // The header height is max_y less the top margin: a margin of 40 with max_y 76 gives
            // 36 px. With no labels max_y stays 0, and Math.Max keeps the result at 0.
            _rdl.WriteString(PixToCMStr(Math.Max(0, max_y - _report_data.PageMargins.Top), 2));
            _rdl.WriteEndElement();
            _rdl.WriteEndElement();      // PageHeader end

            // section "Body"
            _rdl.WriteStartElement("", "Body", null);                           
            _rdl.WriteStartElement("", "ReportItems", null);                    

            // tag "Table"
            _rdl.WriteStartElement("", "Table", null);                          
            _rdl.WriteAttributeString("Name", "table1");
            _rdl.WriteStartElement("", "Width", null);
            // Column widths are summed as centimetres with no pixel conversion; widths 2.5 and 3
            // give "5.50cm".
            float table_width = 0;
            foreach (ReportDataColumn _column in ReportData.TableColumns)
            {   // show only in view
                if (_column.ViewInReport == false) { continue; }
                table_width += _column.Width;
            }
            _rdl.WriteString(table_width.ToString("N2", CultureInfo.InvariantCulture) + "cm");
            _rdl.WriteEndElement();             // Width

            // teilsection "Details"
            _rdl.WriteStartElement("", "Details", null);                        
            _rdl.WriteStartElement("", "TableRows", null);                      
            _rdl.WriteStartElement("", "TableRow", null);                       
            _rdl.WriteStartElement("", "TableCells", null);

            // Felder
            foreach (ReportDataColumn _column in ReportData.TableColumns)
            {   // show only in view
                if (_column.ViewInReport == false) { continue; }

               // Incremented before use, so body textboxes continue after the header labels
               // without reusing a number.
               zindex++;
               string _name = "textbox" + zindex.ToString();
               string _value = String.Empty;
               // An RDL expression that reads this column from the current dataset row, for
               // example =Fields!Price.Value.
               _value = "=Fields!" + _column.Name + ".Value";

                string _backgroundColor = ColorTranslator.ToHtml(BackgroundColorBody);
                string _textColor = ColorTranslator.ToHtml(TextColorBody);

         
                // Detail cells use the body colours and alignment with a fixed 11pt size.
                AddCell(_rdl, _name, _backgroundColor, _textColor, TextAlignBody, 
                    "11pt", zindex, _value);
            }

            _rdl.WriteEndElement();      // TableCells end
            _rdl.WriteStartElement("", "Height", null);                         
            _rdl.WriteString("0.25in");
            _rdl.WriteEndElement();      // Height end
            _rdl.WriteEndElement();      // TableRow end
            _rdl.WriteEndElement();      // TableRows end
            _rdl.WriteEndElement();      // Details end

            // tag "Style"
            _rdl.WriteStartElement("", "Style", null);                          
            _rdl.WriteStartElement("", "BorderStyle", null);                    
            _rdl.WriteStartElement("", "Default", null);                        
            _rdl.WriteString("Solid");
            _rdl.WriteEndElement();      // Default end
            _rdl.WriteEndElement();      // BorderStyle end
            _rdl.WriteEndElement();      // Style end

            // write header components
            AddHeader(ref zindex, _rdl, RepeatHeader, BackgroundColorHeader, 
                TextColorHeader, TextAlignHeader);

            // Spalten
            _rdl.WriteStartElement("", "TableColumns", null);                   
            foreach (ReportDataColumn _column in ReportData.TableColumns)
            {   // show only in view
                if (_column.ViewInReport == false) { continue; }

                _rdl.WriteStartElement("", "TableColumn", null);                
                _rdl.WriteStartElement("", "Width", null);
                // One width per visible column, in the same order and with the same filter as the
                // cells, written as centimetres.
                _rdl.WriteString(_column.Width.ToString("N2", CultureInfo.InvariantCulture) + "cm");
                _rdl.WriteEndElement();      // Width end
                _rdl.WriteEndElement();      // TableColumn end
            }
            _rdl.WriteEndElement();          // TableColumns end

            _rdl.WriteStartElement("", "Height", null);                         
            _rdl.WriteString("0.75in");
            _rdl.WriteEndElement();          // Height end
            _rdl.WriteEndElement();          // Table end
            _rdl.WriteEndElement();          // ReportItems end
            _rdl.WriteStartElement("", "Height", null);                         
            _rdl.WriteString("0in");
            _rdl.WriteEndElement();          // Height end
            _rdl.WriteEndElement();          // Body end

            // Fuss section "PageFooter"
            _rdl.WriteStartElement("", "PageFooter", null);                     
            _rdl.WriteStartElement("", "PrintOnFirstPage", null);               
            _rdl.WriteString("true");
            _rdl.WriteEndElement();
            _rdl.WriteStartElement("", "PrintOnLastPage", null);                
            _rdl.WriteString("true");
            _rdl.WriteEndElement();

            // create labels into PageFooter
            _rdl.WriteStartElement("", "ReportItems", null);
            zindex++;
            // zEnd starts at the bottom of the printable area, the page bottom less the bottom
            // margin.
            zEnd = _report_data.PageBounds.Bottom - _report_data.PageMargins.Bottom;
            int footer_height = 0;
            foreach (LevelMapLabel map_label in LabelsOf(_report_data.Footer))
            {
                // vBy is how far the label's top sits above that line, plus 2 px, and the largest
                // vBy becomes the footer height. With a bottom of 1100 and a margin of 40, zEnd is
                // 1060, and a label at PosY 1000 gives 62. The label's own height is not added.
                int vBy = zEnd - map_label.PosY + 2;
                if(vBy > footer_height) { footer_height = vBy; }
            }
            // zEnd now marks the top of the footer band: 1060 - 62 = 998 in the example.
            zEnd = zEnd - footer_height;

            // A second pass over the same labels, run once the band's top is known.
            foreach (LevelMapLabel map_label in LabelsOf(_report_data.Footer))
            {
                // Like header labels, footer labels always get a white background.
                string _backgroundColor = ColorTranslator.ToHtml(Color.White);
                string _textColor = ColorTranslator.ToHtml(map_label.FontColor);
                string _textAlign = map_label.Alignment.ToString();
                string _fontName = map_label.Font.Name;

                // Top is measured from the band's top: 1000 - 998 = 2 px in the example. Labels
                // above the band are pinned to 0.
                int ypos = map_label.PosY - zEnd;
                if (ypos < 0) { ypos = 0; }
                string _top = PixToCMStr(ypos, 2);
                
                int xpos = map_label.PosX - _report_data.PageMargins.Left;
                if (xpos < 0) { xpos = 0; }
                string _left = PixToCMStr(xpos, 2);

                string _width = PixToCMStr(map_label.Size.Width, 2);
                string _height = PixToCMStr(map_label.Size.Height, 2);
               
                AddTextBox(_rdl, "textbox" + zindex.ToString(), _backgroundColor,
                    _textColor, _textAlign,
                    map_label.FontSize.ToString(CultureInfo.InvariantCulture) + "pt",  _fontName,
                    zindex, map_label.Text, _top, _left, _height, _width, string.Empty);

                zindex++;
            }
            _rdl.WriteEndElement();      // ReportItems

            // If there are no footer labels, or every one starts at least 2 px below zEnd,
            // footer_height stays 0 and the Height element is left out.
            if (footer_height != 0)
            {
                _rdl.WriteStartElement("", "Height", null);
                string _height = PixToCMStr(footer_height, 2);
                _rdl.WriteString(_height);
                _rdl.WriteEndElement();
            }

            _rdl.WriteEndElement();          // PageFooter end
            _rdl.WriteEndElement();          // Report end
            // Closing here ends the writer's life, so each output method builds a new writer for
            // every call.
            _rdl.Flush();                    //rdl-daten in datei schreiben
            _rdl.Close();                    // und datei schließen
        }

        /// <summary>
        /// Header and Footer are optional (a new ReportData has neither), and so is their label
        /// list: a missing one has no labels.
        /// </summary>
        private static List<LevelMapLabel> LabelsOf(DesignData section)
        {
            return (section != null && section.Labels != null) ? section.Labels : new List<LevelMapLabel>();
        }

        /// <summary>
        /// A report parameter's type is one of RDL's: Boolean, DateTime, Integer, Float or String.
        /// </summary>
        private static string RdlDataType(Type type)
        {
            // Type.GetTypeCode gives an enum its underlying integer code, so an enum column
            // becomes Integer. Types without a code of their own, such as Guid or TimeSpan, and a
            // null type all fall to String.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return "Boolean";
                case TypeCode.DateTime: return "DateTime";
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: return "Integer";
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return "Float";
                default: return "String";
            }
        }

        /// <summary>
        /// Writes the table's Header row: one cell per visible column, showing ReportColumnName as
        /// literal text in the given colours, with a fixed 11pt size.
        /// </summary>
        private void AddHeader(ref int zindex, XmlTextWriter _write, bool RpeatAllPage,
            Color background, Color text, string TextAlign)
        {
            _write.WriteStartElement("", "Header", null);
            _write.WriteStartElement("", "TableRows", null);                    
            _write.WriteStartElement("", "TableRow", null);
            _write.WriteStartElement("", "TableCells", null);

            // Mit der Schleife wird eine Tabellen&uuml;berschrift erzeugt.
            // Die daf_r ben_tigten Spalten werden aus der Tablellenstruktur
            // der ausgew_hlten Tabelle entnommen.
            foreach (ReportDataColumn _column in ReportData.TableColumns)
            {   // show only in view
                if (_column.ViewInReport == false) { continue; }

                zindex++;
                string _name = "textbox" + zindex.ToString();
                
                string _backgroundColor = ColorTranslator.ToHtml(background);
                string _textColor = ColorTranslator.ToHtml(text);
                AddCell(_write, _name, _backgroundColor, _textColor, TextAlign, 
                    "11pt", zindex, _column.ReportColumnName);
            }

            _write.WriteEndElement();
            _write.WriteStartElement("", "Height", null);
            _write.WriteString("0.25in");
            _write.WriteEndElement();
            _write.WriteEndElement();
            _write.WriteEndElement();
            _write.WriteStartElement("", "RepeatOnNewPage", null);
            // bool.ToString gives True or False, and lowering it yields the true or false that RDL
            // expects.
            _write.WriteString(RpeatAllPage.ToString().ToLower());
            _write.WriteEndElement();
            _write.WriteEndElement();           // Header end
        }

        /// <summary>
        /// Wraps one textbox in a TableCell with a solid border and Arial. The empty position and
        /// size strings leave the cell's layout to the table.
        /// </summary>
        private void AddCell(XmlTextWriter _writer, string name, string backgroundColor,
            string textColor, string textAlign, string fontSize, int ZIndex, string value)
        {
            _writer.WriteStartElement("", "TableCell", null);
            _writer.WriteStartElement("", "ReportItems", null);
            AddTextBox(_writer, name, backgroundColor, textColor, 
                textAlign, fontSize, "Arial", ZIndex, value, string.Empty, string.Empty, 
                string.Empty, string.Empty, "Solid");
            _writer.WriteEndElement();       // ReportItems end
            _writer.WriteEndElement();       // TableCell end
        }

        /// <summary>
        /// Writes one Textbox in a fixed order: ZIndex, then Style, then Top, Left, Width and
        /// Height (each only when not empty), then CanGrow and Value. An empty border leaves out
        /// BorderStyle; labels use that, while table cells pass Solid. CanGrow lets the box extend
        /// to fit longer text.
        /// </summary>
        private void AddTextBox(XmlTextWriter _writer, string name, string backgroundColor,
            string textColor, string textAlign, string fontSize, string fontName, 
            int ZIndex, string value, string top, 
            string left, string height, string width, string border)
        {
            _writer.WriteStartElement("", "Textbox", null);
            _writer.WriteAttributeString("Name", name);
            _writer.WriteStartElement("", "ZIndex", null);
            _writer.WriteString(ZIndex.ToString(CultureInfo.InvariantCulture));
            _writer.WriteEndElement();      // ZIndex end
            _writer.WriteStartElement("", "Style", null);

            if (border != string.Empty)
            {
                _writer.WriteStartElement("", "BorderStyle", null);
                _writer.WriteStartElement("", "Default", null);
                _writer.WriteString(border);
                _writer.WriteEndElement();  // Default end
                _writer.WriteEndElement();  // BorderStyle end
            }

            _writer.WriteStartElement("", "FontSize", null);
            _writer.WriteString(fontSize);
            _writer.WriteEndElement();
            _writer.WriteStartElement("", "FontFamily", null);
            _writer.WriteString(fontName);
            _writer.WriteEndElement();
            _writer.WriteStartElement("", "TextAlign", null);
            _writer.WriteString(textAlign);
            _writer.WriteEndElement();       // TextAlign end
            _writer.WriteStartElement("", "Color", null);
            _writer.WriteString(textColor);
            _writer.WriteEndElement();       // Color end
            _writer.WriteStartElement("", "BackgroundColor", null);
            _writer.WriteString(backgroundColor);
            _writer.WriteEndElement();       // BackgroundColor end
            _writer.WriteStartElement("", "PaddingLeft", null);
            _writer.WriteString("2pt");
            _writer.WriteEndElement();       // PaddingLeft end
            _writer.WriteStartElement("", "PaddingBottom", null);
            _writer.WriteString("2pt");
            _writer.WriteEndElement();       // PaddingBottom end
            _writer.WriteStartElement("", "PaddingRight", null);
            _writer.WriteString("2pt");
            _writer.WriteEndElement();       // PaddingRight end
            _writer.WriteStartElement("", "PaddingTop", null);
            _writer.WriteString("2pt");
            _writer.WriteEndElement();       // PaddingTop end
            _writer.WriteEndElement();       // Style end

            if (top != string.Empty)
            {
                _writer.WriteStartElement("", "Top", null);
                _writer.WriteString(top);
                _writer.WriteEndElement();
            }
            if (left != string.Empty)
            {
                _writer.WriteStartElement("", "Left", null);
                _writer.WriteString(left);
                _writer.WriteEndElement();
            }
            if (width != string.Empty)
            {
                _writer.WriteStartElement("", "Width", null);
                _writer.WriteString(width);
                _writer.WriteEndElement();
            }
            if (height != string.Empty)
            {
                _writer.WriteStartElement("", "Height", null);
                _writer.WriteString(height);
                _writer.WriteEndElement();
            }

            _writer.WriteStartElement("", "CanGrow", null);
            _writer.WriteString("true");
            _writer.WriteEndElement();      // CanGrow end
            _writer.WriteStartElement("", "Value", null);
            // WriteString escapes the text, so label text and expressions are stored exactly as
            // given. A value starting with = is read as an expression by RDL.
            _writer.WriteString(value);
            _writer.WriteEndElement();       // Value end
            _writer.WriteEndElement();       // Textbox end
        }
        #endregion //Functions

        #region "Properties"
        public Color BackgroundColorHeader
        {
            get { return _backgroundColorHeader; }
            // Rebuilding from the ARGB value drops the known-colour name. ColorTranslator.ToHtml
            // then writes #RRGGBB instead of a name, whereas the untouched default Gray is written
            // as a name.
            set { _backgroundColorHeader = Color.FromArgb(value.ToArgb()); }
        }

        public Color TextColorHeader
        {
            get { return _textColorHeader; }
            set { _textColorHeader = Color.FromArgb(value.ToArgb()); }
        }

        public int FontWeightHeader
        {
            get { return _fontWeightHeader; }
            set { _fontWeightHeader = value; }
        }

        public FontStyle FontStyleHeader
        {
            get { return _fontStyleHeader; }
            set { _fontStyleHeader = value; }
        }

        public FontFamily FontFamilyHeader
        {
            get { return _fontFamilyHeader; }
            set { _fontFamilyHeader = value; }
        }

        public string FontSizeHeader
        {
            get { return _fontSizeHeader; }
            set { _fontSizeHeader = value; }
        }

        public string TextAlignHeader
        {
            get { return _textAlignHeader; }
            set { _textAlignHeader = value; }
        }

        public Color BackgroundColorBody
        {
            get { return _backgroundColorBody; }
            set { _backgroundColorBody = Color.FromArgb(value.ToArgb()); }
        }

        public Color TextColorBody
        {
            get { return _textColorBody; }
            set { _textColorBody = Color.FromArgb(value.ToArgb()); }
        }

        public int FontWeightBody
        {
            get { return _fontWeightBody; }
            set { _fontWeightBody = value; }
        }

        public FontStyle FontStyleBody
        {
            get { return _fontStyleBody; }
            set { _fontStyleBody = value; }
        }

        public FontFamily FontFamilyBody
        {
            get { return _fontFamilyBody; }
            set { _fontFamilyBody = value; }
        }

        public string FontSizeBody
        {
            get { return _fontSizeBody; }
            set { _fontSizeBody = value; }
        }

        public string TextAlignBody
        {
            get { return _textAlignBody; }
            set { _textAlignBody = value; }
        }

        /// <summary>
        /// Changing this after construction renames the dataset in definitions generated later.
        /// </summary>
        public string DataTableName
        {
            get { return _dataTableName; }
            set { _dataTableName = value; }
        }

        public ReportData ReportData
        {
            get { return _report_data; }
            set
            {
                if (_report_data == value) { return; }
                _report_data = value;
            }
        }

        private bool RepeatHeader
        {
            get { return _RepeatHeader; }
            set { _RepeatHeader = value; }
        }

        #endregion //Properties
    } //RDLCReportGen
} //namespace

namespace Solrovan.Report
{
    /// <summary>
    /// Serializable Color object
    /// </summary>
    /// <remarks>
    /// The System.Drawing.Color struct can't be serialized
    /// </remarks>
    public struct XmlColor : IXmlSerializable
    {
        /// <summary>
        /// Wraps a Color so XmlSerializer can store it as HTML colour text. The implicit
        /// conversions let LevelMapLabel assign a Color directly to its XmlColor field.
        /// </summary>
        private Color _color;

        public XmlColor(Color c)
        {
            _color = c;
        }

        public Color Color { get { return _color; } set { _color = value; } }

        public static bool operator !=(XmlColor a, XmlColor b)
        {
            return a.Color != b.Color;
        }

        public static bool operator ==(XmlColor a, XmlColor b)
        {
            // Equality is Color equality, which also compares the known-colour identity, so
            // Color.Red and Color.FromArgb(255, 0, 0) are not equal.
            return a.Color == b.Color;
        }

        public static implicit operator Color(XmlColor c)
        {
            return c.Color;
        }

        public static implicit operator XmlColor(Color c)
        {
            return new XmlColor(c);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return (obj is XmlColor) && (this == (XmlColor)obj);
        }

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // ColorTranslator.FromHtml parses the element text as a colour name or #RRGGBB. The
            // Read that follows steps past the end tag, so the serializer continues at the next
            // element.
            this._color = ColorTranslator.FromHtml(reader.ReadString());
            reader.Read();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // ToHtml writes a name for known colours and #RRGGBB otherwise; alpha is not kept.
            writer.WriteString(ColorTranslator.ToHtml(this.Color));
        }

        #endregion //IXmlSerializable Members
    }
}
