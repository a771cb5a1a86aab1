/*
 * Dialog that edits a phonogram's name and up to four inner items in place. The constructor copies
 * the phonogram text and the first four inner values into the name box and four
 * InnerPhonogramInputControl slots, which all share one MediaPlannerControl. On OK, every slot is
 * validated and at least one must hold an item. Only then are the type, the trimmed name and the
 * inner list written back to the phonogram, and the dialog closes with DialogResult.OK. Cancel
 * leaves the phonogram untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using MediaPlanner.ObjectModel;
using System.Windows.Forms;
using MediaPlanner.Properties;

namespace MediaPlanner.Forms
{
    public partial class PhonogramForm2 : Form
    {
        #region Fields

        readonly Phonogram phonogram;

        /// <summary>
        /// Fixed order of the four slots: index i maps to InnerPhonograms[i] both when loading and
        /// when saving.
        /// </summary>
        readonly InnerPhonogramInputControl[] inputCtls;
        MediaPlannerControl component;

        #endregion

        public PhonogramForm2(MediaPlannerControl component, Phonogram phonogram)
        {
            if (component == null)
                throw new ArgumentNullException("component");
            if (phonogram == null)
                throw new ArgumentNullException("phonogram");
            InitializeComponent();
            this.component = component;
            this.phonogram = phonogram;

            SponsoringName.Text = phonogram.Text;

            inputCtls = new[] { innerPhonogramInputControl1, innerPhonogramInputControl2, innerPhonogramInputControl3, innerPhonogramInputControl4 };

            foreach (InnerPhonogramInputControl c in inputCtls)
            {
                c.Component = component;
            }

            // Only the first four inner items are shown. With 6 items, items 4 and 5 are neither
            // displayed nor changed on save. With 2 items, the third and fourth slots keep their
            // initial Item.
            int min = Math.Min(phonogram.InnerPhonograms.Count, 4);

            for (int i = 0; i < min; i++)
            {
                inputCtls[i].Item = phonogram.InnerPhonograms[i].Value;
            }

        }

        #region Event Handlers

        void okButton_Click(object sender, EventArgs e)
        {
            bool isValid = true;
            // The loop does not stop at the first failure, so ValidateData runs on every slot.
            for (int i = 0; i < 4; i++)
            {
                if (!inputCtls[i].ValidateData())
                    isValid = false;
            }

            if (!isValid)
                return;

            bool itemExists = false;
            for (int i = 0; i < 4; i++)
            {
                if (inputCtls[i].Item != null)
                    itemExists = true;
            }

            if (!itemExists)
            {
                System.Windows.Forms.MessageBox.Show(Resources.Str_PhonogramNotSelected);
                return;
            }

            // The type is reassigned on every save, replacing whatever the phonogram had before.
            phonogram.Type = component.SpotShowTypes.GetCustomSpotShowType(1);
            phonogram.Text = SponsoringName.Text.Trim();

            int n = 0;
            // One shared placeholder with zero duration fills every empty slot, so a gap keeps its
            // index instead of shifting later items forward.
            TextPhonogram textPhonogram = new TextPhonogram()
            {
                Duration = 0,
                Text = string.Empty
            };

            // n always equals i here. Existing entries are overwritten by index, and past the end
            // new ReferenceItems numbered by GetNewNumber are appended. With 2 existing entries,
            // slots 0 and 1 overwrite and slots 2 and 3 append, so the list ends with at least
            // four entries.
            for (int i = 0; i < 4; i++)
            {
                if (n < phonogram.InnerPhonograms.Count)
                {
                    if (inputCtls[n].Item != null)
                    {
                        phonogram.InnerPhonograms[n].Value = inputCtls[i].Item;
                    }
                    else
                    {
                        phonogram.InnerPhonograms[n].Value = textPhonogram;
                    }
                    
                }
                else
                {
                    if (inputCtls[n].Item != null)
                    {
                        ReferenceSet<IPhonogramItem>.ReferenceItem item = new ReferenceSet<IPhonogramItem>.ReferenceItem(inputCtls[n].Item, null, null, phonogram.InnerPhonograms.GetNewNumber());
                        phonogram.InnerPhonograms.Add(item);
                    }
                    else
                    {
                        ReferenceSet<IPhonogramItem>.ReferenceItem item = new ReferenceSet<IPhonogramItem>.ReferenceItem(textPhonogram, null, null, phonogram.InnerPhonograms.GetNewNumber());
                        phonogram.InnerPhonograms.Add(item);
                    }
                        
                }

                n++;
            }

            // Setting DialogResult closes the modal dialog and tells the caller the phonogram was
            // updated.
            DialogResult = DialogResult.OK;
        }

        #endregion

    }

    partial class PhonogramForm2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PhonogramForm2));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.innerPhonogramInputControl4 = new MediaPlanner.Forms.InnerPhonogramInputControl();
            this.innerPhonogramInputControl3 = new MediaPlanner.Forms.InnerPhonogramInputControl();
            this.innerPhonogramInputControl2 = new MediaPlanner.Forms.InnerPhonogramInputControl();
            this.innerPhonogramInputControl1 = new MediaPlanner.Forms.InnerPhonogramInputControl();
            this.label5 = new System.Windows.Forms.Label();
            this.SponsoringName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // innerPhonogramInputControl4
            // 
            resources.ApplyResources(this.innerPhonogramInputControl4, "innerPhonogramInputControl4");
            this.innerPhonogramInputControl4.Name = "innerPhonogramInputControl4";
            // 
            // innerPhonogramInputControl3
            // 
            resources.ApplyResources(this.innerPhonogramInputControl3, "innerPhonogramInputControl3");
            this.innerPhonogramInputControl3.Name = "innerPhonogramInputControl3";
            // 
            // innerPhonogramInputControl2
            // 
            resources.ApplyResources(this.innerPhonogramInputControl2, "innerPhonogramInputControl2");
            this.innerPhonogramInputControl2.Name = "innerPhonogramInputControl2";
            // 
            // innerPhonogramInputControl1
            // 
            resources.ApplyResources(this.innerPhonogramInputControl1, "innerPhonogramInputControl1");
            this.innerPhonogramInputControl1.Name = "innerPhonogramInputControl1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // SponsoringName
            // 
            resources.ApplyResources(this.SponsoringName, "SponsoringName");
            this.SponsoringName.Name = "SponsoringName";
            // 
            // PhonogramForm2
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.SponsoringName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.innerPhonogramInputControl4);
            this.Controls.Add(this.innerPhonogramInputControl3);
            this.Controls.Add(this.innerPhonogramInputControl2);
            this.Controls.Add(this.innerPhonogramInputControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhonogramForm2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private InnerPhonogramInputControl innerPhonogramInputControl1;
        private InnerPhonogramInputControl innerPhonogramInputControl2;
        private InnerPhonogramInputControl innerPhonogramInputControl3;
        private InnerPhonogramInputControl innerPhonogramInputControl4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox SponsoringName;
    }
}
