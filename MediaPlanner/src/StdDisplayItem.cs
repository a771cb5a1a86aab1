using System.Drawing;
using System.Reflection;

namespace MediaPlanner
{
	/// <summary>
	/// A display item that edits a Color property of another object, found by name, as its
	/// back colour.
	/// </summary>
	public class StdDisplayItem : DisplayItem
	{
		private object editingObject;
		private PropertyInfo editingProperty;

		public Color DefaultBackColor { get; set; }

		/// <summary>
		/// Takes the property's colour and from then on writes the item's back colour to it.
		/// </summary>
		public void BindBackColor(object editingObject, string name)
		{
			PropertyInfo property = editingObject.GetType().GetProperty(name);
			BackColor = (Color)property.GetValue(editingObject, null);
			this.editingObject = editingObject;
			editingProperty = property;
		}

		protected override void UpdateEditingObject()
		{
			if (editingProperty != null)
				editingProperty.SetValue(editingObject, BackColor, null);
		}

		public override void ResetSettings()
		{
			BackColor = DefaultBackColor;
		}

		public override bool HasBackColor { get { return true; } }
		public override Color DefaultBackColorBase { get { return DefaultBackColor; } }
	}
}
