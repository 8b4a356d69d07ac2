/*
 * Shows a maximized, topmost progress screen for a validation run, which is updated from inside
 * the validator's own callbacks and from SetMessage rather than on a timer. The constructor that
 * takes a validator hooks ValidationProgress into the validator's feedback. Each call to it bumps
 * a counter and, at intervals, redraws the count, the elapsed time and, once SetEta has been
 * called, the remaining time. Both update paths call Application.DoEvents, because the screen
 * repaints only when the running validation hands control back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Dialogs.Progress
{
    public class ValidationProgressForm : Form
    {
        // Provide an ETA for database validation

        private const float _maxMinutes = 13; // Maximum time it takes to validate all trees
        private const float _maxTrees = 584; // Maximum number of trees 

        int _bvrCounter; // Counter of all instantiated trees in validation
        readonly IValidator _validator;
        readonly DateTime _startTime;
        TimeSpan? _eta;
        int _treeCount;
        DateTime _etaStart;
        readonly IContainer components;
        private Label label1;
        private Label label2;
        private Label lblBvrCount;
        private Label lblEta;
        private Label lblTime;

        /// <summary>
        /// Designer constructor: no validator is hooked, so _validator stays null, which is why
        /// Dispose and OnClosing check it before unhooking.
        /// </summary>
        public ValidationProgressForm()
        {
            InitializeComponent();
        }

        public ValidationProgressForm(IValidator validator)
        {
            InitializeComponent();

            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            lblEta.Visible = false;

            _validator = validator;
            // The form receives each validation callback; the hook is removed again on closing and
            // on dispose.
            _validator.ValidatorFeedback = ValidationProgress;

            _bvrCounter = 0;
            _startTime = DateTime.Now;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (_validator != null)
                _validator.ValidatorFeedback = null;
            base.Dispose(disposing);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (_validator != null)
                _validator.ValidatorFeedback = null;
            base.OnClosing(e);
        }

        /// <summary>
        /// ETA scales linearly from 13 minutes for 584 trees; for example 292 trees gives 6.5
        /// minutes, shown as 6:30.
        /// </summary>
        public void SetEta(int treeCount)
        {
            _treeCount = treeCount;

            // _maxTrees is a float, so the division keeps its fraction: 100 trees gives 100 / 584
            // * 13, about 2.226 minutes.
            var minutes = (treeCount / _maxTrees) * _maxMinutes;
            var seconds = minutes * 60;

            // The casts truncate, so 2.226 minutes (133.56 seconds) become 2 minutes and 13
            // seconds; fractions of a second are dropped.
            int min = (int)(seconds / 60);
            int sec = (int)(seconds % 60);

            _eta = new TimeSpan(0, min, sec);
            // The countdown runs from this moment, not from the form's start time, so calling
            // SetEta again restarts it.
            _etaStart = DateTime.Now;
            Log.Debug(string.Format("Validation ETA:{0}:{1}.", min, sec));
        }

        void RefreshEta()
        {
            // Until SetEta is called the ETA label stays hidden, as the constructor left it.
            if (_eta != null)
            {
                var elapsed = DateTime.Now - _etaStart;
                // Once the estimate has passed, remaining goes negative and the fields show
                // negative values.
                var remaining = ((TimeSpan)_eta).Subtract(elapsed);

                // Hours come from TotalHours, so a span of a day or more still shows its whole
                // hour count, for example 25 rather than 1.
                lblEta.Text = string.Format("ETA to completion: {0:00}:{1:00}:{2:00}", (int)remaining.TotalHours, remaining.Minutes, remaining.Seconds);
                lblEta.Visible = true;
            }
        }

        public void SetMessage(string msg)
        {
            label1.Text = msg;
            UpdateTime();
            // Lets the screen repaint while validation keeps the UI thread busy.
            Application.DoEvents();
        }

        void UpdateTime()
        {
            // Elapsed time is measured from construction of the form, not from when it is first
            // shown.
            var timeSpan = DateTime.Now - _startTime;

            lblTime.Text = string.Format("Duration: {0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
            RefreshEta();
        }

        public void ValidationProgress(string bvrId, ISelfTracking instance)
        {
            _bvrCounter++;

            // The screen is refreshed only once per 100 callbacks, on counts 35, 135, 235 and so
            // on, to keep the cost down.
            if (_bvrCounter % 100 == 35)
            {
                lblBvrCount.Text = _bvrCounter.ToString();

                UpdateTime();

                Application.DoEvents();
            }
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            lblBvrCount = new Label();
            lblTime = new Label();
            lblEta = new Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            label1.Location = new Point(20, 31);
            label1.Name = "label1";
            label1.Size = new Size(320, 40);
            label1.TextAlign = ContentAlignment.TopCenter;
            label1.Text = "Validation Progress";
            // 
            // lblEta
            // 
            lblEta.Location = new Point(47, 75);
            lblEta.Name = "label2";
            lblEta.Size = new Size(160, 19);
            lblEta.Text = "ETA for completion:";
            lblEta.Visible = false;
            // 
            // label2
            // 
            label2.Location = new Point(47, 124);
            label2.Name = "label2";
            label2.Size = new Size(82, 19);
            label2.Text = "BVR Counter:";
            // 
            // lblBvrCount
            // 
            lblBvrCount.Location = new Point(133, 124);
            lblBvrCount.Name = "lblBvrCount";
            lblBvrCount.Size = new Size(82, 19);
            lblBvrCount.Text = "Initializing...";
            // 
            // lblTime
            // 
            lblTime.Location = new Point(47, 163);
            lblTime.Name = "lblTime";
            lblTime.Size = new Size(364, 20);
            lblTime.Text = "Time";
            // 
            // ValidationProgressForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(640, 480);
            Controls.Add(lblTime);
            Controls.Add(lblBvrCount);
            Controls.Add(lblEta);
            Controls.Add(label2);
            Controls.Add(label1);
            Location = new Point(0, 0);
            Name = "ValidationProgressForm";
            Text = "Validation Progress";
            TopMost = true;
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
        }
    }
}
