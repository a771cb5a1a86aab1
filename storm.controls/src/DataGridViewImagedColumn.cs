/*
 * Read-only grid column whose cells draw a small icon and then the cell's text. The column holds a
 * list of ImageViewPair entries and the name of another column in the same row. At paint time a
 * cell reads an integer id from that column, finds the matching pair and draws its image in a
 * 13-pixel box at the left. If no id column is set, the id cell is empty, or reading it fails, the
 * cell paints as normal text. Any exception during custom painting is logged and also ends in
 * normal painting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace storm.controls
{
	public class DataGridViewImagedColumn : DataGridViewColumn
	{
		/// <summary>
		/// Name of the column in the same row whose value is the image id; while it is null, every
		/// cell of this column paints as plain text.
		/// </summary>
		private string imagePairIdDataSource;
		private List<ImageViewPair> imagePairs = new List<ImageViewPair>();

		public List<ImageViewPair> ImagePairs
		{
			get
			{
				return imagePairs;
			}
			set
			{
				imagePairs = value;
			}
		}
		public string ImageIdDataSource
		{
			get
			{
				return imagePairIdDataSource;
			}
			set
			{
				imagePairIdDataSource = value;
			}
		}

		public DataGridViewImagedColumn()
		{
			CellTemplate = new DataGridViewImagedCell();
			ReadOnly = true;
		}
	}

	public class DataGridViewImagedCell : DataGridViewTextBoxCell
	{
		public DataGridViewImagedCell()
		{
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds,
               Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
              DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			try
			{
				// Paints background, borders and selection with an empty formatted value, so base
				// text does not overlap the icon and text drawn below.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);

				// Icon box sits 4 pixels in from the left and top, is 13 wide and 8 shorter than
				// the cell; a 22-pixel row gives a 13 by 14 box.
				RectangleF viewRect = new RectangleF(cellBounds.X + 4, cellBounds.Y + 4, 13, cellBounds.Height - 8);

				DataGridViewImagedColumn owningColumn = (DataGridViewImagedColumn)OwningColumn;
				int imageId = -1;
				try
				{
					if (owningColumn.ImageIdDataSource != null)
					{
						DataGridViewCell cell = DataGridView.Rows[rowIndex].Cells[owningColumn.ImageIdDataSource];
						if ((cell != null) && (cell.Value != null))
						{
							// Direct unboxing: a value that is not a boxed int (a long or a
							// string, say) throws, lands in the catch below and paints the cell
							// normally.
							imageId = (int)cell.Value;
						}
					}
				}
				catch (Exception exc)
				{
					Solrovan.DigiException.AssertAndLog("Mediaplanner. DataGridViewImagedCell exception.", exc);
					// This second base paint draws the ordinary text over the first pass.
					base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
					return;
				}

				// -1 is the no-image marker, so a stored id of -1 also paints as plain text.
				if (imageId == -1)
				{
					base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
					return;
				}

				// Takes the first pair with a matching ImageId; null when none match, which draws
				// a light gray empty box instead of an image.
				ImageViewPair imageViewPair = owningColumn.ImagePairs.Find(viewPair => viewPair.ImageId == imageId);

				if (imageViewPair != null)
				{
					// Image drawn at its own size; for a 22-pixel row, (22 + 4) / 2 - 13 = 0 in
					// integer math, so its top lands at Y + 4.
					graphics.DrawImage(imageViewPair.Image, viewRect.X, viewRect.Y + (cellBounds.Height + 4) / 2 - 13);
				}

				Font font = owningColumn.InheritedStyle.Font;
				string formattValue = formattedValue.ToString();
				SizeF size = graphics.MeasureString(formattValue, font);
				// Text starts at x 21, right of the icon box (4 + 13 + 4), and is centred
				// vertically from its measured height.
				PointF pointText = new PointF(21, (cellBounds.Height - size.Height) / 2);
				Color color = owningColumn.InheritedStyle.ForeColor;
				if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
				{
					color = owningColumn.InheritedStyle.SelectionForeColor;
				}

				using (SolidBrush brush = new SolidBrush(color))
				{
					// Width is clipped at the cell's right edge: cell 100 wide, text 120 wide
					// gives 21 + 120 > 100, so width 79.
					RectangleF rec = new RectangleF(cellBounds.X + pointText.X, cellBounds.Y + pointText.Y, pointText.X + size.Width > cellBounds.Width ? cellBounds.Width - pointText.X : size.Width, size.Height);
					graphics.DrawString(formattValue, font, brush, rec);
				}

				{
					GraphicsPath path = new GraphicsPath();
					path.AddRectangle(viewRect);
					// The outline is drawn only when no image was found, marking an id with no
					// matching pair.
					if (imageViewPair == null)
					{
						Pen pen = new Pen(Color.LightGray);
						graphics.DrawPath(pen, path);
						pen.Dispose();
					} 
					path.Dispose();
				}
			}
			catch (Exception exc)
			{
				Solrovan.DigiException.AssertAndLog("Mediaplanner. DataGridViewImagedCell exception.", exc);
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			}
		}
	}

}
