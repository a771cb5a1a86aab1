/*
 * Lets the user attach a phonogram in one of two ways: as free text with a typed duration, or as
 * an external recording picked through the host's data accessor. The private item field decides
 * the mode. When it holds a recording, the text box is read-only and playback is possible. When it
 * is null, Item builds a TextPhonogram from the two text boxes on each read. Component must be
 * assigned before Item is set or a recording is picked, since both use it, and ValidateData checks
 * the typed duration that Item later parses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

#region Dodatno
using System.IO;
using System.Collections.Generic;
using MediaPlanner.ObjectModel;

#endregion

namespace MediaPlanner.Forms
{
    /// <summary>
    /// Kontrola za odabir fonograma
    /// </summary>
    public partial class InnerPhonogramInputControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Vlastita objektna varijabla za uvjet
        /// </summary>
        private MediaPlannerControl component = null;
        /// <summary>
        /// Holds the selected external recording; null means free-text mode, in which Item builds
        /// its result from the text boxes instead.
        /// </summary>
        private IPhonogramItem item = null;

        /// <summary>
        /// Konstruktor razreda
        /// </summary>
        public InnerPhonogramInputControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Svojstvo objekta
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MediaPlannerControl Component
        {
            get
            {
                return component;
            }

            set
            {
                component = value;
                // Assigning a control also fills the duration box from its settings, divided by
                // 1000, so a default of 30000 appears as 30.
                durationTextBox.Text = (Component.Settings.DefaultInnerPhonogramDuration / 1000).ToString();
            }
        }
        public decimal Duration
        {
            set
            {
                // Write-only; the value is shown as text and is read back only through Item or
                // ValidateData, which parse it as an integer.
                durationTextBox.Text = value.ToString();
            }
        }
        /// <summary>
        /// Fonogram
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPhonogramItem Item
        {
            get
            {
                // There are three outcomes: null when there is neither a recording nor text, a new
                // TextPhonogram when only typed text is present, or the stored recording.
                if(item == null && content.Text == string.Empty)
                {
                    return null;
                }
                else if (item == null)
                {
                    TextPhonogram phonogram = new TextPhonogram();
                    phonogram.Text = content.Text;
                    if (durationTextBox.Text == string.Empty)
                    {
                        phonogram.Duration = 0;
                    }
                    else
                    {
                        // Int32.Parse throws on non-integer text, which ValidateData reports as an
                        // input error; an empty box gives duration 0.
                        phonogram.Duration = Int32.Parse(durationTextBox.Text);
                    }
                    return phonogram;
                }
                else
                {
                    return item;
                }
            }

            set
            {
                if (component == null)
                {
                    throw new System.Exception("Component is null");
                }

                if (value == null)
                {
                    throw new System.ArgumentNullException("value is null");
                }

                if (value is ExternalPhonogram)
                {
                    ExternalPhonogram spot = value as ExternalPhonogram;
                    // item must be set before content.Text. The TextChanged handler reads item and
                    // must see the recording to disable the duration box and enable playback.
                    item = spot;
                    content.Text = value.ToString();
                    content.ReadOnly = true;
                    content.BackColor = System.Drawing.SystemColors.Info;
                    durationTextBox.Enabled = false;
                    durationTextBox.Text = spot.Duration.ToString();
                }
                else if (value is TextPhonogram)
                {
                    TextPhonogram textPhonogram = value as TextPhonogram;
                    // Item is cleared before the text is written, so when content_TextChanged
                    // fires it sees free-text mode.
                    item = null;
                    if (textPhonogram.Text != string.Empty && textPhonogram.Duration!=0)
                    {
                        content.Text = textPhonogram.Text;
                        content.ReadOnly = false;
                        content.BackColor = System.Drawing.SystemColors.Window;
                        if (textPhonogram.Duration != 0)
                        {
                            durationTextBox.Text = textPhonogram.Duration.ToString();
                        }
                        else
                        {
                            durationTextBox.Text = string.Empty;
                        }
                    }
                }
                else
                {
                    throw new System.ArgumentException("not an ExternalPhonogram or TextPhonogram");
                }
            }
        }

        /// <summary>
        /// Validacija podataka
        /// </summary>
        /// <returns>True — ispravni podaci, inače false</returns>
        public bool ValidateData()
        {
            // A picked recording carries its own duration, so only typed durations are checked.
            if (item != null)
            {
                return true;
            }
            bool error = false;
            int duration = 0;
            try
            {
                // An empty box stays 0 and passes. Non-numeric text makes Int32.Parse throw, and a
                // negative value throws explicitly, so both reach the same catch: "" is valid,
                // while "-5" and "abc" mark the box.
                if (durationTextBox.Text != string.Empty)
                {
                    duration = Int32.Parse(durationTextBox.Text);
                }
                if(duration<0)
                {
                    throw new Exception();
                }
            }
            catch
            {
                error = true;
                // The marker stays until the duration text next changes, when
                // durationTextBox_TextChanged clears it.
                eP.SetError(durationTextBox, Properties.Resources.Str_InvalidInputValue);
            }
            return !error;
        }

        /// <summary>
        ///  Otvara dijalog za odabir fonograma za razmjenu
        /// </summary>
        private void selectPhonogramBtn_Click(object sender, EventArgs e)
        {
            if (Component == null)
            {
                throw new System.InvalidOperationException("Component property is not initialized");
            }

            // Only the first returned recording is used; an empty list leaves the current
            // selection unchanged.
            List<ExternalPhonogram> result = Component.DataAccessor.GetExternalPhonograms(this);
            if (result.Count>0)
            {
                // This goes through the Item setter, which stores the recording and fills and
                // locks both boxes; the lines after it repeat the duration and enable playback.
                Item = result[0];
                durationTextBox.Enabled = false;
                durationTextBox.Text = result[0].Duration.ToString();
                PlaySpotBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Briše odabrani fonogram za razmju
        /// </summary>
        private void clearPhonogram_Click(object sender, EventArgs e)
        {
            item = null;
            // Setting the text fires content_TextChanged, which for empty text disables the
            // duration box and enables play; the lines below run afterwards, so the play button
            // ends disabled.
            content.Text = "";
            content.ReadOnly = false;
            content.BackColor = System.Drawing.SystemColors.Window;
            PlaySpotBtn.Enabled = false;
        }

        /// <summary>
        /// Briše oznaku pogreške trajanja
        /// </summary>
        private void durationTextBox_TextChanged(object sender, EventArgs e)
        {
            eP.SetError(durationTextBox, string.Empty);
        }
        private void InnerPhonogramInputControl_Load(object sender, EventArgs e)
        {
            
        }
        private void content_TextChanged(object sender, EventArgs e)
        {
            // Free-text mode needs typed text and no recording: typed "News" with item null
            // enables the duration box and disables play, while a recording's label does the
            // reverse.
            bool textEditable = content.Text.Length != 0 && item == null;
            durationTextBox.Enabled = textEditable;
            PlaySpotBtn.Enabled = !textEditable;
        }
        private void PlaySpotBtn_Click(object sender, EventArgs e)
        {
            // Item is rebuilt on each read; typed text or an empty control returns here, so only a
            // stored recording is played.
            if (Item is TextPhonogram)
            {
                return;
            }
            ExternalPhonogram phonogram = Item as ExternalPhonogram;
            if (phonogram == null)
            {
                return;
            }
            // A null file name becomes empty, which File.Exists rejects, so the warning is shown
            // instead.
            string filename = phonogram.FileName != null ? phonogram.FileName.Trim() : string.Empty;
            if (!File.Exists(filename))
            {
                MessageBox.Show(Properties.Resources.Str_SpotNotExist, Properties.Resources.Str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Playback is handed to the host's callback table along with this control's window
            // handle and the recording's Id.
            component.CallbackTable.PlayTrailer(this.Handle.ToInt32(), phonogram.Id);
        }
    }
}
