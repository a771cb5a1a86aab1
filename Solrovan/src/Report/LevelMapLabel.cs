/*
 * Holds one positioned text label of a report's header or footer design: position, size, text,
 * alignment, colour, and a font kept as three plain values (name, size, bold) so that
 * XmlSerializer can store it. Position goes to the X and Y attributes, and the colour goes through
 * XmlColor as HTML text. The Font property is only a view: it splits a Font on set and rebuilds
 * one on get. The report generator reads PosX, PosY, Size, Text, Font, FontSize, FontColor and
 * Alignment to place each label as an absolutely positioned textbox.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

using Solrovan.VisualDesign.ControlModel;

namespace Solrovan.Report
{
    /// <summary>
    /// XmlRoot names the element MapLabel only when a label is serialized on its own; inside
    /// another object, the element name comes from that object's member.
    /// </summary>
    [Serializable, XmlRoot("MapLabel")]
    public class LevelMapLabel : IDocElement, IDocElementLocation, IDocElementSize
    {
        private int _PosX;
        private int _PosY;
        private string _Text;
        private string _FontName;
        private float _FontSize;
        private bool _FontBold;
        private XmlColor _FontColor;
        /// <summary>
        /// After the parameterless constructor this stays 0x0. Only the other constructor sets
        /// 150x26, and the deserializer fills it from the Size element.
        /// </summary>
        private Size _Size;
        private Solrovan.VisualDesign.ControlModel.ETextAlignment _Alignment;

        public LevelMapLabel()
        {
            // Both coordinates start at -1. The generator subtracts the page margin and clamps
            // negative results to 0, so an unmoved label lands at the band's top-left edge.
            _PosX = -1;
            _PosY = -1;
            _Text = string.Empty;
            // This goes through the Font setter, which fills _FontName, _FontSize and _FontBold;
            // the Font object itself is not kept.
            Font = new Font("Arial", 16);
            _FontColor = Color.Black;
        }
        public LevelMapLabel(int X, int Y, string text, Font font, Color forecolor)
        {
            _PosX = X;
            _PosY = Y;
            _Text = text;
            Font = font;
            _FontColor = forecolor;
            _Size = new Size(150, 26);
        }

        [System.ComponentModel.Browsable(false)]
        [XmlAttribute("X")]
        public int PosX
        {
            get { return _PosX; }
            set
            {
                if (_PosX == value) { return; }
                _PosX = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlAttribute("Y")]
        public int PosY
        {
            get { return _PosY; }
            set
            {
                if (_PosY == value) { return; }
                _PosY = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlAttribute("FontName")]
        public string FontName
        {
            get { return _FontName; }
            set
            {
                if(_FontName == value) { return; }
                _FontName = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlAttribute("FontSize")]
        public float FontSize
        {
            get { return _FontSize; }
            set
            {
                if(_FontSize == value) { return; }
                _FontSize = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlAttribute("FontBold")]
        public bool FontBold
        {
            get { return _FontBold; }
            set
            {
                if(_FontBold == value) { return; }
                _FontBold = value;
            }
        }

        /// <summary>
        /// This is the stored form of the colour: XmlColor writes it as HTML text. FontColor reads
        /// and writes the same field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [XmlElement("XMLFontColor")]
        public XmlColor XMLFontColor
        {
            get { return _FontColor; }
            set
            {
                if(_FontColor == value) { return; }
                _FontColor = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [XmlElement("Size")]
        public Size Size
        {
            get { return _Size; }
            set
            {
                if(_Size == value) { return; }
                _Size = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("TextBox")]
        [System.ComponentModel.DisplayName("Alignment")]
        [XmlElement("Alignment")]
        public Solrovan.VisualDesign.ControlModel.ETextAlignment Alignment
        {
            get { return _Alignment; }
            set { _Alignment = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Editor(typeof(TextFieldEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("TextBox")]
        [System.ComponentModel.DisplayName("Text")]
        [XmlElement("Text")]
        public string Text
        {
            get { return _Text; }
            set
            {
                if (_Text == value) { return; }
                _Text = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("TextBox")]
        [System.ComponentModel.DisplayName("FontColor")]
        [XmlIgnore]
        public Color FontColor
        {
            // _FontColor is a field, not a property, so assigning to its Color member changes the
            // stored value in place rather than a copy.
            get { return _FontColor.Color; }
            set
            {
                if(_FontColor.Color == value) { return; }
                _FontColor.Color = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("TextBox")]
        [System.ComponentModel.DisplayName("Font")]
        [XmlIgnore]
        public Font Font
        {
            // Each get builds a new Font from the three stored values, in points (the
            // constructor's default unit), with either Bold or Regular style.
            get { return new Font(FontName, FontSize, FontBold ? FontStyle.Bold : FontStyle.Regular); }
            set
            {
                // Only the name, the numeric size and bold survive. Italic, underline and the
                // font's unit are dropped, so a font sized 12 in pixels comes back as 12 points.
                FontName = value.Name;
                FontSize = value.Size;
                FontBold = value.Bold;
            }
        }
    }
}
