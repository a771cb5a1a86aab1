using System;
using System.Drawing;
using System.Windows.Forms;

namespace storm.controls
{
	/// <summary>
	/// A drop-down list of colours: "Default" (DefaultColor, drawn as DefaultColorRepr), the named
	/// colours, and any other colour that Color is set to.
	/// </summary>
	public class ColorComboBox : ComboBox
	{
		public ColorComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
			// Item 0 stands for the default colour.
			Items.Add(Color.Empty);
			foreach (KnownColor knownColor in Enum.GetValues(typeof(KnownColor)))
			{
				Color color = Color.FromKnownColor(knownColor);
				if (!color.IsSystemColor)
					Items.Add(color);
			}
			SelectedIndex = 0;
		}

		/// <summary>
		/// The colour "Default" stands for.
		/// </summary>
		public Color DefaultColor { get; set; }

		/// <summary>
		/// The colour "Default" is drawn with.
		/// </summary>
		public Color DefaultColorRepr { get; set; }

		/// <summary>
		/// The chosen colour. Setting a colour that is not listed adds it.
		/// </summary>
		public Color Color
		{
			get { return SelectedIndex <= 0 ? DefaultColor : (Color)Items[SelectedIndex]; }
			set
			{
				int index = value == DefaultColor ? 0 : Items.IndexOf(value);
				if (index < 0 || (index == 0 && value != DefaultColor))
					index = Items.Add(value);
				SelectedIndex = index;
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				Color color = e.Index == 0 ? DefaultColorRepr : (Color)Items[e.Index];
				Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 5);
				using (SolidBrush brush = new SolidBrush(color))
					e.Graphics.FillRectangle(brush, swatch);
				e.Graphics.DrawRectangle(Pens.Black, swatch);
				string text = e.Index == 0 ? "Default" : ((Color)Items[e.Index]).Name;
				using (SolidBrush brush = new SolidBrush(e.ForeColor))
					e.Graphics.DrawString(text, e.Font, brush, e.Bounds.X + 26, e.Bounds.Y + 1);
			}
			e.DrawFocusRectangle();
		}
	}
}
