using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace storm.controls
{
	/// <summary>
	/// Pop-up list filter that keeps one value of the column. A click on "(All)" removes the
	/// column's filter, on "(Blanks)" keeps the empty cells, on a value keeps the rows holding it.
	/// </summary>
	public class ComboPopupControl : IGridPopupControl
	{
		/// <summary>
		/// The key of the "(All)" item.
		/// </summary>
		private static readonly object AllItem = new object();

		ListBox m_List;

		public ComboPopupControl()
		{
			m_List = new ListBox();
			m_List.DisplayMember = "Value";
			m_List.Click += new EventHandler(List_Click);
		}

		void List_Click(object sender, EventArgs e)
		{
			if (m_List.SelectedIndex >= 0 && Applied != null)
			{
				Applied(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Adds "(Blanks)" (the value null) when the column has empty cells, then each value with
		/// its text. Items are KeyValuePair&lt;object, string&gt;: the value and its text.
		/// </summary>
		internal static void AddItems(ListBox list, IList<object> values, Dictionary<object, string> valueMap, bool hasBlanks)
		{
			if (hasBlanks)
				list.Items.Add(new KeyValuePair<object, string>(null, "(Blanks)"));
			foreach (object value in values)
				list.Items.Add(new KeyValuePair<object, string>(value, valueMap[value]));
		}

		internal static object GetValue(ListBox list, int index)
		{
			return ((KeyValuePair<object, string>)list.Items[index]).Key;
		}

		#region IFilterControl Members

		/// <summary>
		/// The list never hides itself: a click applies, and Escape is the pop-up form's.
		/// </summary>
		public event EventHandler Hidden { add { } remove { } }

		public event EventHandler Applied;

		public Size GetPreferredSize(Size proposedSize)
		{
			return new Size(185, 200);
		}

		public void Clear()
		{
			m_List.Items.Clear();
		}

		/// <summary>
		/// Lists "(All)", the blanks and the values, and selects the one the column is filtered by.
		/// </summary>
		public void Update(DataGridViewEx grid, string prop, IList<object> values, Dictionary<object, string> valueMap, bool hasBlanks, bool all)
		{
			m_List.Items.Add(new KeyValuePair<object, string>(AllItem, "(All)"));
			AddItems(m_List, values, valueMap, hasBlanks);
			m_List.SelectedIndex = 0;
			for (int i = 1; !all && i < m_List.Items.Count; i++)
			{
				if (grid.HasFilter(prop, GetValue(m_List, i)))
				{
					m_List.SelectedIndex = i;
					break;
				}
			}
		}

		public void Fill(DataGridViewEx grid, DataGridViewHeaderCellEx cell)
		{
			object value = GetValue(m_List, m_List.SelectedIndex);
			if (value == AllItem)
			{
				grid.RemoveFilters(cell.OwningColumn.DataPropertyName);
			}
			else
			{
				grid.SetFilter(cell.OwningColumn.DataPropertyName, value);
			}
		}

		public System.Windows.Forms.Control Control
		{
			get { return m_List; }
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			m_List.Dispose();
		}
		#endregion
	}
}
