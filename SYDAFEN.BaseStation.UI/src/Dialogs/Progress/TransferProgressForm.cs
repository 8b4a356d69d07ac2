/*
 * Shows a fixed, topmost dialog with no control box that reports a transfer's latest status
 * message and elapsed time. The proxy constructor registers TransferProgress as the proxy's
 * feedback callback and records the start time. Closing and disposing both clear that callback, so
 * the proxy stops calling into the form.
 */
using System;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.Transfer;


namespace SYDAFEN.BaseStation.UI.Dialogs.Progress
{
    public class TransferProgressForm : Form
    {
        private readonly ITransferProgress _siteProxy;
        private readonly DateTime _startTime;
        private readonly System.ComponentModel.IContainer components;

        #region Constructors
        public TransferProgressForm()
        {
            InitializeComponent();
        }
        public TransferProgressForm(ITransferProgress transferProxy)
        {
            InitializeComponent();
            _siteProxy = transferProxy;
            _siteProxy.TransferFeedback = TransferProgress;
            _startTime = DateTime.Now;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) components?.Dispose();
            if (_siteProxy != null) _siteProxy.TransferFeedback = null;
            base.Dispose(disposing);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_siteProxy != null) _siteProxy.TransferFeedback = null;
            base.OnClosing(e);
        }

        private void UpdateTime()
        {
            TimeSpan duration = DateTime.Now - _startTime;
            // TotalHours is truncated instead of using Hours, so 26h 5m 9s shows as 26:05:09
            // rather than wrapping to 02:05:09.
            lblTime.Text = $"Duration: {(int)duration.TotalHours:00}:{duration.Minutes:00}:{duration.Seconds:00}";
        }

        public void TransferProgress(string msg)
        {
            lblMessage.Text = msg;
            UpdateTime();
            // Handles pending window messages so the new label text is painted before control
            // returns to the caller.
            Application.DoEvents();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            lblTime = new Label();
            lblMessage = new Label();
            SuspendLayout();
            //
            // lblTime
            //
            lblTime.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblTime.Location = new System.Drawing.Point(19, 87);
            lblTime.Margin = new Padding(5, 0, 5, 0);
            lblTime.Name = "lblTime";
            lblTime.Size = new System.Drawing.Size(374, 31);
            lblTime.TabIndex = 0;
            lblTime.Text = "Time";
            //
            // lblMessage
            //
            lblMessage.Location = new System.Drawing.Point(19, 25);
            lblMessage.Margin = new Padding(5, 0, 5, 0);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(491, 50);
            lblMessage.TabIndex = 3;
            lblMessage.Text = "Transferring...";
            //
            // TransferProgressForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(524, 145);
            ControlBox = false;
            Controls.Add(lblMessage);
            Controls.Add(lblTime);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(5);
            Name = "TransferProgressForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Transfer Progress";
            TopMost = true;
            ResumeLayout(false);
        }


        private Label lblTime;
        private Label lblMessage;
        #endregion
    }
}
