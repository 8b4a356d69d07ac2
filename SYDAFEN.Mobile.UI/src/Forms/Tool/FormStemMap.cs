/*
 * Draws a stem map of the trees in one plot measurement and lets the user zoom and pan it from the
 * keypad. The constructor keeps the tree details of the chosen measurement type. OnLoad turns them
 * into a plot list and derives the world extent and plot dimensions from the plot cluster. Each
 * repaint of the panel recomputes the centre, scale and screen positions, then draws the axes,
 * plot circles, a scale bar and the trees. Key presses only change the shared pan offsets and zoom
 * factor and invalidate the panel, so all drawing happens in the paint handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using System.Drawing.Drawing2D;
using SYDAFEN.Common.UI.Dialogs;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Metadata.Core;

namespace SYDAFEN.Mobile.UI.Forms.Tool
{
    public partial class FormStemMap : SYDAFEN.Common.UI.Forms.MetadataForm
    {
        /// <summary>
        /// Each arrow press moves the view by 25 pixels, and a pan offset is held within 5000
        /// pixels either way.
        /// </summary>
        private const int _PAN_INCREMENT_PIXELS = 25;
        private const int _PAN_MAX_PIXELS = 5000;
        private const int _PAN_MIN_PIXELS = -5000;
        private readonly StemMapLib _smLib = new StemMapLib();
        private readonly IIdSelfTrackingCollection<TreeDetailVm> _treeDetails;


        /// <summary>
        /// Panel centre in pixels, reset on every paint so it follows the panel's current size.
        /// </summary>
        private int _clientCenterX;
        private int _clientCenterY;
        /// <summary>
        /// Pan offsets in pixels, changed by the arrow keys and cleared by keys 2 and 3.
        /// </summary>
        private int _clientOffsetX;
        private int _clientOffsetY;
        /// <summary>
        /// Pixels per world unit at zoom 1, fitted so that whichever span needs more room fills the
        /// panel less a 20 pixel margin on each side.
        /// </summary>
        private double _clientScale;
        /// <summary>
        /// Screen position of the world origin after panning; Y counts up from the panel bottom and
        /// is flipped when drawn.
        /// </summary>
        private int _ipcX;
        private int _ipcY;
        private List<StemMapLib.TreeMap> _treePlotList;

        /// <summary>
        /// Extent of the tree coordinates; the totals are the spans, never less than the plot size
        /// so the plot boundary fits.
        /// </summary>
        private double _worldMaxX;
        private double _worldMaxY;
        private double _worldMinX;
        private double _worldMinY;
        private double _worldTotalX;
        private double _worldTotalY;

        /// <summary>
        /// Plot and sub-plot radii in world units, drawn as dashed circles and labelled in metres.
        /// </summary>
        private double _radius;
        private double _subPlotRadius;
        /// <summary>
        /// Multiplier on top of _clientScale, kept between 1 and 75.
        /// </summary>
        private int _zoomFactor = 1;

        public FormStemMap()
        {
            InitializeComponent();
        }

        public FormStemMap(IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            ILookupCache lookupCache,
            IActiveView activeView,
            IViewMetadataProvider viewMetadataProvider,
            PlotMeasurementType plotMeasurementType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, lookupCache, activeView, viewMetadataProvider)
        {
            // Only tree details of the requested measurement type are kept; the map, the plot
            // cluster lookup and the status counts all use this set.
            _treeDetails =
                global.TreeDetails.Where(
                    td => td.PlotMeasurementType == plotMeasurementType)
                    .ToIdSelfTrackingCollection(false);
        }

        #region Private Methods

        private void CalculateScreenCoordinates()
        {
            // A positive X offset moves the origin left and a positive Y offset moves it up, so
            // panning right or down shifts the drawing left or up.
            _ipcX = _clientCenterX - _clientOffsetX;
            _ipcY = _clientCenterY + _clientOffsetY;
            foreach (var tree in _treePlotList)
            {
                // The +0.5 is added before zooming, so it is scaled too: x = 3, scale 10, zoom 2
                // gives (30 + 0.5) × 2 = 61, plus _ipcX; Truncate then drops any fraction toward
                // zero.
                tree._XMapped = (int)Truncate((tree._XInitial*_clientScale + 0.5)*_zoomFactor) + _ipcX;
                tree._YMapped = (int)Truncate((tree._YInitial*_clientScale + 0.5)*_zoomFactor) + _ipcY;
            }
        }

        private void CalculateWorldScales()
        {
            // Example: a 240 × 277 panel with a 20 by 20 span gives min(200/20, 237/20) = 10
            // pixels per unit. The world totals are only set when OnLoad finds plotable trees.
            _clientScale = Math.Min((panel.Width - 40)/_worldTotalX, (panel.Height - 40)/_worldTotalY);
        }

        protected override void Initialize()
        {
            // Controls are built here before the base class initialises, as the parameterless
            // constructor also does directly.
            InitializeComponent();
            base.Initialize();
        }


        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // The current tree's id goes to the list builder when there is one, otherwise null.
            _treePlotList = _smLib.BuildPlotList(_treeDetails, _Global.TreeDetail == null ? null : (Guid?) _Global.TreeDetail.TreeId, false);

            // With no plotable trees the extents, radii and totals stay zero, and only the status
            // count is shown.
            if (_treePlotList.Count > 0)
            {
                _worldMaxX = _treePlotList.Max(t => t._XInitial);
                _worldMaxY = _treePlotList.Max(t => t._YInitial);
                _worldMinX = _treePlotList.Min(t => t._XInitial);
                _worldMinY = _treePlotList.Min(t => t._YInitial);

                // The cluster is looked up from the first kept tree detail's PlotId; .Value throws
                // if that id is null.
                var plotCluster = _Global.GetPlotCluster((_treeDetails.First().PlotId).Value);

                if (!plotCluster.IsVariableRadius)
                {
                    // A fixed-radius plot needs a shape, and then a radius for a circle (CI), or a
                    // length or a width for any other shape.
                    if (plotCluster.PlotShape.IsNullOrWhiteSpace() ||
                        (plotCluster.PlotShape == "CI" && plotCluster.PlotRadius == null) ||
                        (plotCluster.PlotShape != "CI" && plotCluster.PlotLength == null && plotCluster.PlotWidth == null))
                    {
                        // The form closes and the rest of the setup, including the status line, is
                        // skipped.
                        Close();
                        SYDAFEN.Common.UI.Textboxes.Msg.Info("Plot shape and dimensions must be set before the map can be displayed", "Missing Plot Dimensions");
                        return;
                    }
                }

                double plotSize;
                // plotSize is the span the plot needs: 20 for variable radius, the diameter for a
                // circle, and the diagonal for other shapes, e.g. 20 × 30 gives √1300 ≈ 36.06;
                // with only one side set, it is that side's length.
                if (plotCluster.IsVariableRadius)
                {
                    plotSize = 20;
                }
                else
                {
                    if (plotCluster.PlotShape == "CI")
                    {
                        plotSize = (double)plotCluster.PlotRadius * 2;
                    }
                    else
                    {
                        if (plotCluster.PlotLength != null && plotCluster.PlotWidth != null)
                        {
                            plotSize = Math.Sqrt((double)(((plotCluster.PlotLength * plotCluster.PlotLength) + (plotCluster.PlotWidth * plotCluster.PlotWidth))));
                        }
                        else if (plotCluster.PlotLength != null)
                        {
                            plotSize = Math.Sqrt((double)(plotCluster.PlotLength * plotCluster.PlotLength));
                        }
                        else
                        {
                            plotSize = Math.Sqrt((double)(plotCluster.PlotWidth * plotCluster.PlotWidth));
                        }
                    }
                }

                // The sub-plot radius is fixed at 5.64 for variable radius and 9 otherwise; the
                // plot radius is half the span.
                _subPlotRadius = plotCluster.IsVariableRadius ? 5.64f : 9f;
                _radius = plotSize / 2D;

                _worldTotalX = Math.Max(_worldMaxX - _worldMinX, plotSize);
                _worldTotalY = Math.Max(_worldMaxY - _worldMinY, plotSize);
            }

            // The second count is of distinct TreeIds, so repeated details of one tree count once.
            ShowStatus(string.Format("There are {0:d} plotable trees out of {1:d}", _treePlotList.Count, _treeDetails.Select(td => td.TreeId).Distinct().Count()));
        }

        private void PanDown()
        {
            // The assignment inside Math.Min adds 25 first, and the result is capped at 5000;
            // every pan helper updates the status and then repaints.
            _clientOffsetY = Math.Min(_clientOffsetY = _clientOffsetY + _PAN_INCREMENT_PIXELS, _PAN_MAX_PIXELS);
            ShowPanStatus(_clientOffsetY, "Down");
            panel.Invalidate();
        }

        private void PanLeft()
        {
            // Subtracts 25 and floors the result at -5000.
            _clientOffsetX = Math.Max(_clientOffsetX = _clientOffsetX - _PAN_INCREMENT_PIXELS, _PAN_MIN_PIXELS);
            ShowPanStatus(_clientOffsetX, "Left");
            panel.Invalidate();
        }

        private void PanRight()
        {
            _clientOffsetX = Math.Min(_clientOffsetX = _clientOffsetX + _PAN_INCREMENT_PIXELS, _PAN_MAX_PIXELS);
            ShowPanStatus(_clientOffsetX, "Right");
            panel.Invalidate();
        }

        private void PanUp()
        {
            _clientOffsetY = Math.Max(_clientOffsetY = _clientOffsetY - _PAN_INCREMENT_PIXELS, _PAN_MIN_PIXELS);
            ShowPanStatus(_clientOffsetY, "Up");
            panel.Invalidate();
        }

        private void SetCentrePoint()
        {
            _clientCenterX = panel.Width/2;
            _clientCenterY = panel.Height/2;
        }


        private void ShowPanStatus(int offset, string direction)
        {
            // A zero offset leaves the status unchanged. Metres are the pixel offset divided by
            // _clientScale, shown as 0 when that scale truncates to zero.
            if (offset != 0)
            {
                ShowStatus(string.Format("Pan {0} {1:f0} metres", direction, (int)Truncate(_clientScale) == 0 ? 0 : offset/_clientScale));
            }
        }

        private void ShowStatus(string msg)
        {
            lblCommand.Text = msg;
        }

        /// <summary>
        /// Runs on KeyUp of the whole form, which gets keys before its controls because KeyPreview
        /// is on. Key 2 resets pan and zoom, key 3 re-centres but keeps the zoom, and unlisted keys
        /// do nothing.
        /// </summary>
        private void StemMap_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.D1:
                    ZoomIn();
                    break;
                case Keys.D0:
                    ZoomOut();
                    break;
                case Keys.D2:
                    _clientOffsetX = 0;
                    _clientOffsetY = 0;
                    _zoomFactor = 1;
                    panel.Invalidate();
                    ShowStatus("Reset to Home");
                    break;
                case Keys.D3:
                    _clientOffsetX = 0;
                    _clientOffsetY = 0;
                    panel.Invalidate();
                    ShowStatus("Centred IPC");
                    break;
                case Keys.Left:
                    PanLeft();
                    break;
                case Keys.Right:
                    PanRight();
                    break;
                case Keys.Up:
                    PanUp();
                    break;
                case Keys.Down:
                    PanDown();
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Rounds toward zero: 2.7 gives 2 and -2.7 gives -2.
        /// </summary>
        private double Truncate(double dValue)
        {
            if (dValue < 0)
            {
                return Math.Ceiling(dValue);
            }
            return Math.Floor(dValue);
        }

        private void ZoomIn()
        {

            // Adds one and then caps at 75, so further presses at the cap keep reporting the
            // maximum.
            _zoomFactor = Math.Min(_zoomFactor = _zoomFactor + 1, 75);
            if(_zoomFactor == 75 ) { 
                ShowStatus(string.Format("Zoom at maximum {0:d} times", 75));
            } else {
                ShowStatus(string.Format("Zoom {0:d} times", _zoomFactor));
            }
            panel.Invalidate();
        }

        private void ZoomOut()
        {
            // Floors at 1, the fitted scale, where the status reads Zoom Off.
            _zoomFactor = Math.Max(_zoomFactor = _zoomFactor - 1, 1);
            if(_zoomFactor == 1)
            {
                ShowStatus("Zoom Off");
            } else
            {
                ShowStatus(string.Format("Zoom {0:d} times", _zoomFactor));
            }
            panel.Invalidate();
        }

        #endregion

        #region Event Handlers

        private void DrawTree(Graphics g, SolidBrush brush, StemMapLib.TreeMap tree, Font font, SolidBrush fontBrush)
        {
            // Null comes from the FirstOrDefault call in panel_Paint when no tree is current;
            // trees without data are not drawn.
            if (tree == null || !tree._HasData) return;


            // A 10 pixel dot centred on the mapped point, with Y flipped because mapped Y grows
            // upward; the tree number sits 8 pixels to the upper right.
            g.FillEllipse(brush, tree._XMapped - 5, panel.Height - (tree._YMapped + 5), 10, 10);
            g.DrawString(string.Format("{0:d}", tree._Number), font, fontBrush, tree._XMapped + 8, panel.Height - (tree._YMapped + 8));
        }

        private void panel_Paint(object sender, PaintEventArgs e)
        {
            // The form's own paint runs first, with the panel's paint arguments.
            OnPaint(e);

            // Centre, scale and positions are recomputed on every paint so that resizes, pans and
            // zooms all show; the order matters because each step reads fields set by the one
            // before.
            SetCentrePoint();
            CalculateWorldScales();
            CalculateScreenCoordinates();

            var g = e.Graphics;
            var penRed = new Pen(Color.Red, 2.0f);
            var penBlack = new Pen(Color.Black);
            var brushUnmeasured = new SolidBrush(Color.BurlyWood);
            var brushMeasured = new SolidBrush(Color.Green);
            var fontBrush = new SolidBrush(Color.Black);
            var currentBrush = new SolidBrush(Color.Blue);
            var outOfPlotBrush = new SolidBrush(Color.Red);
            var font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);

            // Compass letters and a red cross mark the origin; N and S follow it sideways, E and W
            // follow it up and down.
            g.DrawString("N", font, fontBrush, _ipcX - 6, 7);
            g.DrawString("E", font, fontBrush, panel.Width - 20, panel.Height - _ipcY - 7);
            g.DrawString("S", font, fontBrush, _ipcX - 6, panel.Height - 22);
            g.DrawString("W", font, fontBrush, 5, panel.Height - _ipcY - 7);
            g.DrawLine(penRed, _ipcX - 10, panel.Height - _ipcY, _ipcX + 10, panel.Height - _ipcY);
            g.DrawLine(penRed, _ipcX, panel.Height - (_ipcY - 10), _ipcX, panel.Height - (_ipcY + 10));
            var penDashed = new Pen(Color.Red);
            penDashed.DashStyle = DashStyle.Dash;

            if (_treePlotList.Count > 0)
            {
                // draw sub-plot circle
                int spw = (int)Truncate((_subPlotRadius*2.0*_clientScale + 0.5)*_zoomFactor);
                // The diameter uses the same +0.5-then-zoom rounding as the trees, and the
                // bounding square starts half a diameter from the origin.
                int spx = _ipcX - spw / 2;
                int spy = panel.Height - _ipcY - spw / 2;
                g.DrawEllipse(penDashed, spx, spy, spw, spw);

                // draw plot boundary circle
                int w = (int)Truncate((_radius * 2.0 * _clientScale + 0.5) * _zoomFactor);
                int x = _ipcX - w / 2;
                int y = panel.Height - _ipcY - w / 2;
                g.DrawEllipse(penDashed, x, y, w, w);

                // draw horizontal axis
                g.DrawLine(penDashed, 20, panel.Height - _ipcY, panel.Width - 20, panel.Height - _ipcY);

                // draw vertical axis
                g.DrawLine(penDashed, _ipcX, 20, _ipcX, panel.Height - 20);

                // Each radius label sits 14 pixels above the top of its circle.
                g.DrawString(string.Format("{0:f2}m.", _subPlotRadius), font, fontBrush, _ipcX - 16, spy - 14);
                g.DrawString(string.Format("{0:f2}m.", _radius), font, fontBrush, _ipcX - 16, y - 14);

                //draw key
                int localkeywidthx = 5;
                int localkeywidthy = panel.Height - 8;

                // The scale bar is 25 world units at the zoom 1 scale, e.g. 125 pixels at scale 5;
                // its label divides 25 by the zoom, so at zoom 5 it reads 5.00 m.
                int pixelWidth = localkeywidthx + (int)(Truncate(25 * _clientScale + 0.5));

                g.DrawLine(penBlack, localkeywidthx, localkeywidthy - 5, localkeywidthx, localkeywidthy + 5);
                g.DrawLine(penBlack, pixelWidth, localkeywidthy - 5, pixelWidth, localkeywidthy + 5);
                g.DrawLine(penBlack, localkeywidthx, localkeywidthy, pixelWidth, localkeywidthy);
                var metresPerKey = _PAN_INCREMENT_PIXELS / (float)_zoomFactor;
                g.DrawString(string.Format("{0:f2} m.", metresPerKey), font, fontBrush, pixelWidth + 2, localkeywidthy - 14);


            }

            foreach (StemMapLib.TreeMap tree in _treePlotList)
            {
                SolidBrush bt;
                // Trees that are neither current nor out of plot are BurlyWood when their site
                // visit is the current one and green otherwise; a null out-of-plot flag counts as
                // in plot.
                if (!tree._IsCurrentTree && tree._IsOutOfPlot != true)
                {
                    bt = tree._SiteVisitId == _Global.SiteVisitId ? brushUnmeasured : brushMeasured;
                }
                else
                {
                    // Current trees are blue and out-of-plot trees red.
                    bt = tree._IsCurrentTree ? currentBrush : outOfPlotBrush;
                }
                DrawTree(g, bt, tree, font, fontBrush);
            }

            // The current tree is drawn again last so its dot and number end up on top.
            DrawTree(g, currentBrush, _treePlotList.FirstOrDefault(t => t._IsCurrentTree), font, fontBrush);

            // All pens, brushes and the font are created on each paint and disposed here.
            brushUnmeasured.Dispose();
            brushMeasured.Dispose();
            fontBrush.Dispose();
            penRed.Dispose();
            penBlack.Dispose();
            penDashed.Dispose();
            outOfPlotBrush.Dispose();
            font.Dispose();
            currentBrush.Dispose();
        }
        #endregion
    }

}
