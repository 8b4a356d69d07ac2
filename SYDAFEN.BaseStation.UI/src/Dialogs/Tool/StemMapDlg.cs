/*
 * Maps each plottable tree of a plot as a dot at its X/Y offset from the plot centre, scaled to
 * fit the drawing area, with compass letters, plot and sub-plot circles and a scale key. The
 * constructor builds the tree list through StemMapLib and fixes the world extent, radii and
 * missing-dimension flag once. Draw then recomputes every tree's pixel position from those values,
 * the zoom and the pan offsets each time it runs. The panel's Paint event and DrawStemMapOnBitmap
 * both go through Draw, so pan and zoom set by keys also appear in a bitmap drawn afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.UI.Dialogs.Tool
{
    /// <summary>
    /// Maps the plot's trees around the integrated plot centre (north up) from their azimuth and
    /// distance, with the plot and sub-plot circles. 1 and 0 zoom in and out, the arrows pan, 2
    /// resets and 3 centres the plot centre. The same drawing goes onto a bitmap for the site
    /// navigation report.
    /// </summary>
    public class StemMapDlg : MetadataDialog
    {
        /// <summary>
        /// Each arrow press moves the drawing 25 pixels, and the offsets are clamped to ±5000
        /// pixels.
        /// </summary>
        private const int _PAN_INCREMENT_PIXELS = 25;
        private const int _PAN_MAX_PIXELS = 5000;
        private const int _PAN_MIN_PIXELS = -5000;

        private readonly StemMapLib _smLib = new StemMapLib();
        /// <summary>
        /// The constructor that takes arguments replaces this list with StemMapLib.BuildPlotList.
        /// Only the parameterless constructor keeps it empty, and Draw then uses a scale of 1 and
        /// draws just the compass letters and centre cross.
        /// </summary>
        private readonly List<StemMapLib.TreeMap> _treePlotList = new List<StemMapLib.TreeMap>();
        private readonly int _plotableTreeCount;
        private readonly int _treeCount;
        /// <summary>
        /// X is subtracted from the centre column and Y is added to the bottom-up centre row, so
        /// Left and Up move the drawing right and down on screen.
        /// </summary>
        private int _clientOffsetX;
        private int _clientOffsetY;
        private int _zoomFactor = 1;
        /// <summary>
        /// World extent in metres per axis: the larger of the trees' coordinate spread and the plot
        /// size, so the plot circle fits the drawing at zoom 1.
        /// </summary>
        private double _worldTotalX;
        private double _worldTotalY;
        private double _radius;
        private double _subPlotRadius;
        /// <summary>
        /// When set, the constructor stops before the radii and extent are set, OnLoad closes the
        /// dialog, and the bitmap draw leaves a blank white image.
        /// </summary>
        private readonly bool _missingPlotDimensions;
        private Panel _panel;
        private Label _lblCommand;

        public StemMapDlg()
        {
        }

        public StemMapDlg(IDomainProcessor domainProcessor,
                          IDataGlobal dataGlobal,
                          IGlobal global,
                          IWaitCursor waitCursor,
                          IToolTipChange toolTip,
                          ILookupCache lookupCache,
                          IActiveView activeView,
                          IViewMetadataProvider viewMetadataProvider,
                          IIdSelfTrackingCollection<TreeDetailVm> treeDetails,
                          Guid? currentTreeId,
                          bool useAll)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            ControlBox = true;
            _treePlotList = _smLib.BuildPlotList(treeDetails, currentTreeId, useAll);
            _plotableTreeCount = _treePlotList.Count;
            // Counts distinct tree ids among all details, so a tree with several detail rows
            // counts once; this is the "out of" figure shown beside the plottable count.
            _treeCount = treeDetails.Select(td => td.TreeId).Distinct().Count();

            if (_treePlotList.Count > 0)
            {
                // The plot comes from the first detail, so its PlotId must have a value or .Value
                // throws; the other details' plots are not checked.
                var plotCluster = _Global.GetPlotCluster(treeDetails.First().PlotId.Value);
                // A fixed plot needs its shape and size to draw its circle.
                if (!plotCluster.IsVariableRadius &&
                    (plotCluster.PlotShape.IsNullOrWhiteSpace() ||
                     (plotCluster.PlotShape == "CI" && plotCluster.PlotRadius == null) ||
                     (plotCluster.PlotShape != "CI" && plotCluster.PlotLength == null && plotCluster.PlotWidth == null)))
                {
                    _missingPlotDimensions = true;
                    return;
                }

                double plotSize;
                if (plotCluster.IsVariableRadius)
                {
                    // A variable-radius plot has no stored size, so a fixed 20 is used for the
                    // circle and the extent.
                    plotSize = 20;
                }
                else if (plotCluster.PlotShape == "CI")
                {
                    // Shape CI uses the stored radius; for example, radius 10 gives a plotSize of
                    // 20, and _radius below becomes 10 again.
                    plotSize = (double)plotCluster.PlotRadius * 2;
                }
                else
                {
                    // The diagonal of the rectangle, or the one side given.
                    var length = (double)(plotCluster.PlotLength ?? 0);
                    var width = (double)(plotCluster.PlotWidth ?? 0);
                    // For example, length 20 and width 10 give √500 ≈ 22.36 and a drawn radius of
                    // about 11.18; with only a width of 10 the size is 10.
                    plotSize = Math.Sqrt(length * length + width * width);
                }

                _subPlotRadius = plotCluster.IsVariableRadius ? 5.64f : 9f;
                _radius = plotSize / 2D;
                // For example, tree X values from -8 to 10 give a spread of 18, which a plot size
                // of 22.36 overrides; Draw takes the smaller of the two per-axis fit scales.
                _worldTotalX = Math.Max(_treePlotList.Max(t => t._XInitial) - _treePlotList.Min(t => t._XInitial), plotSize);
                _worldTotalY = Math.Max(_treePlotList.Max(t => t._YInitial) - _treePlotList.Min(t => t._YInitial), plotSize);
            }
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            _panel = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, Name = "panel" };
            _panel.Paint += (s, e) => Draw(e.Graphics, _panel.Width, _panel.Height);
            _lblCommand = new Label { Dock = DockStyle.Bottom, Height = 20, Name = "lblCommand" };
            Controls.Add(_panel);
            Controls.Add(_lblCommand);
            ClientSize = new Size(600, 620);
            KeyPreview = true;
            KeyUp += OnStemMapKeyUp;
            Name = "StemMapDlg";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            if (_missingPlotDimensions)
            {
                Close();
                Msg.Info("Plot shape and dimensions must be set before the map can be displayed", "Missing Plot Dimensions");
                return;
            }

            _lblCommand.Text = $"There are {_plotableTreeCount:d} plotable trees out of {_treeCount:d}";
        }

        /// <summary>
        /// Draws the map onto the bitmap and gives the number of trees plotted.
        /// </summary>
        public Bitmap DrawStemMapOnBitmap(Bitmap bitmap, out int treeCount)
        {
            // The count includes trees that DrawTree skips for having no data; with missing
            // dimensions the image is only cleared and 0 is reported.
            treeCount = _missingPlotDimensions ? 0 : _treePlotList.Count;
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                if (!_missingPlotDimensions)
                {
                    Draw(g, bitmap.Width, bitmap.Height);
                }
            }

            return bitmap;
        }

        private static double Truncate(double value)
        {
            // Rounds toward zero, so Draw's +0.5 rounds positive values to nearest but not
            // negative ones: 64.6 + 0.5 = 65.1 → 65, while -64.6 + 0.5 = -64.1 → -64.
            return value < 0 ? Math.Ceiling(value) : Math.Floor(value);
        }

        private void Draw(Graphics g, int width, int height)
        {
            // Gives pixels per metre with a 20-pixel margin on each side, using the tighter axis;
            // for example, a 600×600 panel and a 22.36-metre extent give 560 / 22.36 ≈ 25.0.
            var scale = _treePlotList.Count > 0 ? Math.Min((width - 40) / _worldTotalX, (height - 40) / _worldTotalY) : 1;
            // ipcX is the screen column of the plot centre, and ipcY is a bottom-up row that each
            // drawing call turns into a screen row as height minus it, which puts north at the
            // top.
            var ipcX = width / 2 - _clientOffsetX;
            var ipcY = height / 2 + _clientOffsetY;
            foreach (var tree in _treePlotList)
            {
                // Positions are written onto the shared tree objects for DrawTree to read; for
                // example, X 3.2 m at scale 25 and zoom 2 gives (80 + 0.5) × 2 = 161 pixels right
                // of centre.
                tree._XMapped = (int)Truncate((tree._XInitial * scale + 0.5) * _zoomFactor) + ipcX;
                tree._YMapped = (int)Truncate((tree._YInitial * scale + 0.5) * _zoomFactor) + ipcY;
            }

            using (var penRed = new Pen(Color.Red, 2.0f))
            using (var penBlack = new Pen(Color.Black))
            using (var penDashed = new Pen(Color.Red) { DashStyle = DashStyle.Dash })
            using (var brushUnmeasured = new SolidBrush(Color.BurlyWood))
            using (var brushMeasured = new SolidBrush(Color.Green))
            using (var currentBrush = new SolidBrush(Color.Blue))
            using (var outOfPlotBrush = new SolidBrush(Color.Red))
            using (var fontBrush = new SolidBrush(Color.Black))
            using (var font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular))
            {
                g.DrawString("N", font, fontBrush, ipcX - 6, 7);
                g.DrawString("E", font, fontBrush, width - 20, height - ipcY - 7);
                g.DrawString("S", font, fontBrush, ipcX - 6, height - 22);
                g.DrawString("W", font, fontBrush, 5, height - ipcY - 7);
                g.DrawLine(penRed, ipcX - 10, height - ipcY, ipcX + 10, height - ipcY);
                g.DrawLine(penRed, ipcX, height - (ipcY - 10), ipcX, height - (ipcY + 10));

                if (_treePlotList.Count > 0)
                {
                    // Circle diameters use the same scale, rounding and zoom as tree positions, so
                    // trees and circles line up; for example, radius 10 at 25 px/m and zoom 1
                    // gives trunc(500.5) = 500.
                    var spw = (int)Truncate((_subPlotRadius * 2.0 * scale + 0.5) * _zoomFactor);
                    var spy = height - ipcY - spw / 2;
                    g.DrawEllipse(penDashed, ipcX - spw / 2, spy, spw, spw);
                    var w = (int)Truncate((_radius * 2.0 * scale + 0.5) * _zoomFactor);
                    var y = height - ipcY - w / 2;
                    g.DrawEllipse(penDashed, ipcX - w / 2, y, w, w);
                    g.DrawLine(penDashed, 20, height - ipcY, width - 20, height - ipcY);
                    g.DrawLine(penDashed, ipcX, 20, ipcX, height - 20);
                    g.DrawString($"{_subPlotRadius:f2}m.", font, fontBrush, ipcX - 16, spy - 14);
                    g.DrawString($"{_radius:f2}m.", font, fontBrush, ipcX - 16, y - 14);

                    // The scale key: 25 metres at zoom 1.
                    var keyX = 5;
                    var keyY = height - 8;
                    // The bar follows the fit scale but not _zoomFactor, so its length stays the
                    // same while zooming.
                    var keyEnd = keyX + (int)Truncate(25 * scale + 0.5);
                    g.DrawLine(penBlack, keyX, keyY - 5, keyX, keyY + 5);
                    g.DrawLine(penBlack, keyEnd, keyY - 5, keyEnd, keyY + 5);
                    g.DrawLine(penBlack, keyX, keyY, keyEnd, keyY);
                    g.DrawString($"{_PAN_INCREMENT_PIXELS / (float)_zoomFactor:f2} m.", font, fontBrush, keyEnd + 2, keyY - 14);
                }

                foreach (var tree in _treePlotList)
                {
                    // The current tree is blue and a tree flagged out of plot is red, with a null
                    // flag counting as in plot. A tree of the site visit open in _Global is
                    // burlywood, and a tree of any other visit is green.
                    var brush = !tree._IsCurrentTree && tree._IsOutOfPlot != true
                        ? (tree._SiteVisitId == _Global?.SiteVisitId ? brushUnmeasured : brushMeasured)
                        : (tree._IsCurrentTree ? currentBrush : outOfPlotBrush);
                    DrawTree(g, height, brush, tree, font, fontBrush);
                }

                // The current tree is drawn last so no other tree covers it.
                DrawTree(g, height, currentBrush, _treePlotList.FirstOrDefault(t => t._IsCurrentTree), font, fontBrush);
            }
        }

        /// <summary>
        /// Skips a null tree, as when no current tree exists, or one without data; the 10-pixel dot
        /// is centred on the mapped point with the number 8 pixels up and right.
        /// </summary>
        private static void DrawTree(Graphics g, int height, Brush brush, StemMapLib.TreeMap tree, Font font, Brush fontBrush)
        {
            if (tree == null || !tree._HasData)
            {
                return;
            }

            g.FillEllipse(brush, tree._XMapped - 5, height - (tree._YMapped + 5), 10, 10);
            g.DrawString($"{tree._Number:d}", font, fontBrush, tree._XMapped + 8, height - (tree._YMapped + 8));
        }

        /// <summary>
        /// KeyPreview routes keys to the form first; every handled key repaints the panel, while
        /// any other key returns without a repaint.
        /// </summary>
        private void OnStemMapKeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.D1:
                    // Zoom steps up by one, to at most 75; the label shows the cap once it is
                    // reached.
                    _zoomFactor = Math.Min(_zoomFactor + 1, 75);
                    _lblCommand.Text = _zoomFactor == 75 ? "Zoom at maximum 75 times" : $"Zoom {_zoomFactor:d} times";
                    break;
                case Keys.D0:
                    _zoomFactor = Math.Max(_zoomFactor - 1, 1);
                    _lblCommand.Text = _zoomFactor == 1 ? "Zoom Off" : $"Zoom {_zoomFactor:d} times";
                    break;
                case Keys.D2:
                    _clientOffsetX = _clientOffsetY = 0;
                    _zoomFactor = 1;
                    _lblCommand.Text = "Reset to Home";
                    break;
                // Re-centres but keeps the zoom, unlike 2.
                case Keys.D3:
                    _clientOffsetX = _clientOffsetY = 0;
                    _lblCommand.Text = "Centred IPC";
                    break;
                case Keys.Left:
                    _clientOffsetX = Math.Max(_clientOffsetX - _PAN_INCREMENT_PIXELS, _PAN_MIN_PIXELS);
                    break;
                case Keys.Right:
                    _clientOffsetX = Math.Min(_clientOffsetX + _PAN_INCREMENT_PIXELS, _PAN_MAX_PIXELS);
                    break;
                case Keys.Up:
                    _clientOffsetY = Math.Max(_clientOffsetY - _PAN_INCREMENT_PIXELS, _PAN_MIN_PIXELS);
                    break;
                case Keys.Down:
                    _clientOffsetY = Math.Min(_clientOffsetY + _PAN_INCREMENT_PIXELS, _PAN_MAX_PIXELS);
                    break;
                default:
                    return;
            }

            _panel.Invalidate();
        }
    }
}
