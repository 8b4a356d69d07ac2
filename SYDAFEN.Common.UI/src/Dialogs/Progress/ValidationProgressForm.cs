/*
 * Displays progress for a validator run. The validator constructor hooks ValidationProgress as the
 * validator's feedback callback. Each call bumps a rule counter and, on a throttled schedule,
 * refreshes the counter and Duration labels. SetMessage replaces the headline text on demand. Both
 * refresh paths go through UpdateTime, which also calls RefreshEta, and both pump the message loop
 * so the labels repaint mid-run. The callback is detached again on closing and on dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.UI.Dialogs.Progress
{
    public class ValidationProgressForm : Form
    {
        private Label label1;

        /// <summary>
        /// Counts every feedback call since construction; it is never reset.
        /// </summary>
        int _bvrCounter;
        private readonly IValidator _validator;
        private readonly DateTime _startTime;

        /// <summary>
        /// Builds the controls only; with no validator attached no feedback arrives, and Dispose
        /// and OnClosing skip the detach.
        /// </summary>
        public ValidationProgressForm()
        {
            InitializeComponent();
        }

        public ValidationProgressForm(IValidator validator)
        {
            InitializeComponent();
            lblEta.Visible = false;
            _validator = validator;
            // The form becomes the validator's feedback target. The target is cleared on closing
            // and on dispose so that the validator no longer calls into this form.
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
            {
                _validator.ValidatorFeedback = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OnClosing runs before disposal, so the callback is dropped as soon as the window closes
        /// rather than when the form is released.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_validator != null)
            {
                _validator.ValidatorFeedback = null;
            }
            base.OnClosing(e);
        }

        private const float _maxMinutes = 0.55f;
        private const float _maxTrees = 584;
        public void SetEta(int treeCount)
        {
        }

        /// <summary>
        /// Expected total run time; while it is null RefreshEta does nothing and the ETA label
        /// keeps its designer state.
        /// </summary>
        private TimeSpan? _eta;
        private int _treeCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblBvrCount;
        private System.Windows.Forms.Label lblEta;
        private DateTime _etaStart;
        private Label lblTime;

        private void RefreshEta()
        {
            // The ETA label shows only once _eta has a value. It counts down from _etaStart.
            if (_eta != null)
            {
                
                var spanElapsed = DateTime.Now - _etaStart;

                var eta = _eta.Value.Subtract(spanElapsed);
                // For example, an _eta of 30 minutes with 12 min 20 s elapsed shows 00:17:40.
                lblEta.Text = string.Format("ETA to completion: {0:00}:{1:00}:{2:00}", (int) eta.TotalHours, eta.Minutes, eta.Seconds);
                lblEta.Visible = true;
            }
        }

        public void SetMessage(string msg)
        {
            label1.Text = msg;
            UpdateTime();
            // DoEvents pumps pending messages so that the new text can paint while the caller
            // keeps the UI thread busy.
            System.Windows.Forms.Application.DoEvents();
        }

        private void UpdateTime()
        {
            var span = DateTime.Now - _startTime;
            // TotalHours keeps counting past a day. For example, 26 h 5 min shows as 26:05:00,
            // where Hours would show 02.
            lblTime.Text = string.Format("Duration: {0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
            RefreshEta();
        }

        public void ValidationProgress(string bvrId, ISelfTracking instance)
        {
            _bvrCounter++;
            // The display refreshes on every 100th rule only, at counts 35, 135, 235 and so on,
            // which keeps repainting and message pumping rare.
            if (_bvrCounter % 100 == 35)
            {
                // The label shows the count at refresh time, so it can trail the real count by up
                // to 99 rules.
                lblBvrCount.Text = _bvrCounter.ToString();
                UpdateTime();
                Application.DoEvents();                
            }
        }

            /// <summary>
            /// Stays null because InitializeComponent creates no container, so Dispose never enters
            /// its components branch.
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBvrCount = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblEta = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 40);
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label1.Text = "Validation Progress";
            // 
            // lblEta
            // 
            this.lblEta.Location = new System.Drawing.Point(47, 75);
            this.lblEta.Name = "label2";
            this.lblEta.Size = new System.Drawing.Size(160, 19);
            this.lblEta.Text = "ETA for completion:";
            
            this.lblEta.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(47, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 19);
            this.label2.Text = "BVR Counter:";
            // 
            // lblBvrCount
            // 
            this.lblBvrCount.Location = new System.Drawing.Point(133, 124);
            this.lblBvrCount.Name = "lblBvrCount";
            this.lblBvrCount.Size = new System.Drawing.Size(82, 19);
            this.lblBvrCount.Text = "Initializing...";
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(47, 163);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(364, 20);
            this.lblTime.Text = "Time";
            // 
            // ValidationProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblBvrCount);
            this.Controls.Add(this.lblEta);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ValidationProgressForm";
            this.Text = "Validation Progress";
            this.ResumeLayout(false);

        }
    }
}
