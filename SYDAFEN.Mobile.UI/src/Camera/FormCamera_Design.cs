/*
 * Lays out a borderless 640x480 form with a camera button, a close button and a large result
 * label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYDAFEN.Mobile.UI.Camera
{
    partial class FormCamera
    {
        private System.ComponentModel.IContainer components;
        private Button btnCamera;
        private Button button1;
        private Label lblResult;

        private void InitializeComponent()
        {
            this.btnCamera = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCamera
            // 
            this.btnCamera.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.btnCamera.Location = new System.Drawing.Point(42, 23);
            this.btnCamera.Name = "btnCamera";
            this.btnCamera.Size = new System.Drawing.Size(144, 40);
            this.btnCamera.TabIndex = 12;
            this.btnCamera.Text = "Camera";
            this.btnCamera.Click += new System.EventHandler(this.button1_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.button1.Location = new System.Drawing.Point(482, 408);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(144, 40);
            this.button1.TabIndex = 13;
            this.button1.Text = "Close";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(53, 91);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(557, 283);
            this.lblResult.Text = "Result:";
            // 
            // FormCamera
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnCamera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormCamera";
            this.ResumeLayout(false);
        }
    }
}
