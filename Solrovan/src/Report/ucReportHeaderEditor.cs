/*
 * Edits a report header on a canvas: toolbar buttons add text labels or open page setup, a
 * property grid edits the one selected element, and moves, resizes and deletes on the canvas are
 * written back into the DesignData that Data passes through to the canvas. Page settings go both
 * ways: SetPage pushes them into the canvas and the parent report data, and the toolbar reports
 * them through PageSetupReset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Solrovan.VisualDesign.Components;
using Solrovan.VisualDesign.ControlModel;
using System.Drawing.Printing;

namespace Solrovan.Report
{
	public partial class ucReportHeaderEditor : UserControl
	{
		public ucReportHeaderEditor()
		{
			InitializeComponent();
		}
		public event PageSetupEventHandler PageSetupReset;
		private void OnPageSetupReset(object sender, PageSetupEventArgs e)
		{
			if (PageSetupReset != null)
			{
				PageSetupReset(sender, e);
			}
		}

		/// <summary>
		/// Only LevelMapLabel elements are removed and others are skipped; the caller reloads the
		/// canvas afterwards.
		/// </summary>
		internal void DeleteElement(IDocElement element)
		{
			if (element is LevelMapLabel)
				VDesign.Data.Labels.Remove((LevelMapLabel)element);
		}

		/// <summary>
		/// The parent report data receives the page values as read back from the drawing, not the
		/// arguments; nothing changes when Data or Parent is null.
		/// </summary>
		internal void SetPage(System.Drawing.Printing.Margins margins, System.Drawing.Rectangle bounds)
		{
			if (Data == null || Data.Parent == null) return;
			VDesignDrawing dd = VDesign.DesignControl.DesignDraw;
			dd.PageBounds = bounds;
			dd.PageMargins = margins;
			this.Data.Parent.PageBounds = dd.PageBounds;
			this.Data.Parent.PageMargins = dd.PageMargins;
			VDesign.DesignControl.Repaint();
		}

		/// <summary>
		/// ScrollBar.Value throws outside 0..Maximum (1000). For Bottom, PageBounds.Bottom 1200 and
		/// Height 218 give 982; Bottom 100 gives -118, which is clamped. Bottom also needs Data.Parent.
		/// </summary>
		public void AutosetVerticalPosition(AutosetVPos pos)
		{
			if (pos == AutosetVPos.Top)
			{
				vScrollBar.Value = 0;
			};
			if (pos == AutosetVPos.Bottom && Data != null && Data.Parent != null)
			{
				vScrollBar.Value = Math.Max(vScrollBar.Minimum, Math.Min(vScrollBar.Maximum, Data.Parent.PageBounds.Bottom - this.Height));
			}
			// Runs for every pos, so afterwards the canvas view always matches the bar.
			VDesign.ViewY = vScrollBar.Value;
		}
	
		public DesignData Data
		{
            get { return (VDesign.Data); }
            set { if (VDesign.Data == value) return; VDesign.Data = value; }
        }
		
		private void vScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The bar value is the view offset itself, so the Maximum set in InitializeComponent
			// (1000 here, 500 for the horizontal bar) bounds how far the view scrolls.
			VDesign.ViewY = this.vScrollBar.Value;
		}

		private void hScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			VDesign.ViewX = this.hScrollBar.Value;
		}

		private void tlsTextBox_Click(object sender, EventArgs e)
		{
			// Placed 20 units right of and below the view origin: ViewX 100 and ViewY 300 give
			// (120, 320).
			LevelMapLabel ed = new LevelMapLabel(VDesign.ViewX + 20, VDesign.ViewY + 20, "EditBox", new Font(FontFamily.GenericSansSerif, 11, FontStyle.Regular, GraphicsUnit.Point), Color.Black);
			List<LevelMapLabel> lst = VDesign.GetLabels();
			// Without a label list nothing is added and the canvas is not reloaded.
			if (lst == null) return;
			lst.Add(ed);
			VDesign.UploadMap();
		}

		private void tlsPicture_Click(object sender, EventArgs e)
		{

		}

		private void VDesign_MouseClickInObject(object sender, MouseInObjectEventArgs e)
		{
			// With no objects or several objects selected, the grid keeps showing its previous
			// object.
			if (VDesign.SelectedObjects.Count != 1) return;
			PropertyGrid.SelectedObject = VDesign.SelectedObjects[0].Tag;
		}

		private void PropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			VDesign.UploadMap();
		}

		private void VDesign_MouseObjectsMoved(object sender, MouseObjectsMovedEventArgs e)
		{
			// Each moved object's Tag is cast to IDocElementLocation, so a Tag of another type
			// throws.
			foreach (AVDesignControlObject el in e.MovedObjects)
			{
				IDocElementLocation ie = (IDocElementLocation)el.Tag;
				ie.PosX = el.Location.X;
				ie.PosY = el.Location.Y;
			}
		}

		private void tlsPageSetup_Click(object sender, EventArgs e)
		{
			VDesign.PageSetup();
			// The dialog opens even without data; the event follows only when Data and Parent
			// exist.
			if (VDesign.Data == null || VDesign.Data.Parent == null) return;
			OnPageSetupReset(sender, new PageSetupEventArgs(VDesign.Data.Parent.PageMargins, VDesign.Data.Parent.PageBounds));
		}

		/// <summary>
		/// The object's Tag must implement IDocElementSize, or the cast throws.
		/// </summary>
		private void VDesign_ObjectResize(object sender, ObjectResizeEventArgs e)
		{
			((IDocElementSize)e.Object.Tag).Size = e.NewSize;
		}

		private void cmnuObjectDelete_Click(object sender, EventArgs e)
		{
			foreach (AVDesignControlObject o in VDesign.SelectedObjects)
			{
				IDocElement ie =(IDocElement)(o.Tag);
				DeleteElement(ie);
			}
			// Cleared because the grid may still show an element that was just deleted.
			this.PropertyGrid.SelectedObject = null;
			VDesign.UploadMap();
		}

		#region Вложенные типы: PageSetupEventArgs, PageSetupEventHandler
		/// <summary>
		/// Аргументы события перенастройки страницы.
		/// </summary>
		public class PageSetupEventArgs : EventArgs
		{
			private Margins pageMargins;
			private Rectangle pageBounds;
			public PageSetupEventArgs(Margins margins, Rectangle bounds)
			{
				this.pageMargins = margins;
				this.pageBounds = bounds;
			}

			public Margins PageMargins
			{
				get { return pageMargins; }
				set { pageMargins = value; }
			}
			public Rectangle PageBounds
			{
				get { return pageBounds; }
				set { pageBounds = value; }
			}
		}

		/// <summary>
		/// Делегат события перенастройки страницы.
		/// </summary>
		/// <param name="sender">Отправитель</param>
		/// <param name="e">Аргументы в виде <see cref="PageSetupEventArgs"/>.</param>
		public delegate void PageSetupEventHandler(object sender, PageSetupEventArgs e);
		#endregion
	}
}
