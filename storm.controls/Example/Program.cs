/*
 * Builds a five-column table of sample rows, gives each column its own FilterType so every kind of
 * header filter can be tried, binds the table through a BindingSource and runs the grid in a plain
 * form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace storm.controls.Example
{
	/// <summary>
	/// A window with a DataGridViewEx bound to a few rows. Each header has a filter button
	/// (text mask, one value, several values, date range, number range); a right click on the
	/// headers opens the column selector.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on its UI thread, for example for the
		/// clipboard and common dialogs.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();

			DataTable table = new DataTable("Spots");
			table.Columns.Add("Title", typeof(string));
			table.Columns.Add("Client", typeof(string));
			table.Columns.Add("Status", typeof(int));
			table.Columns.Add("OnAir", typeof(DateTime));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("Morning coffee", "Beanery", 1, new DateTime(2024, 3, 1, 8, 15, 0), 120.5m);
			table.Rows.Add("Summer tyres", "Wheelhouse", 2, new DateTime(2024, 3, 2, 12, 0, 0), 300m);
			table.Rows.Add("Coffee to go", "Beanery", 2, new DateTime(2024, 3, 5, 17, 30, 0), 95m);
			table.Rows.Add("Spring sale", "Mall West", 3, new DateTime(2024, 3, 5, 9, 45, 0), 410.25m);
			// A null in Rows.Add is stored as the column's default value, DBNull.
			table.Rows.Add("Night news", null, 1, new DateTime(2024, 3, 9, 23, 0, 0), 60m);

			DataGridViewEx grid = new DataGridViewEx();
			grid.Dock = DockStyle.Fill;
			// Off so that only the columns added by AddColumn appear, each bound through its
			// DataPropertyName.
			grid.AutoGenerateColumns = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			AddColumn(grid, "Title", FilterType.RegularString);
			AddColumn(grid, "Client", FilterType.Multiple);
			AddColumn(grid, "Status", FilterType.Single);
			AddColumn(grid, "OnAir", FilterType.DateTime);
			AddColumn(grid, "Price", FilterType.Range);
			grid.DataSource = new BindingSource(table, null);

			Form form = new Form();
			form.Text = "storm.controls example";
			form.Size = new System.Drawing.Size(760, 300);
			form.Controls.Add(grid);
			Application.Run(form);
		}

		static void AddColumn(DataGridViewEx grid, string property, FilterType filterType)
		{
			// Name and HeaderText both reuse the property name, and every column gets the same
			// width of 140.
			DataGridViewTextBoxColumnEx column = new DataGridViewTextBoxColumnEx();
			column.DataPropertyName = property;
			column.Name = property;
			column.HeaderText = property;
			column.Width = 140;
			column.FilterType = filterType;
			grid.Columns.Add(column);
		}
	}
}
