using System;
using System.Drawing;

namespace storm.controls.planningGrid {
	[Serializable]
	public class PlanningGridTrailerStyle {
		
		public readonly Color Color;
		
		public readonly bool? Bold;
		
		public readonly bool? Italic;
		
		public readonly bool? Underline;
		
		public PlanningGridTrailerStyle(Color color, bool? bold, bool? italic, bool? underline) {
			Color = color;
			Bold = bold;
			Italic = italic;
			Underline = underline;
		}
		
		/// <summary>
		/// Builds a virtual font describing the trailer style.
		/// </summary>
		/// <returns></returns>
		public VirtualFont GetFont() {
			return new VirtualFont(null, null, Bold, Italic, Underline);
		}
		
		/// <summary>
		/// Gets the styled font to use for a line.
		/// </summary>
		/// <returns></returns>
		public Font GetRealFont() {
			VirtualFont vFont = new VirtualFont(
				SystemFonts.DefaultFont.FontFamily.Name,
				VirtualFont.DefaultFontSize,
				Bold,
				Italic,
				Underline
			);
			return vFont.MakeRealFont();
		}
	}
}
