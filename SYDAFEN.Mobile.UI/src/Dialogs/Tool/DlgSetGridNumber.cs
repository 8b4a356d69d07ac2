/*
 * A dialog for choosing a grid number from 1 to 20, either by clicking one of twenty numbered
 * buttons placed around a drawn 4x4 grid or by typing into a text box. The caller passes a default
 * value and a list of numbers already in use. init disables the buttons for those used numbers and
 * seeds the text box. A button click accepts its number directly. Enter accepts typed text only
 * after validation, and Escape puts the default back into Value before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Mobile.UI.Metadata.Tool;

namespace SYDAFEN.Mobile.UI.Dialogs.Tool
{
    public class DlgSetGridNumber : MetadataDialog
    {
        /// <summary>
        /// Value restored on Escape; a null argument becomes "0".
        /// </summary>
        private readonly string _defaultValue;
        /// <summary>
        /// Numbers already taken. Both SetProtection and ValidateGridNumber call Contains on it, so
        /// it must be non-null before init runs.
        /// </summary>
        private readonly System.Collections.Generic.IList<int> _plotNumberList;
        private readonly System.ComponentModel.IContainer components;
        private BaseButton _btn1;
        private BaseButton _btn10;
        private BaseButton _btn11;
        private BaseButton _btn12;
        private BaseButton _btn13;
        private BaseButton _btn14;
        private BaseButton _btn15;
        private BaseButton _btn16;
        private BaseButton _btn17;
        private BaseButton _btn18;
        private BaseButton _btn19;
        private BaseButton _btn2;
        private BaseButton _btn20;
        private BaseButton _btn3;
        private BaseButton _btn4;
        private BaseButton _btn5;
        private BaseButton _btn6;
        private BaseButton _btn7;
        private BaseButton _btn8;
        private BaseButton _btn9;
        private Panel _panel;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private MetadataLabel lblEscape;
        private MetadataLabel lblGrid;
        private Label lblIPC;
        private Panel panel1;
        private Panel panel10;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private Panel panel8;
        private Panel panel9;
        private MetadataTextBox tbGridValue;

        public DlgSetGridNumber()
        {
        }

        public DlgSetGridNumber(IDomainProcessor domainProcessor,
                                        IDataGlobal dataGlobal,
                                        IGlobal global,
                                        IWaitCursor waitCursor,
                                        IToolTipChange toolTipChange,
                                        ILookupCache lookupCache,
                                        IActiveView activeView,
                                        IViewMetadataProvider viewMetadataProvider,
                                        string defaultValue,
                                        System.Collections.Generic.IList<int> plotNumberList)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange,
                   lookupCache, activeView, viewMetadataProvider)
        {
            // "0" matches how ValidateGridNumber treats empty input: as a valid zero.
            _defaultValue = defaultValue ?? "0";
            _plotNumberList = plotNumberList;
            init(_defaultValue);
        }

        /// <summary>
        /// Shared Click handler for all twenty buttons. The clicked button's Text becomes the
        /// result unvalidated, relying on SetProtection having disabled buttons for numbers already
        /// in use.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            Value = tbGridValue.Text = ((Control)sender).Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override bool CloseOnEscapeKey()
        {
            return true;
        }

        /// <summary>
        /// InitializeComponent runs first so that the control fields read by init, SetMetadata and
        /// the handlers are assigned.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// With a used list of {3, 7}, _btn3 and _btn7 are disabled with the theme's back colour,
        /// and the rest are enabled and transparent.
        /// </summary>
        private void SetButton(Control btn, int value)
        {
            if (_plotNumberList.Contains(value))
            {
                btn.Enabled = false;
                btn.BackColor = Theme.NormalBackColor;
            }
            else
            {
                btn.Enabled = true;
                btn.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// The cast requires the metadata to be DlgSetGridNumberMetadata, or it throws. Only the
        /// text box and the two metadata labels are configured; buttons and plain labels keep their
        /// designer settings.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            DlgSetGridNumberMetadata metadata = (DlgSetGridNumberMetadata)_Metadata;
            tbGridValue.SetMetadata(metadata.TbGridValue);
            lblEscape.SetMetadata(metadata.LblEscape);
            lblGrid.SetMetadata(metadata.LblGrid);

        }

        /// <summary>
        /// Each button is paired with the number on its Text. Because Button_Click returns Text, a
        /// button's pairing here and its Text must stay in step.
        /// </summary>
        private void SetProtection()
        {
            SetButton(_btn1, 1);
            SetButton(_btn2, 2);
            SetButton(_btn3, 3);
            SetButton(_btn4, 4);
            SetButton(_btn5, 5);
            SetButton(_btn6, 6);
            SetButton(_btn7, 7);
            SetButton(_btn8, 8);
            SetButton(_btn9, 9);
            SetButton(_btn10, 10);
            SetButton(_btn11, 11);
            SetButton(_btn12, 12);
            SetButton(_btn13, 13);
            SetButton(_btn14, 14);
            SetButton(_btn15, 15);
            SetButton(_btn16, 16);
            SetButton(_btn17, 17);
            SetButton(_btn18, 18);
            SetButton(_btn19, 19);
            SetButton(_btn20, 20);
        }

        /// <summary>
        /// The checks run in this order: empty input becomes "0" and passes. Then the trimmed text
        /// is parsed as Int16; any parse failure, including overflow such as "40000", becomes -1.
        /// Negative values are rejected as invalid, then duplicates, then anything over 20. For
        /// example, "25" not in the list fails only the range check, and "0" passes unless 0 is in
        /// the list.
        /// </summary>
        private bool ValidateGridNumber(string gridNumber)
        {
            _ToolTip.Clear();

            // If no value supplied then it is valid.
            if (string.IsNullOrEmpty(gridNumber))
            {
                tbGridValue.Text = "0";
                return true;
            }

            Int16 grid;
            try
            {
                grid = Convert.ToInt16(gridNumber.Trim());
            }
            catch (Exception)
            {
                grid = -1;
            }

            if (grid <= -1)
            {
                _ToolTip.Set("Invalid Grid#", ErrorType.Error);
                return false;
            }

            if (_plotNumberList.Contains(grid))
            {
                _ToolTip.Set("Duplicate Grid#", ErrorType.Error);
                return false;
            }

            if (grid > 20)
            {
                _ToolTip.Set("Grid# Range 0=Default, 1-20", ErrorType.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Circles are 14 px wide, so an origin of 218 centres one at 225, where the middle grid
        /// lines (x 225, y 225) cross. The four pink circles sit 100 px away on the neighbouring
        /// crossings. Brushes and pen are disposed at the end.
        /// </summary>
        private void _panel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen p = new Pen(Color.Black);

            // this is the center grid.
            SolidBrush redCircle = new SolidBrush(Color.Red);
            g.FillEllipse(redCircle, 218, 218, 14, 14);
            g.DrawEllipse(p, 218, 218, 14, 14);

            SolidBrush pinkCircle = new SolidBrush(Color.Pink);

            // west
            int x = 118;
            int y = 218;
            g.FillEllipse(pinkCircle, x, y, 14, 14);
            g.DrawEllipse(p, x, y, 14, 14);

            // east
            x = 318;
            g.FillEllipse(pinkCircle, x, y, 14, 14);
            g.DrawEllipse(p, x, y, 14, 14);

            // north
            x = 218;
            y = 118;
            g.FillEllipse(pinkCircle, x, y, 14, 14);
            g.DrawEllipse(p, x, y, 14, 14);

            // south
            x = 218;
            y = 318;
            g.FillEllipse(pinkCircle, x, y, 14, 14);
            g.DrawEllipse(p, x, y, 14, 14);

            pinkCircle.Dispose();
            redCircle.Dispose();

            p.Dispose();
        }

        /// <summary>
        /// Selecting all the text means the first keystroke replaces the start value instead of
        /// appending to it.
        /// </summary>
        private void init(string startValue)
        {
            Text = @"Select Replacement Grid";
            SetProtection();

            tbGridValue.Text = startValue;
            Value = startValue;

            tbGridValue.Focus();
            tbGridValue.SelectAll();
        }

        /// <summary>
        /// On Enter the sender is tbGridValue itself, so the validated text is what becomes Value.
        /// Escape resets Value to the constructor's default before closing, discarding any typed
        /// text.
        /// </summary>
        private void tbGridValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (ValidateGridNumber(tbGridValue.Text))
                {
                    Value = tbGridValue.Text = ((Control)sender).Text;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }

            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult;
                Value = _defaultValue;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Ten 2 px black panels draw lines at 25, 125, 225, 325 and 425 in each direction, forming
        /// 4x4 cells inside the 450x450 panel. Each 30x30 button sits about 15 px up and left of a
        /// crossing, for example _btn1 at 110,110 over the crossing at 125,125. Buttons 1 to 4 take
        /// the inner corner crossings, and buttons 5 to 20 run around the outer edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblIPC = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._panel = new System.Windows.Forms.Panel();
            this._btn18 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn20 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn12 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn10 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn19 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn5 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn2 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn17 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn16 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn15 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn4 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn14 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn3 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn7 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn13 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn1 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn9 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn11 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn6 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this._btn8 = new SYDAFEN.Common.UI.Buttons.BaseButton();
            this.tbGridValue = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.lblEscape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this.lblGrid = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Black;
            this.panel6.Enabled = false;
            this.panel6.ForeColor = System.Drawing.Color.Black;
            this.panel6.Location = new System.Drawing.Point(25, 325);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(400, 2);
            this.panel6.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Enabled = false;
            this.panel1.ForeColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(125, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(2, 400);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Enabled = false;
            this.panel2.ForeColor = System.Drawing.Color.Black;
            this.panel2.Location = new System.Drawing.Point(225, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2, 400);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.Enabled = false;
            this.panel3.ForeColor = System.Drawing.Color.Black;
            this.panel3.Location = new System.Drawing.Point(325, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(2, 400);
            this.panel3.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Black;
            this.panel4.Enabled = false;
            this.panel4.ForeColor = System.Drawing.Color.Black;
            this.panel4.Location = new System.Drawing.Point(25, 125);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(400, 2);
            this.panel4.TabIndex = 2;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Black;
            this.panel5.Enabled = false;
            this.panel5.ForeColor = System.Drawing.Color.Black;
            this.panel5.Location = new System.Drawing.Point(25, 225);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(400, 2);
            this.panel5.TabIndex = 3;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Black;
            this.panel7.Enabled = false;
            this.panel7.ForeColor = System.Drawing.Color.Black;
            this.panel7.Location = new System.Drawing.Point(25, 25);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(400, 2);
            this.panel7.TabIndex = 3;
            // 
            // lblIPC
            // 
            this.lblIPC.BackColor = System.Drawing.Color.Transparent;
            this.lblIPC.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.lblIPC.Location = new System.Drawing.Point(160, 180);
            this.lblIPC.Name = "lblIPC";
            this.lblIPC.Size = new System.Drawing.Size(65, 35);
            this.lblIPC.TabIndex = 23;
            this.lblIPC.Text = "IPC";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Black;
            this.panel8.Enabled = false;
            this.panel8.ForeColor = System.Drawing.Color.Black;
            this.panel8.Location = new System.Drawing.Point(25, 425);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(400, 2);
            this.panel8.TabIndex = 3;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Black;
            this.panel9.Enabled = false;
            this.panel9.ForeColor = System.Drawing.Color.Black;
            this.panel9.Location = new System.Drawing.Point(25, 25);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(2, 400);
            this.panel9.TabIndex = 2;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.Black;
            this.panel10.Enabled = false;
            this.panel10.ForeColor = System.Drawing.Color.Black;
            this.panel10.Location = new System.Drawing.Point(425, 25);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(2, 400);
            this.panel10.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(87, 180);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 28);
            this.label1.TabIndex = 24;
            this.label1.Text = "W";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(294, 180);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 28);
            this.label2.TabIndex = 25;
            this.label2.Text = "E";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(195, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 28);
            this.label3.TabIndex = 26;
            this.label3.Text = "N";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(195, 282);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 28);
            this.label4.TabIndex = 27;
            this.label4.Text = "S";
            // 
            // _panel
            // 
            this._panel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._panel.Controls.Add(this.label4);
            this._panel.Controls.Add(this.label3);
            this._panel.Controls.Add(this.label2);
            this._panel.Controls.Add(this.label1);
            this._panel.Controls.Add(this.lblIPC);
            this._panel.Controls.Add(this._btn18);
            this._panel.Controls.Add(this._btn20);
            this._panel.Controls.Add(this._btn12);
            this._panel.Controls.Add(this._btn10);
            this._panel.Controls.Add(this._btn19);
            this._panel.Controls.Add(this._btn5);
            this._panel.Controls.Add(this._btn2);
            this._panel.Controls.Add(this._btn17);
            this._panel.Controls.Add(this._btn16);
            this._panel.Controls.Add(this._btn15);
            this._panel.Controls.Add(this._btn4);
            this._panel.Controls.Add(this._btn14);
            this._panel.Controls.Add(this._btn3);
            this._panel.Controls.Add(this._btn7);
            this._panel.Controls.Add(this._btn13);
            this._panel.Controls.Add(this._btn1);
            this._panel.Controls.Add(this._btn9);
            this._panel.Controls.Add(this._btn11);
            this._panel.Controls.Add(this._btn6);
            this._panel.Controls.Add(this._btn8);
            this._panel.Controls.Add(this.panel10);
            this._panel.Controls.Add(this.panel8);
            this._panel.Controls.Add(this.panel7);
            this._panel.Controls.Add(this.panel9);
            this._panel.Controls.Add(this.panel5);
            this._panel.Controls.Add(this.panel4);
            this._panel.Controls.Add(this.panel3);
            this._panel.Controls.Add(this.panel2);
            this._panel.Controls.Add(this.panel1);
            this._panel.Controls.Add(this.panel6);
            this._panel.Location = new System.Drawing.Point(7, 12);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(450, 450);
            this._panel.TabIndex = 22;
            this._panel.Paint += new PaintEventHandler(_panel_Paint);
            // 
            // _btn18
            // 
            this._btn18.BackColor = System.Drawing.Color.Transparent;
            this._btn18.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn18.Location = new System.Drawing.Point(209, 410);
            this._btn18.Name = "_btn18";
            this._btn18.Size = new System.Drawing.Size(30, 30);
            this._btn18.TabIndex = 17;
            this._btn18.Text = "18";
            this._btn18.Click += new EventHandler(Button_Click);
            // 
            // _btn20
            // 
            this._btn20.BackColor = System.Drawing.Color.Transparent;
            this._btn20.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn20.Location = new System.Drawing.Point(10, 410);
            this._btn20.Name = "_btn20";
            this._btn20.Size = new System.Drawing.Size(30, 30);
            this._btn20.TabIndex = 19;
            this._btn20.Text = "20";
            this._btn20.Click += new EventHandler(Button_Click);
            // 
            // _btn12
            // 
            this._btn12.BackColor = System.Drawing.Color.Transparent;
            this._btn12.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn12.Location = new System.Drawing.Point(410, 10);
            this._btn12.Name = "_btn12";
            this._btn12.Size = new System.Drawing.Size(30, 30);
            this._btn12.TabIndex = 11;
            this._btn12.Text = "12";
            this._btn12.Click += new EventHandler(Button_Click);
            // 
            // _btn10
            // 
            this._btn10.BackColor = System.Drawing.Color.Transparent;
            this._btn10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn10.Location = new System.Drawing.Point(211, 10);
            this._btn10.Name = "_btn10";
            this._btn10.Size = new System.Drawing.Size(30, 30);
            this._btn10.TabIndex = 9;
            this._btn10.Text = "10";
            this._btn10.Click += new EventHandler(Button_Click);
            // 
            // _btn19
            // 
            this._btn19.BackColor = System.Drawing.Color.Transparent;
            this._btn19.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn19.Location = new System.Drawing.Point(110, 410);
            this._btn19.Name = "_btn19";
            this._btn19.Size = new System.Drawing.Size(30, 30);
            this._btn19.TabIndex = 18;
            this._btn19.Text = "19";
            this._btn19.Click += new EventHandler(Button_Click);
            // 
            // _btn5
            // 
            this._btn5.BackColor = System.Drawing.Color.Transparent;
            this._btn5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn5.Location = new System.Drawing.Point(10, 309);
            this._btn5.Name = "_btn5";
            this._btn5.Size = new System.Drawing.Size(30, 30);
            this._btn5.TabIndex = 4;
            this._btn5.Text = "5";
            this._btn5.Click += new EventHandler(Button_Click);
            // 
            // _btn2
            // 
            this._btn2.BackColor = System.Drawing.Color.Transparent;
            this._btn2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn2.Location = new System.Drawing.Point(310, 110);
            this._btn2.Name = "_btn2";
            this._btn2.Size = new System.Drawing.Size(30, 30);
            this._btn2.TabIndex = 1;
            this._btn2.Text = "2";
            this._btn2.Click += new EventHandler(Button_Click);
            // 
            // _btn17
            // 
            this._btn17.BackColor = System.Drawing.Color.Transparent;
            this._btn17.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn17.Location = new System.Drawing.Point(310, 410);
            this._btn17.Name = "_btn17";
            this._btn17.Size = new System.Drawing.Size(30, 30);
            this._btn17.TabIndex = 16;
            this._btn17.Text = "17";
            this._btn17.Click += new EventHandler(Button_Click);
            // 
            // _btn16
            // 
            this._btn16.BackColor = System.Drawing.Color.Transparent;
            this._btn16.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn16.Location = new System.Drawing.Point(410, 410);
            this._btn16.Name = "_btn16";
            this._btn16.Size = new System.Drawing.Size(30, 30);
            this._btn16.TabIndex = 15;
            this._btn16.Text = "16";
            this._btn16.Click += new EventHandler(Button_Click);
            // 
            // _btn15
            // 
            this._btn15.BackColor = System.Drawing.Color.Transparent;
            this._btn15.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn15.Location = new System.Drawing.Point(410, 310);
            this._btn15.Name = "_btn15";
            this._btn15.Size = new System.Drawing.Size(30, 30);
            this._btn15.TabIndex = 14;
            this._btn15.Tag = "";
            this._btn15.Text = "15";
            this._btn15.Click += new EventHandler(Button_Click);
            // 
            // _btn4
            // 
            this._btn4.BackColor = System.Drawing.Color.Transparent;
            this._btn4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn4.Location = new System.Drawing.Point(108, 308);
            this._btn4.Name = "_btn4";
            this._btn4.Size = new System.Drawing.Size(30, 30);
            this._btn4.TabIndex = 3;
            this._btn4.Text = "4";
            this._btn4.Click += new EventHandler(Button_Click);
            // 
            // _btn14
            // 
            this._btn14.BackColor = System.Drawing.Color.Transparent;
            this._btn14.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn14.Location = new System.Drawing.Point(410, 210);
            this._btn14.Name = "_btn14";
            this._btn14.Size = new System.Drawing.Size(30, 30);
            this._btn14.TabIndex = 13;
            this._btn14.Text = "14";
            this._btn14.Click += new EventHandler(Button_Click);
            // 
            // _btn3
            // 
            this._btn3.BackColor = System.Drawing.Color.Transparent;
            this._btn3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn3.Location = new System.Drawing.Point(311, 310);
            this._btn3.Name = "_btn3";
            this._btn3.Size = new System.Drawing.Size(30, 30);
            this._btn3.TabIndex = 2;
            this._btn3.Tag = "";
            this._btn3.Text = "3";
            this._btn3.Click += new EventHandler(Button_Click);
            // 
            // _btn7
            // 
            this._btn7.BackColor = System.Drawing.Color.Transparent;
            this._btn7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn7.Location = new System.Drawing.Point(10, 108);
            this._btn7.Name = "_btn7";
            this._btn7.Size = new System.Drawing.Size(30, 30);
            this._btn7.TabIndex = 6;
            this._btn7.Text = "7";
            this._btn7.Click += new EventHandler(Button_Click);
            // 
            // _btn13
            // 
            this._btn13.BackColor = System.Drawing.Color.Transparent;
            this._btn13.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn13.Location = new System.Drawing.Point(410, 110);
            this._btn13.Name = "_btn13";
            this._btn13.Size = new System.Drawing.Size(30, 30);
            this._btn13.TabIndex = 12;
            this._btn13.Text = "13";
            this._btn13.Click += new EventHandler(Button_Click);
            // 
            // _btn1
            // 
            this._btn1.BackColor = System.Drawing.Color.Transparent;
            this._btn1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn1.Location = new System.Drawing.Point(110, 110);
            this._btn1.Name = "_btn1";
            this._btn1.Size = new System.Drawing.Size(30, 30);
            this._btn1.TabIndex = 0;
            this._btn1.Tag = "";
            this._btn1.Text = "1";
            this._btn1.Click += new EventHandler(Button_Click);
            // 
            // _btn9
            // 
            this._btn9.BackColor = System.Drawing.Color.Transparent;
            this._btn9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn9.Location = new System.Drawing.Point(110, 10);
            this._btn9.Name = "_btn9";
            this._btn9.Size = new System.Drawing.Size(30, 30);
            this._btn9.TabIndex = 8;
            this._btn9.Text = "9";
            this._btn9.Click += new EventHandler(Button_Click);
            // 
            // _btn11
            // 
            this._btn11.BackColor = System.Drawing.Color.Transparent;
            this._btn11.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn11.Location = new System.Drawing.Point(311, 11);
            this._btn11.Name = "_btn11";
            this._btn11.Size = new System.Drawing.Size(30, 30);
            this._btn11.TabIndex = 10;
            this._btn11.Text = "11";
            this._btn11.Click += new EventHandler(Button_Click);
            // 
            // _btn6
            // 
            this._btn6.BackColor = System.Drawing.Color.Transparent;
            this._btn6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn6.Location = new System.Drawing.Point(10, 209);
            this._btn6.Name = "_btn6";
            this._btn6.Size = new System.Drawing.Size(30, 30);
            this._btn6.TabIndex = 5;
            this._btn6.Text = "6";
            this._btn6.Click += new EventHandler(Button_Click);
            // 
            // _btn8
            // 
            this._btn8.BackColor = System.Drawing.Color.Transparent;
            this._btn8.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this._btn8.Location = new System.Drawing.Point(10, 10);
            this._btn8.Name = "_btn8";
            this._btn8.Size = new System.Drawing.Size(30, 30);
            this._btn8.TabIndex = 7;
            this._btn8.Text = "8";
            this._btn8.Click += new EventHandler(Button_Click);
            // 
            // tbGridValue
            // 
            this.tbGridValue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbGridValue.Location = new System.Drawing.Point(194, 453);
            this.tbGridValue.Name = "tbGridValue";
            this.tbGridValue.Size = new System.Drawing.Size(60, 20);
            this.tbGridValue.TabIndex = 0;
            this.tbGridValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbGridValue_KeyDown);
            // 
            // lblEscape
            // 
            this.lblEscape.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblEscape.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.lblEscape.Location = new System.Drawing.Point(250, 456);
            this.lblEscape.Name = "lblEscape";
            this.lblEscape.Size = new System.Drawing.Size(300, 30);
            this.lblEscape.TabIndex = 23;
            this.lblEscape.Text = "Press ESC to exit, ENTER to set Grid#.";
            this.lblEscape.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGrid
            // 
            this.lblGrid.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGrid.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.lblGrid.Location = new System.Drawing.Point(105, 456);
            this.lblGrid.Name = "lblGrid";
            this.lblGrid.Size = new System.Drawing.Size(90, 35);
            this.lblGrid.TabIndex = 25;
            this.lblGrid.Text = "Grid#:";
            this.lblGrid.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // DlgSetGridNumber
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 525);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Controls.Add(this.lblGrid);
            this.Controls.Add(this.tbGridValue);
            this.Controls.Add(this.lblEscape);
            this.Controls.Add(this._panel);
            this.Name = "DlgSetGridNumberDlg";
            this.Text = "Grids";
            this._panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
