/*
 * Progress dialog that runs a caller-supplied OnUpdateStep handler on its own background thread,
 * started when the form is shown and given the culture of the thread that built the form. The
 * worker reports through the static Safe* helpers, which queue UiEventMeta entries in
 * UpdateUIEvents. A WinForms timer on the UI thread drains that queue and dispatches each entry to
 * the handler registered for its kind, which sets the bar value, the maximum or the label text.
 * When the handler returns, DialogResult becomes OK unless Cancel was pressed first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.Forms
{
	/// <summary>
	/// Class for show progress
	/// </summary>
	public partial class Progress : System.Windows.Forms.Form
	{
        /// <summary>
        /// Captured from the constructing thread and applied to the worker in OnFormShown; when
        /// null, that step is skipped.
        /// </summary>
        private System.Globalization.CultureInfo _cultureInfo;
        private System.Globalization.CultureInfo _cultureUIInfo;
        private readonly System.Threading.Thread _processThread;
        private object _userObject;

        private System.Windows.Forms.Timer _updateUITimer = new System.Windows.Forms.Timer();
        UpdateUIEvents _updateUIEvents = new UpdateUIEvents();

        public object UserObject { get => _userObject; set => _userObject = value; }
        public string Title { get => Text; set => Text = value; }
        public string ProgressText { get => ProgressTextLabel.Text; set => ProgressTextLabel.Text = value; }
        public ProgressBar ProgressLine { get => ProcessProgress; set => ProcessProgress = value; }
        public System.Globalization.CultureInfo Culture { get => _cultureInfo; set => _cultureInfo = value; }
        public System.Globalization.CultureInfo CultureUI { get => _cultureUIInfo; set => _cultureUIInfo = value; }
        /// <summary>
        /// Also toggles ControlBox, so hiding Cancel removes the title-bar close button as well.
        /// </summary>
        public bool ShowCancelButton { get => CancelBtn.Visible; set => ControlBox = CancelBtn.Visible = value; }
        /// <summary>
        /// The handler receives this form as sender and can poll this to stop early after Cancel.
        /// </summary>
        public bool IsProgressCancel { get => DialogResult == System.Windows.Forms.DialogResult.Cancel; }
        public event UpdateStep OnUpdateStep;


        /// <summary>
        /// Init object
        /// </summary>
        public Progress(string title, string text) : this()
        {
            this.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            this.CultureUI = System.Threading.Thread.CurrentThread.CurrentUICulture;

            this.Title = title;
            this.ProgressText = text;

            // Maximum is left to SafeUpdateMaximum. Each step value must lie between Minimum and
            // the Maximum in force when it is applied, or ProgressBar throws.
            this.ProgressLine.Minimum = 0;
            this.ProgressLine.Step = 1;
        }

        /// <summary>
        /// Init object 
        /// </summary>
        private Progress()
        {
            InitializeComponent();

            _updateUITimer.Interval = 1;
            _updateUITimer.Tick += updateUITimer_Tick;

            // The thread is created once here, and a Thread can be started only once, so the form
            // runs its work at most one time.
            _processThread = new System.Threading.Thread(ProgressProc);
            _processThread.Priority = System.Threading.ThreadPriority.Normal;
            _processThread.Name = "ProgressBar_ProgressProc";

            // Maps each UiEvents kind to the UI-thread method that applies it. UpdateTitle changes
            // the label text, not the window title.
            _updateUIEvents.RegisterFunction(UiEvents.UpdateStep, UpdateProgressStep);
            _updateUIEvents.RegisterFunction(UiEvents.UpdateMaximum, UpdateProgressMaximum);
            _updateUIEvents.RegisterFunction(UiEvents.UpdateTitle, UpdateProgressText);
        }


        /// <summary>
        /// Runs on the UI thread, which is why queued updates may touch controls here.
        /// </summary>
        private void updateUITimer_Tick(object sender, EventArgs e)
        {
            this._updateUIEvents.Update();
        }

        /// <summary>
        /// Progress shown
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">event</param>
        private void OnFormShown(object sender, System.EventArgs e)
        {
            if (_cultureInfo != null)
            {
                _processThread.CurrentCulture = _cultureInfo;
                _processThread.CurrentUICulture = _cultureUIInfo;
            }

            _updateUITimer.Start();
            _processThread.Start();
        }

        private void ProgressProc()
        {
            // With no handler attached, the thread finishes at once and DialogResult becomes OK.
            if (OnUpdateStep != null)
                OnUpdateStep(this, _userObject);

            // Keeps Cancel if it was set while the handler ran, so callers can tell the two
            // outcomes apart through DialogResult.
            if (!this.IsProgressCancel)
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel button click event
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            // Waits up to 3000 ms only when the state is exactly Running; any other state returns
            // without waiting. The wait blocks the UI thread, so the timer does not drain queued
            // updates meanwhile.
            if (_processThread.ThreadState == System.Threading.ThreadState.Running)
                _processThread.Join(3000);

            _updateUITimer.Stop();
        }


        private void UpdateProgressStep(UiEventMeta evtMeta)
        {
            // Unboxing requires Meta to hold an int, which SafeUpdateStep supplies.
            ProcessProgress.Value = (int)evtMeta.Meta;
        }

        private void UpdateProgressMaximum(UiEventMeta evtMeta)
        {
            ProcessProgress.Maximum = (int)evtMeta.Meta;
        }

        private void UpdateProgressText(UiEventMeta evtMeta)
        {
            ProgressText = (string)evtMeta.Meta;
        }

        public void PushUpdateEvent(UiEventMeta evtMeta)
        {
            _updateUIEvents.PushEvent(evtMeta);
        }

        public static void SafeUpdateStep(Progress progress, int step)
        {
            progress.PushUpdateEvent(new UiEventMeta(UiEvents.UpdateStep, step));
        }

        public static void SafeUpdateMaximum(Progress progress, int maximum)
        {
            progress.PushUpdateEvent(new UiEventMeta(UiEvents.UpdateMaximum, maximum));
        }

        public static void SafeUpdateText(Progress progress, string text)
        {
            progress.PushUpdateEvent(new UiEventMeta(UiEvents.UpdateTitle, text));
        }
    }

    partial class Progress
    {
        public delegate void UpdateStep(object sender, object user_object);
        private System.ComponentModel.IContainer components = null;

        ProgressBar ProcessProgress;
        Button CancelBtn;
        Label ProgressTextLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                // The timer is not in components, so it is stopped and disposed here explicitly.
                if (_updateUITimer != null)
                {
                    _updateUITimer.Stop();
                    _updateUITimer.Dispose();
                    _updateUITimer = null;
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Progress));
            this.ProcessProgress = new System.Windows.Forms.ProgressBar();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ProgressTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ProcessProgress
            // 
            resources.ApplyResources(this.ProcessProgress, "ProcessProgress");
            this.ProcessProgress.Name = "ProcessProgress";
            this.ProcessProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // ProgressTextLabel
            // 
            resources.ApplyResources(this.ProgressTextLabel, "ProgressTextLabel");
            this.ProgressTextLabel.Name = "ProgressTextLabel";
            // 
            // Progress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProgressTextLabel);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ProcessProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Progress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
