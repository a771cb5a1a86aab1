/*
 * Dialog that lets the user reorder a list of strings. It works on a copy of the caller's list. Up
 * or Down swaps the selected entry with its neighbour, then the list box is rebuilt and the moved
 * entry reselected. GetSortedItems returns that internal list, which holds the new order whether
 * the dialog closed with OK or Cancel.
 */
using MediaPlanner.ObjectModel;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace MediaPlanner.Forms
{
    public partial class ItemSorterForm : Form
    {
        List<string> sortingItems = new List<string>();
        public ItemSorterForm(List<string> items)
        {
            InitializeComponent();
            // Copying means reordering never changes the caller's list.
            sortingItems = new List<string>(items);
            UpdateList(sortingItems);
        }

        private void UpdateList(List<string> items)
        {
            sortedListBox.Items.Clear();
            sortedListBox.Items.AddRange(items.ToArray());
        }

        public List<string> GetSortedItems()
        {
            return sortingItems;
        }

        private void UpButton_Click(object sender, EventArgs e)
        {
            Int32 selectedIndex = sortedListBox.SelectedIndex;

            UpButton.Enabled = selectedIndex > 0;
            // Arguments are evaluated left to right, so for index 2 the swap gets (2, 1) and
            // selectedIndex is 1 afterwards, which is the index reselected below.
            if (selectedIndex <= 0)
                return;
            // zbog return-a u ifu nema else-a
            Swap(selectedIndex, --selectedIndex);
            UpdateList(sortingItems);
            // UpdateList clears the selection; reselecting fires OnSelectIndexChanged, which
            // resets both buttons for the new position.
            sortedListBox.SetSelected(selectedIndex, true);
        }

        private void DownButton_Click(object sender, EventArgs e)
        {
            Int32 selectedIndex = sortedListBox.SelectedIndex;

            DownButton.Enabled = selectedIndex < sortedListBox.Items.Count - 1;
            // With nothing selected the index is -1; for the last of 4 entries it is 3, and both
            // cases return without swapping.
            if (selectedIndex < 0 || selectedIndex >= sortingItems.Count - 1)
                return;
            // zbog return-a u ifu nema else-a

            Swap(selectedIndex, ++selectedIndex);
            UpdateList(sortingItems);
            sortedListBox.SetSelected(selectedIndex, true);
        }

        private void OnSelectIndexChanged(object sender, System.EventArgs e)
        {
            Int32 selectedIndex = sortedListBox.SelectedIndex;
            UpButton.Enabled = selectedIndex > 0;
            DownButton.Enabled = selectedIndex < sortingItems.Count - 1;
       }

        private void Swap(int index1, int index2)
        {
            String tmpString = sortingItems[index1];
            sortingItems[index1] = sortingItems[index2];
            sortingItems[index2] = tmpString;
        }
    }
}
