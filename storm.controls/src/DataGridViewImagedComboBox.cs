/*
 * Combo-box grid column whose cells draw an icon chosen by the cell's own value and then the
 * formatted text. Unlike the imaged text column, the image id is the cell value itself, converted
 * with Convert.ToInt32. A null value or a negative row index means no image. A failed conversion,
 * or any exception while painting, is logged and falls back to the standard combo painting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace storm.controls
{
	public class DataGridViewImagedComboBox : DataGridViewComboBoxColumn
	{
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

		public DataGridViewImagedComboBox()
		{
			CellTemplate = new DataGridViewImagedComboBoxCell();
		}
	}

	public class DataGridViewImagedComboBoxCell : DataGridViewComboBoxCell
	{
		public DataGridViewImagedComboBoxCell()
		{
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds,
			Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
 DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{			
			try
			{
				// Base paint with an empty formatted value draws the combo frame and button
				// without text, leaving room for the custom drawing below.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
				// Right limit for the text, keeping it out of the rightmost 25 pixels; a 120-pixel
				// cell gives 95.
				int tailWith = cellBounds.Width - 25;
				// Same 13-pixel icon box as the imaged text column, 4 pixels in from the left and
				// top.
				RectangleF pictureRec = new RectangleF(cellBounds.X + 4, cellBounds.Y + 4, 13, cellBounds.Height - 8);

				DataGridViewImagedComboBox owningColumn = (DataGridViewImagedComboBox)OwningColumn;
				int imageId = -1;
				try
				{
					// The painted row's index and value are passed in, since a shared row has
					// RowIndex -1. Convert.ToInt32
					// accepts any convertible value, and a non-numeric one throws and falls back
					// to default painting.
					if ((rowIndex >= 0) && (value != null))
					{
						imageId = Convert.ToInt32(value);
					}
				}
				catch (Exception exc)
				{
					Solrovan.DigiException.AssertAndLog("Mediaplanner. DataGridViewImagedComboBoxCell exception.", exc);
					base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
					return;
				}

				// -1 is the no-image marker, so a null value or a stored -1 paints as a normal
				// combo cell.
				if (imageId == -1)
				{
					base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
					return;
				}

				// First pair with a matching ImageId, or null, which leads to the gray empty box
				// below.
				ImageViewPair imageViewPair = owningColumn.ImagePairs.Find(viewPair => viewPair.ImageId == imageId);
				
				if (imageViewPair != null)
				{
					// For a 22-pixel row, (22 + 4) / 2 - 13 = 0, so the image top sits at Y + 4.
					graphics.DrawImage(imageViewPair.Image, pictureRec.X, pictureRec.Y + (cellBounds.Height + 4) / 2 - 13);
				}

				Font font = owningColumn.InheritedStyle.Font;
				string formattValue = formattedValue.ToString();
				SizeF size = graphics.MeasureString(formattValue, font);
				// Text begins at x 21, just past the icon box, centred vertically on its measured
				// height.
				PointF pointText = new PointF(21, (cellBounds.Height - size.Height) / 2);
				Color color = owningColumn.InheritedStyle.ForeColor;
				if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
				{
					color = owningColumn.InheritedStyle.SelectionForeColor;
				}

				using (SolidBrush brush = new SolidBrush(color))
				{
					// Clamped to tailWith: with tailWith 95 and text 90 wide, 21 + 90 > 95, so
					// width becomes 74.
					RectangleF rec = new RectangleF(cellBounds.X + pointText.X, cellBounds.Y + pointText.Y, pointText.X + size.Width > tailWith ? tailWith - pointText.X : size.Width, size.Height);
					graphics.DrawString(formattValue, font, brush, rec);
				}

				{
					GraphicsPath path = new GraphicsPath();
					path.AddRectangle(pictureRec);
					// Outline only when the id matched no pair.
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
				Solrovan.DigiException.AssertAndLog("Mediaplanner. DataGridViewImagedComboBoxCell exception.", exc);
				// Repaints with the real formatted value so the cell still shows its text after a
				// failure.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
			}			
		}
	}
	
}
