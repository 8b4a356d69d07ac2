/*
 * Shows a modal picker of twenty numbered buttons set on a square grid drawn from thin black
 * panels, with compass letters and five painted circles. The constructor builds the controls,
 * clears tbGridValue and focuses the button whose text matches the start value. Clicking a
 * numbered button copies its text into tbGridValue and closes with OK, so the caller reads
 * tbGridValue after ShowDialog returns. The Close button ends the dialog with Cancel and leaves
 * tbGridValue empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SYDAFEN.Common.UI.Buttons;

namespace SYDAFEN.Common.UI.Forms.Command
{
    public class CommandGridForm : Form
    {

        #region Attribute

        private readonly System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Result for the caller: a clicked button's label on OK, and the empty string set by the
        /// constructor otherwise.
        /// </summary>
        public TextBox tbGridValue = new TextBox() {};

        #endregion

        #region Constructor

        /// <summary>
        /// startValue must equal a button's Text exactly; for example "7" focuses the button on the
        /// left edge, and an unmatched or null value leaves focus on the button labelled "1".
        /// </summary>
        public CommandGridForm(string startValue)
        {
            InitializeComponent();
            this.tbGridValue.Text = string.Empty;
            SetDefaultButton(startValue);
        }

        #endregion

        #region Event Handelers

        /// <summary>
        /// Each circle is 14 px wide and starts at 218, so its centre is 225, a grid intersection.
        /// Red marks (225,225) and pink marks the four intersections 100 px away; with the twenty
        /// buttons these cover all 25 intersections.
        /// </summary>
        private void _panel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen drawPen = new Pen(Color.Black);
            SolidBrush IPCBrush = new SolidBrush(Color.Red);
            SolidBrush theBrush = new SolidBrush(Color.Pink);
            g.FillEllipse(IPCBrush, 218, 218, 14, 14);
            g.DrawEllipse(drawPen, 218, 218, 14, 14);

            int theX = 118;
            int theY = 218;
            g.FillEllipse(theBrush, theX, theY, 14, 14);
            g.DrawEllipse(drawPen, theX, theY, 14, 14);

            theX = 318;
            g.FillEllipse(theBrush, theX, theY, 14, 14);
            g.DrawEllipse(drawPen, theX, theY, 14, 14);

            theX = 218;
            theY = 118;
            g.FillEllipse(theBrush, theX, theY, 14, 14);
            g.DrawEllipse(drawPen, theX, theY, 14, 14);

            theX = 218;
            theY = 318;
            g.FillEllipse(theBrush, theX, theY, 14, 14);
            g.DrawEllipse(drawPen, theX, theY, 14, 14);

            // The brushes and pen are created on every paint, so they are disposed here.
            theBrush.Dispose();
            IPCBrush.Dispose();
            drawPen.Dispose();
        }

        private void baseButton1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // The label text itself becomes the value, and setting DialogResult before Close makes
            // ShowDialog return OK.
            this.tbGridValue.Text = ((Control)sender).Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region Methodes

        //Set current value
        private void SetDefaultButton(string startValue)
        {
            // Fallback focus, used when the search below finds no match.
            this.ActiveControl = this._btn1;
            // Only direct children of _panel that are Buttons are compared; labels and line panels
            // are skipped.
            foreach (Control item in this._panel.Controls)
            {
                if (item is Button)
                {
                    Button btn = (Button)item;
                    if (btn.Text == startValue)
                    {
                        this.ActiveControl = btn;
                        return; //Skip founding now current button
                    }
                }
            }  
        }

        #endregion

        #region Deselect components

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Lines run every 100 px from 25 to 425 on both axes, 2 px thick and disabled. The 30 px
        /// buttons are placed so their centres sit on intersections; for example _btn1 at (110,110)
        /// centres on (125,125).
        /// </summary>
        private void InitializeComponent()
        {
            panel6 = new Panel();
            panel1 = new Panel();
            panel2 = new Panel();
            panel3 = new Panel();
            panel4 = new Panel();
            panel5 = new Panel();
            panel7 = new Panel();
            lblIPC = new Label();
            panel8 = new Panel();
            panel9 = new Panel();
            panel10 = new Panel();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            _panel = new Panel();
            button1 = new Button();
            _btn18 = new BaseButton();
            _btn20 = new BaseButton();
            _btn12 = new BaseButton();
            _btn10 = new BaseButton();
            _btn19 = new BaseButton();
            _btn5 = new BaseButton();
            _btn2 = new BaseButton();
            _btn17 = new BaseButton();
            _btn16 = new BaseButton();
            _btn15 = new BaseButton();
            _btn4 = new BaseButton();
            _btn14 = new BaseButton();
            _btn3 = new BaseButton();
            _btn7 = new BaseButton();
            _btn13 = new BaseButton();
            _btn1 = new BaseButton();
            _btn9 = new BaseButton();
            _btn11 = new BaseButton();
            _btn6 = new BaseButton();
            _btn8 = new BaseButton();
            _panel.SuspendLayout();
            SuspendLayout();

            // 
            // panel6
            // 
            panel6.BackColor = Color.Black;
            panel6.Enabled = false;
            panel6.ForeColor = Color.Black;
            panel6.Location = new Point(25, 325);
            panel6.Name = "panel6";
            panel6.Size = new Size(400, 2);
            panel6.TabIndex = 3;

            // 
            // panel1
            // 
            panel1.BackColor = Color.Black;
            panel1.Enabled = false;
            panel1.ForeColor = Color.Black;
            panel1.Location = new Point(125, 25);
            panel1.Name = "panel1";
            panel1.Size = new Size(2, 400);
            panel1.TabIndex = 1;

            // 
            // panel2
            // 
            panel2.BackColor = Color.Black;
            panel2.Enabled = false;
            panel2.ForeColor = Color.Black;
            panel2.Location = new Point(225, 25);
            panel2.Name = "panel2";
            panel2.Size = new Size(2, 400);
            panel2.TabIndex = 1;

            // 
            // panel3
            // 
            panel3.BackColor = Color.Black;
            panel3.Enabled = false;
            panel3.ForeColor = Color.Black;
            panel3.Location = new Point(325, 25);
            panel3.Name = "panel3";
            panel3.Size = new Size(2, 400);
            panel3.TabIndex = 1;

            // 
            // panel4
            // 
            panel4.BackColor = Color.Black;
            panel4.Enabled = false;
            panel4.ForeColor = Color.Black;
            panel4.Location = new Point(25, 125);
            panel4.Name = "panel4";
            panel4.Size = new Size(400, 2);
            panel4.TabIndex = 2;

            // 
            // panel5
            // 
            panel5.BackColor = Color.Black;
            panel5.Enabled = false;
            panel5.ForeColor = Color.Black;
            panel5.Location = new Point(25, 225);
            panel5.Name = "panel5";
            panel5.Size = new Size(400, 2);
            panel5.TabIndex = 3;

            // 
            // panel7
            // 
            panel7.BackColor = Color.Black;
            panel7.Enabled = false;
            panel7.ForeColor = Color.Black;
            panel7.Location = new Point(25, 25);
            panel7.Name = "panel7";
            panel7.Size = new Size(400, 2);
            panel7.TabIndex = 3;

            // 
            // lblIPC
            // 
            lblIPC.AutoSize = true;
            lblIPC.BackColor = Color.Transparent;
            lblIPC.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblIPC.Location = new Point(175, 200);
            lblIPC.Name = "lblIPC";
            lblIPC.Size = new Size(35, 18);
            lblIPC.TabIndex = 23;
            lblIPC.Text = "IPC";

            // 
            // panel8
            // 
            panel8.BackColor = Color.Black;
            panel8.Enabled = false;
            panel8.ForeColor = Color.Black;
            panel8.Location = new Point(25, 425);
            panel8.Name = "panel8";
            panel8.Size = new Size(400, 2);
            panel8.TabIndex = 3;

            // 
            // panel9
            // 
            panel9.BackColor = Color.Black;
            panel9.Enabled = false;
            panel9.ForeColor = Color.Black;
            panel9.Location = new Point(25, 25);
            panel9.Name = "panel9";
            panel9.Size = new Size(2, 400);
            panel9.TabIndex = 2;

            // 
            // panel10
            // 
            panel10.BackColor = Color.Black;
            panel10.Enabled = false;
            panel10.ForeColor = Color.Black;
            panel10.Location = new Point(425, 25);
            panel10.Name = "panel10";
            panel10.Size = new Size(2, 400);
            panel10.TabIndex = 4;

            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(88, 200);
            label1.Name = "label1";
            label1.Size = new Size(24, 18);
            label1.TabIndex = 24;
            label1.Text = "W";

            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new Point(294, 200);
            label2.Name = "label2";
            label2.Size = new Size(19, 18);
            label2.TabIndex = 25;
            label2.Text = "E";

            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new Point(195, 103);
            label3.Name = "label3";
            label3.Size = new Size(20, 18);
            label3.TabIndex = 26;
            label3.Text = "N";

            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new Point(195, 302);
            label4.Name = "label4";
            label4.Size = new Size(19, 18);
            label4.TabIndex = 27;
            label4.Text = "S";

            // 
            // _panel
            // 
            _panel.AutoSize = true;
            _panel.Controls.Add(label4);
            _panel.Controls.Add(label3);
            _panel.Controls.Add(label2);
            _panel.Controls.Add(label1);
            _panel.Controls.Add(lblIPC);
            _panel.Controls.Add(_btn18);
            _panel.Controls.Add(_btn20);
            _panel.Controls.Add(_btn12);
            _panel.Controls.Add(_btn10);
            _panel.Controls.Add(_btn19);
            _panel.Controls.Add(_btn5);
            _panel.Controls.Add(_btn2);
            _panel.Controls.Add(_btn17);
            _panel.Controls.Add(_btn16);
            _panel.Controls.Add(_btn15);
            _panel.Controls.Add(_btn4);
            _panel.Controls.Add(_btn14);
            _panel.Controls.Add(_btn3);
            _panel.Controls.Add(_btn7);
            _panel.Controls.Add(_btn13);
            _panel.Controls.Add(_btn1);
            _panel.Controls.Add(_btn9);
            _panel.Controls.Add(_btn11);
            _panel.Controls.Add(_btn6);
            _panel.Controls.Add(_btn8);
            _panel.Controls.Add(panel10);
            _panel.Controls.Add(panel8);
            _panel.Controls.Add(panel7);
            _panel.Controls.Add(panel9);
            _panel.Controls.Add(panel5);
            _panel.Controls.Add(panel4);
            _panel.Controls.Add(panel3);
            _panel.Controls.Add(panel2);
            _panel.Controls.Add(panel1);
            _panel.Controls.Add(panel6);
            _panel.Location = new Point(12, 12);
            _panel.Name = "_panel";
            _panel.Size = new Size(450, 450);
            _panel.TabIndex = 22;
            _panel.Paint += _panel_Paint;

            // 
            // button1
            // 
            button1.DialogResult = DialogResult.Cancel;
            button1.Location = new Point(201, 468);
            button1.Name = "button1";
            button1.Size = new Size(75, 30);
            button1.TabIndex = 23;
            button1.Text = "Close";
            button1.UseVisualStyleBackColor = true;

            // 
            // _btn18
            // 
            _btn18.BackColor = Color.Transparent;
            _btn18.FlatAppearance.BorderColor = Color.Gray;
            _btn18.FlatAppearance.BorderSize = 0;
            _btn18.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn18.Location = new Point(209, 410);
            _btn18.Name = "_btn18";
            _btn18.Size = new Size(30, 30);
            _btn18.TabIndex = 17;
            _btn18.Text = "18";
            _btn18.UseVisualStyleBackColor = false;
            _btn18.Click += Button_Click;

            // 
            // _btn20
            // 
            _btn20.BackColor = Color.Transparent;
            _btn20.FlatAppearance.BorderColor = Color.Gray;
            _btn20.FlatAppearance.BorderSize = 0;
            _btn20.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn20.Location = new Point(10, 410);
            _btn20.Name = "_btn20";
            _btn20.Size = new Size(30, 30);
            _btn20.TabIndex = 19;
            _btn20.Text = "20";
            _btn20.UseVisualStyleBackColor = false;
            _btn20.Click += Button_Click;

            // 
            // _btn12
            // 
            _btn12.BackColor = Color.Transparent;
            _btn12.FlatAppearance.BorderColor = Color.Gray;
            _btn12.FlatAppearance.BorderSize = 0;
            _btn12.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn12.Location = new Point(410, 10);
            _btn12.Name = "_btn12";
            _btn12.Size = new Size(30, 30);
            _btn12.TabIndex = 11;
            _btn12.Text = "12";
            _btn12.UseVisualStyleBackColor = false;
            _btn12.Click += Button_Click;

            // 
            // _btn10
            // 
            _btn10.BackColor = Color.Transparent;
            _btn10.FlatAppearance.BorderColor = Color.Gray;
            _btn10.FlatAppearance.BorderSize = 0;
            _btn10.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn10.Location = new Point(211, 10);
            _btn10.Name = "_btn10";
            _btn10.Size = new Size(30, 30);
            _btn10.TabIndex = 9;
            _btn10.Text = "10";
            _btn10.UseVisualStyleBackColor = false;
            _btn10.Click += Button_Click;

            // 
            // _btn19
            // 
            _btn19.BackColor = Color.Transparent;
            _btn19.FlatAppearance.BorderColor = Color.Gray;
            _btn19.FlatAppearance.BorderSize = 0;
            _btn19.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn19.Location = new Point(110, 410);
            _btn19.Name = "_btn19";
            _btn19.Size = new Size(30, 30);
            _btn19.TabIndex = 18;
            _btn19.Text = "19";
            _btn19.UseVisualStyleBackColor = false;
            _btn19.Click += Button_Click;

            // 
            // _btn5
            // 
            _btn5.BackColor = Color.Transparent;
            _btn5.FlatAppearance.BorderColor = Color.Gray;
            _btn5.FlatAppearance.BorderSize = 0;
            _btn5.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn5.Location = new Point(10, 309);
            _btn5.Name = "_btn5";
            _btn5.Size = new Size(30, 30);
            _btn5.TabIndex = 4;
            _btn5.Text = "5";
            _btn5.UseVisualStyleBackColor = false;
            _btn5.Click += Button_Click;

            // 
            // _btn2
            // 
            _btn2.BackColor = Color.Transparent;
            _btn2.FlatAppearance.BorderColor = Color.Gray;
            _btn2.FlatAppearance.BorderSize = 0;
            _btn2.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn2.Location = new Point(310, 110);
            _btn2.Name = "_btn2";
            _btn2.Size = new Size(30, 30);
            _btn2.TabIndex = 1;
            _btn2.Text = "2";
            _btn2.UseVisualStyleBackColor = false;
            _btn2.Click += Button_Click;

            // 
            // _btn17
            // 
            _btn17.BackColor = Color.Transparent;
            _btn17.FlatAppearance.BorderColor = Color.Gray;
            _btn17.FlatAppearance.BorderSize = 0;
            _btn17.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn17.Location = new Point(310, 410);
            _btn17.Name = "_btn17";
            _btn17.Size = new Size(30, 30);
            _btn17.TabIndex = 16;
            _btn17.Text = "17";
            _btn17.UseVisualStyleBackColor = false;
            _btn17.Click += Button_Click;

            // 
            // _btn16
            // 
            _btn16.BackColor = Color.Transparent;
            _btn16.FlatAppearance.BorderColor = Color.Gray;
            _btn16.FlatAppearance.BorderSize = 0;
            _btn16.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn16.Location = new Point(410, 410);
            _btn16.Name = "_btn16";
            _btn16.Size = new Size(30, 30);
            _btn16.TabIndex = 15;
            _btn16.Text = "16";
            _btn16.UseVisualStyleBackColor = false;
            _btn16.Click += Button_Click;

            // 
            // _btn15
            // 
            _btn15.BackColor = Color.Transparent;
            _btn15.FlatAppearance.BorderColor = Color.Gray;
            _btn15.FlatAppearance.BorderSize = 0;
            _btn15.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn15.Location = new Point(410, 310);
            _btn15.Name = "_btn15";
            _btn15.Size = new Size(30, 30);
            _btn15.TabIndex = 14;
            _btn15.Tag = "";
            _btn15.Text = "15";
            _btn15.UseVisualStyleBackColor = false;
            _btn15.Click += Button_Click;

            // 
            // _btn4
            // 
            _btn4.BackColor = Color.Transparent;
            _btn4.FlatAppearance.BorderColor = Color.Gray;
            _btn4.FlatAppearance.BorderSize = 0;
            _btn4.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn4.Location = new Point(108, 308);
            _btn4.Name = "_btn4";
            _btn4.Size = new Size(30, 30);
            _btn4.TabIndex = 3;
            _btn4.Text = "4";
            _btn4.UseVisualStyleBackColor = false;
            _btn4.Click += Button_Click;

            // 
            // _btn14
            // 
            _btn14.BackColor = Color.Transparent;
            _btn14.FlatAppearance.BorderColor = Color.Gray;
            _btn14.FlatAppearance.BorderSize = 0;
            _btn14.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn14.Location = new Point(410, 210);
            _btn14.Name = "_btn14";
            _btn14.Size = new Size(30, 30);
            _btn14.TabIndex = 13;
            _btn14.Text = "14";
            _btn14.UseVisualStyleBackColor = false;
            _btn14.Click += Button_Click;

            // 
            // _btn3
            // 
            _btn3.BackColor = Color.Transparent;
            _btn3.FlatAppearance.BorderColor = Color.Gray;
            _btn3.FlatAppearance.BorderSize = 0;
            _btn3.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn3.Location = new Point(311, 310);
            _btn3.Name = "_btn3";
            _btn3.Size = new Size(30, 30);
            _btn3.TabIndex = 2;
            _btn3.Tag = "";
            _btn3.Text = "3";
            _btn3.UseVisualStyleBackColor = false;
            _btn3.Click += Button_Click;

            // 
            // _btn7
            // 
            _btn7.BackColor = Color.Transparent;
            _btn7.FlatAppearance.BorderColor = Color.Gray;
            _btn7.FlatAppearance.BorderSize = 0;
            _btn7.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn7.Location = new Point(10, 108);
            _btn7.Name = "_btn7";
            _btn7.Size = new Size(30, 30);
            _btn7.TabIndex = 6;
            _btn7.Text = "7";
            _btn7.UseVisualStyleBackColor = false;
            _btn7.Click += Button_Click;

            // 
            // _btn13
            // 
            _btn13.BackColor = Color.Transparent;
            _btn13.FlatAppearance.BorderColor = Color.Gray;
            _btn13.FlatAppearance.BorderSize = 0;
            _btn13.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn13.Location = new Point(410, 110);
            _btn13.Name = "_btn13";
            _btn13.Size = new Size(30, 30);
            _btn13.TabIndex = 12;
            _btn13.Text = "13";
            _btn13.UseVisualStyleBackColor = false;
            _btn13.Click += Button_Click;

            // 
            // _btn1
            // 
            _btn1.BackColor = Color.Transparent;
            _btn1.FlatAppearance.BorderColor = Color.Gray;
            _btn1.FlatAppearance.BorderSize = 0;
            _btn1.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn1.Location = new Point(110, 110);
            _btn1.Name = "_btn1";
            _btn1.Size = new Size(30, 30);
            _btn1.TabIndex = 0;
            _btn1.Tag = "";
            _btn1.Text = "1";
            _btn1.UseVisualStyleBackColor = false;
            _btn1.Click += Button_Click;

            // 
            // _btn9
            // 
            _btn9.BackColor = Color.Transparent;
            _btn9.FlatAppearance.BorderColor = Color.Gray;
            _btn9.FlatAppearance.BorderSize = 0;
            _btn9.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn9.Location = new Point(110, 10);
            _btn9.Name = "_btn9";
            _btn9.Size = new Size(30, 30);
            _btn9.TabIndex = 8;
            _btn9.Text = "9";
            _btn9.UseVisualStyleBackColor = false;
            _btn9.Click += Button_Click;

            // 
            // _btn11
            // 
            _btn11.BackColor = Color.Transparent;
            _btn11.FlatAppearance.BorderColor = Color.Gray;
            _btn11.FlatAppearance.BorderSize = 0;
            _btn11.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn11.Location = new Point(311, 11);
            _btn11.Name = "_btn11";
            _btn11.Size = new Size(30, 30);
            _btn11.TabIndex = 10;
            _btn11.Text = "11";
            _btn11.UseVisualStyleBackColor = false;
            _btn11.Click += Button_Click;

            // 
            // _btn6
            // 
            _btn6.BackColor = Color.Transparent;
            _btn6.FlatAppearance.BorderColor = Color.Gray;
            _btn6.FlatAppearance.BorderSize = 0;
            _btn6.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn6.Location = new Point(10, 209);
            _btn6.Name = "_btn6";
            _btn6.Size = new Size(30, 30);
            _btn6.TabIndex = 5;
            _btn6.Text = "6";
            _btn6.UseVisualStyleBackColor = false;
            _btn6.Click += Button_Click;

            // 
            // _btn8
            // 
            _btn8.BackColor = Color.Transparent;
            _btn8.FlatAppearance.BorderColor = Color.Gray;
            _btn8.FlatAppearance.BorderSize = 0;
            _btn8.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold);
            _btn8.Location = new Point(10, 10);
            _btn8.Name = "_btn8";
            _btn8.Size = new Size(30, 30);
            _btn8.TabIndex = 7;
            _btn8.Text = "8";
            _btn8.UseVisualStyleBackColor = false;
            _btn8.Click += Button_Click;

            // 
            // CommandGridForm
            // 
            BackColor = Color.White;
            ClientSize = new Size(464, 503);
            Controls.Add(button1);
            Controls.Add(_panel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CommandGridForm";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Grids";
            _panel.ResumeLayout(false);
            _panel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Buttons 1 to 4 sit on the inner intersections, and 5 to 20 run clockwise around the
        /// border, starting on the left side near the bottom.
        /// </summary>
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn18;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn20;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn12;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn10;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn19;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn5;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn2;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn17;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn16;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn15;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn4;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn14;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn3;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn7;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn13;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn1;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn9;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn11;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn6;
        private SYDAFEN.Common.UI.Buttons.BaseButton _btn8;

        #region Design Form

        private Panel panel6;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel7;
        private Label lblIPC;
        private Panel panel8;
        private Panel panel9;
        private Panel panel10;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Panel _panel;
        /// <summary>
        /// Closes the dialog through its DialogResult of Cancel, without a Click handler.
        /// </summary>
        private Button button1;
        #endregion
    }
}
