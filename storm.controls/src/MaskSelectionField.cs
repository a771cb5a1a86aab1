/*
 * Edits a text pattern in a text box with OK and Cancel buttons. The MaskString getter wraps plain
 * text in asterisks and the setter strips one outer pair, so "abc" round-trips as "*abc*". Button
 * clicks and text edits are raised again as the control's own events, with the control as sender.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace storm.controls
{
	public partial class MaskSelectionField : UserControl
	{
		public event EventHandler OkClick;
		public event EventHandler CancelClick;
		public event EventHandler TextChangedEvent;

		public bool IsSelectAll
		{
			get
			{
				// Text of only whitespace counts as empty.
				return MaskTextbox.Text.Trim() == string.Empty;
			}
		}

		public string MaskString
		{
			get
			{
				string text = MaskTextbox.Text.Trim();
				if (text == string.Empty)
				{
					return text;
				}
				// Text with a leading or trailing * is kept as the user's own pattern, so "ab*"
				// stays "ab*". Otherwise it is wrapped: "abc" becomes "*abc*".
				if (text.StartsWith("*") || text.EndsWith("*"))
				{
					return text;
				}
				return string.Format("*{0}*", text);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					MaskTextbox.Text = string.Empty;
				}
				else if (value.All(x => x == '*'))
				{
					MaskTextbox.Text = string.Empty;
				}
				else if (value.StartsWith("*") && value.EndsWith("*"))
				{
					MaskTextbox.Text = value.Substring(1, value.Length - 2);
				}
				else
				{
					MaskTextbox.Text = value;
				}
			}
		}

		public MaskSelectionField()
		{
			InitializeComponent();
			MaskTextbox.Text = string.Empty;
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			if (OkClick != null)
				OkClick(this, EventArgs.Empty);
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			if (CancelClick != null)
				CancelClick(this, EventArgs.Empty);
		}
		/// <summary>
		/// Emptying the box makes IsSelectAll true and MaskString empty.
		/// </summary>
		public void Clear()
		{
			MaskTextbox.Text = string.Empty;
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			if (TextChangedEvent != null)
				TextChangedEvent(this, EventArgs.Empty);
		}
	}
}
