using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solrovan.Conditions
{
    /// <summary>
    /// Base for the type-specific comparison editors that CalcExpressionSet places in its table and
    /// feeds through Expression.
    /// </summary>
    public class CalcExpressionUserControl : System.Windows.Forms.UserControl
	{
		private ConditionExpression expression;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public CalcExpressionUserControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public virtual ConditionExpression Expression
		{
			get { return expression; }
			set
			{
				// Assigning the same instance skips the repaint; only a different expression
				// triggers Refresh.
				if (expression == value)
					return;
				expression = value;
				Refresh();
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CalcExpressionUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CalcExpressionUserControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
