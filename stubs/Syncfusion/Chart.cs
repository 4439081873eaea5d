// Stand-in for the Syncfusion web chart (Syncfusion.Web.UI.WebControls.Chart and the types it uses), a
// paid library that cannot be had here. A chart renderer is not rebuilt: this plain stand-in has the members
// WPT_Graph uses and draws the bound series as lines on a System.Drawing image, written to a temporary
// file under the site and shown with an <img>, with an image map of tool tips when ShowToolTips is set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Windows.Forms.Chart;

namespace Syncfusion.Drawing
{
    public enum GradientStyle { Vertical }

    public class BrushInfo
    {
        /// <summary>
        /// The gradient style and fore colour are dropped and only the back colour is kept, so
        /// where Syncfusion paints a gradient this stub paints a flat fill of the back colour.
        /// </summary>
        public BrushInfo(GradientStyle style, Color foreColor, Color backColor)
        {
            BackColor = backColor;
        }

        public Color BackColor { get; private set; }
    }
}

namespace Syncfusion.Web.UI
{
    public enum ImageProviderOutputFormat { Jpeg }
}

namespace Syncfusion.Web.UI.WebControls.Shared
{
    public class CallbackEventArgs : EventArgs { }
}

namespace Syncfusion.Windows.Forms.Chart
{
    public enum ChartColorPalette { Default, Custom }
    public enum ChartLegendRepresentationType { SeriesGroup }
    public enum ChartAxisRangeType { Auto, Set }
    public enum ChartValueType { Double, DateTime }
    public enum ChartLabelIntersectAction { None }
    public enum ChartOrientation { Horizontal, Vertical }
    public enum ChartSeriesType { Line }
    public enum ChartSymbolShape { None, Circle }

    public class MinMaxInfo
    {
        public MinMaxInfo(double min, double max, double interval)
        {
            Min = min;
            Max = max;
            Interval = interval;
        }

        public double Min { get; private set; }
        public double Max { get; private set; }
        public double Interval { get; private set; }
    }

    public class ChartLineInfo
    {
        public Color ForeColor { get; set; }
        public DashStyle DashStyle { get; set; }
    }

    public class ChartAxis
    {
        public ChartAxis()
        {
            GridLineType = new ChartLineInfo { ForeColor = Color.LightGray };
            LineType = new ChartLineInfo { ForeColor = Color.Black };
            DrawGrid = true;
            ZoomFactor = 1;
        }

        public ChartLineInfo GridLineType { get; private set; }
        public ChartLineInfo LineType { get; private set; }
        public Color TickColor { get; set; }
        public bool HidePartialLabels { get; set; }
        public string Title { get; set; }
        public ChartAxisRangeType RangeType { get; set; }
        public MinMaxInfo Range { get; set; }
        public Size TickSize { get; set; }
        public Size SmallTickSize { get; set; }
        public ChartValueType ValueType { get; set; }
        public bool LabelRotate { get; set; }
        public float LabelRotateAngle { get; set; }
        public StringAlignment LabelAlignment { get; set; }
        public ChartLabelIntersectAction LabelIntersectAction { get; set; }
        public Font Font { get; set; }
        public double ZoomFactor { get; set; }
        public bool OpposedPosition { get; set; }
        public ChartOrientation Orientation { get; set; }
        public bool DrawGrid { get; set; }
    }

    /// <summary>The points of a series: X as a double (an OLE date for date axes), Y values.</summary>
    public interface IChartSeriesModel
    {
        int Count { get; }
        double GetX(int xIndex);
        double[] GetY(int xIndex);
        bool GetEmpty(int xIndex);
    }

    public class ChartBorderInfo
    {
        public Color Color { get; set; }
    }

    public class ChartSymbolInfo
    {
        public ChartSymbolInfo()
        {
            Border = new ChartBorderInfo();
        }

        public Size Size { get; set; }
        public ChartSymbolShape Shape { get; set; }
        public Color Color { get; set; }
        public ChartBorderInfo Border { get; private set; }

        public void ResetColor()
        {
            Color = Color.Empty;
        }
    }

    public class ChartStyleInfo
    {
        public ChartStyleInfo()
        {
            Symbol = new ChartSymbolInfo();
        }

        public ChartSymbolInfo Symbol { get; private set; }
        public bool DisplayText { get; set; }
        public string ToolTip { get; set; }
    }

    public class ChartPrepareStyleInfoEventArgs : EventArgs
    {
        public ChartPrepareStyleInfoEventArgs(int index)
        {
            Index = index;
            Style = new ChartStyleInfo();
        }

        public int Index { get; private set; }
        public ChartStyleInfo Style { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void ChartPrepareStyleInfoHandler(object sender, ChartPrepareStyleInfoEventArgs args);

    public class ChartFormatAxisLabelEventArgs : EventArgs
    {
        public ChartFormatAxisLabelEventArgs(ChartOrientation orientation, double value)
        {
            AxisOrientation = orientation;
            Value = value;
        }

        public ChartOrientation AxisOrientation { get; private set; }
        public double Value { get; private set; }
        public string Label { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ChartFormatAxisLabelEventHandler(object sender, ChartFormatAxisLabelEventArgs e);

    public class ChartSeries
    {
        /// <summary>
        /// The series type is not stored: every series is drawn as a line with small dots, whatever
        /// type or Symbol style is set, unlike Syncfusion, which draws each series by its type.
        /// </summary>
        public ChartSeries(string name, ChartSeriesType type)
        {
            Text = name;
            Style = new ChartStyleInfo();
        }

        public string Text { get; private set; }
        public ChartAxis YAxis { get; set; }
        public IChartSeriesModel SeriesModel { get; set; }
        public ChartStyleInfo Style { get; private set; }
        public Color BackColor { get; internal set; }
        public string PointsToolTipFormat { get; set; }
        public event ChartPrepareStyleInfoHandler PrepareStyle;

        /// <summary>The tool tip of a point, as the PrepareStyle handlers make it.</summary>
        internal string ToolTipOf(int index)
        {
            ChartPrepareStyleInfoEventArgs args = new ChartPrepareStyleInfoEventArgs(index);
            if (PrepareStyle != null)
                PrepareStyle(this, args);
            return args.Style.ToolTip;
        }
    }
}

namespace Syncfusion.Web.UI.WebControls.Chart
{
    public class ChartWebRegionMouseArgs : EventArgs { }
    public class DrillUpDownEventArg : EventArgs { }

    public class ChartLegend
    {
        public string Text { get; set; }
        public bool Visible { get; set; }
        public ChartLegendRepresentationType RepresentationType { get; set; }
        public bool ShowSymbol { get; set; }
    }

    public class ChartAreaInfo
    {
        public ChartAreaInfo()
        {
            Axes = new List<ChartAxis>();
        }

        public Syncfusion.Drawing.BrushInfo BackInterior { get; set; }
        public List<ChartAxis> Axes { get; private set; }
    }

    public class ChartSeriesCollection : List<ChartSeries>
    {
        private readonly ChartWebControl chart;

        internal ChartSeriesCollection(ChartWebControl chart)
        {
            this.chart = chart;
        }

        /// <summary>Adds the series, giving it the next colour of the chart's palette.</summary>
        public new void Add(ChartSeries series)
        {
            Color[] palette = chart.CustomPalette ?? new Color[] { Color.Blue, Color.Red, Color.Green, Color.Orange };
            series.BackColor = palette[Count % palette.Length];
            base.Add(series);
        }

        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class ChartWebControl : WebControl
    {
        public ChartWebControl()
        {
            Series = new ChartSeriesCollection(this);
            Legend = new ChartLegend { Visible = true };
            ChartArea = new ChartAreaInfo();
            PrimaryXAxis = new ChartAxis();
            PrimaryYAxis = new ChartAxis();
        }

        public ChartSeriesCollection Series { get; private set; }
        public bool AutoTempFileCleanUp { get; set; }
        public Syncfusion.Web.UI.ImageProviderOutputFormat OutputFormat { get; set; }
        public ChartLegend Legend { get; private set; }
        public Color[] CustomPalette { get; set; }
        public ChartColorPalette Palette { get; set; }
        public Syncfusion.Drawing.BrushInfo BackInterior { get; set; }
        public Syncfusion.Drawing.BrushInfo ChartInterior { get; set; }
        public ChartAreaInfo ChartArea { get; private set; }
        public ChartAxis PrimaryXAxis { get; private set; }
        public ChartAxis PrimaryYAxis { get; private set; }
        public string Text { get; set; }
        public SmoothingMode SmoothingMode { get; set; }
        public bool CalcRegions { get; set; }
        public bool ShowToolTips { get; set; }
        public double ZoomOutIncrement { get; set; }
        public event ChartFormatAxisLabelEventHandler ChartFormatAxisLabel;

        private const string TempFolder = "~/Temp/";
        private const int Left = 70, Top = 40, Bottom = 150;

        protected override void Render(HtmlTextWriter writer)
        {
            int width = Width.IsEmpty ? 900 : (int)Width.Value;
            int height = Height.IsEmpty ? 550 : (int)Height.Value;
            int right = 200;
            Rectangle plot = new Rectangle(Left, Top, width - Left - right, height - Top - Bottom);
            List<string> areas = new List<string>();

            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                g.SmoothingMode = SmoothingMode;
                g.Clear(BackInterior == null ? Color.White : BackInterior.BackColor);
                g.DrawString(Text ?? "", new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold), Brushes.Black, Left, 10);
                DrawAxes(g, font, plot);

                int legendY = Top;
                foreach (ChartSeries series in Series)
                {
                    ChartAxis yAxis = series.YAxis ?? PrimaryYAxis;
                    IChartSeriesModel model = series.SeriesModel;
                    List<PointF> points = new List<PointF>();
                    for (int i = 0; model != null && i < model.Count; i++)
                    {
                        if (model.GetEmpty(i))
                            continue;
                        PointF p = ToPoint(plot, model.GetX(i), model.GetY(i)[0], yAxis);
                        points.Add(p);
                        // Tool tips come only from PrepareStyle handlers; PointsToolTipFormat is
                        // not read.
                        if (ShowToolTips)
                            areas.Add(string.Format("<area shape=\"circle\" coords=\"{0},{1},4\" title=\"{2}\" />", (int)p.X, (int)p.Y,
                                HttpUtility.HtmlAttributeEncode((series.ToolTipOf(i) ?? "").Replace("<br/>", "\n"))));
                    }
                    using (Pen pen = new Pen(series.BackColor, 1.5f))
                    {
                        if (points.Count > 1)
                            g.DrawLines(pen, points.ToArray());
                        foreach (PointF p in points)
                            g.FillEllipse(new SolidBrush(series.BackColor), p.X - 1.5f, p.Y - 1.5f, 3, 3);
                    }
                    if (Legend.Visible)
                    {
                        g.FillRectangle(new SolidBrush(series.BackColor), plot.Right + 45, legendY + 3, 10, 8);
                        // Legend.Text and ShowSymbol are not read: each series is listed by its
                        // name beside a swatch of its colour.
                        g.DrawString(series.Text, font, Brushes.Black, plot.Right + 58, legendY);
                        legendY += 14;
                    }
                }

                string folder = Page.Server.MapPath(TempFolder);
                Directory.CreateDirectory(folder);
                if (AutoTempFileCleanUp)
                    foreach (string old in Directory.GetFiles(folder, "chart_*.jpg"))
                        if (File.GetLastWriteTime(old) < DateTime.Now.AddMinutes(-10))
                            File.Delete(old);
                string file = "chart_" + Guid.NewGuid().ToString("N") + ".jpg";
                bitmap.Save(Path.Combine(folder, file), ImageFormat.Jpeg);

                string map = ClientID + "_map";
                writer.Write(string.Format("<img id=\"{0}\" src=\"{1}\" width=\"{2}\" height=\"{3}\" alt=\"{4}\"{5} />",
                    ClientID, ResolveUrl(TempFolder + file), width, height, HttpUtility.HtmlAttributeEncode(Text ?? ""),
                    areas.Count > 0 ? " usemap=\"#" + map + "\"" : ""));
                if (areas.Count > 0)
                    writer.Write("<map name=\"" + map + "\">" + string.Join("", areas.ToArray()) + "</map>");
            }
        }

        private PointF ToPoint(Rectangle plot, double x, double y, ChartAxis yAxis)
        {
            return new PointF(Scale(x, plot.Left, plot.Right, null), Scale(y, plot.Bottom, plot.Top, yAxis));
        }

        private MinMaxInfo xRange;

        /// <summary>A value's position between from and to, on the axis's range (the X range when axis is null).</summary>
        private float Scale(double value, float from, float to, ChartAxis axis)
        {
            MinMaxInfo range = axis == null ? xRange : axis.Range;
            double span = range.Max - range.Min;
            return (float)(from + (span == 0 ? 0 : (value - range.Min) / span) * (to - from));
        }

        private void DrawAxes(Graphics g, Font font, Rectangle plot)
        {
            // A missing range is not computed from the data, unlike Syncfusion's automatic range:
            // X falls back to 0–1 and the primary Y axis to 0–100 in steps of 10, and RangeType is
            // never read.
            xRange = PrimaryXAxis.Range ?? new MinMaxInfo(0, 1, 1);
            if (PrimaryYAxis.Range == null)
                PrimaryYAxis.Range = new MinMaxInfo(0, 100, 10);
            using (Pen grid = new Pen(PrimaryYAxis.GridLineType.ForeColor) { DashStyle = DashStyle.Dot })
            using (Pen line = new Pen(PrimaryXAxis.LineType.ForeColor))
            {
                g.DrawRectangle(line, plot);
                DrawYAxis(g, font, plot, PrimaryYAxis, plot.Left, grid, -1);
                // Only the first added axis that has a range and OpposedPosition is drawn, at the
                // right edge and without grid lines, where Syncfusion draws every axis in the
                // area.
                foreach (ChartAxis axis in ChartArea.Axes)
                    if (axis.Range != null && axis.OpposedPosition)
                    {
                        DrawYAxis(g, font, plot, axis, plot.Right, null, 1);
                        break;
                    }

                if (xRange.Interval > 0)
                    for (double x = xRange.Min; x <= xRange.Max + xRange.Interval / 1000; x += xRange.Interval)
                    {
                        float px = Scale(x, plot.Left, plot.Right, null);
                        g.DrawLine(grid, px, plot.Top, px, plot.Bottom);
                        ChartFormatAxisLabelEventArgs args = new ChartFormatAxisLabelEventArgs(ChartOrientation.Horizontal, x);
                        args.Label = x.ToString("0.##");
                        // The Label is used whether or not a handler sets Handled, whereas in
                        // Syncfusion a label written by a handler takes effect only when Handled
                        // is true.
                        if (ChartFormatAxisLabel != null)
                            ChartFormatAxisLabel(this, args);
                        g.TranslateTransform(px - 6, plot.Bottom + 4);
                        g.RotateTransform(90);
                        g.DrawString(args.Label, font, Brushes.Black, 0, 0);
                        g.ResetTransform();
                    }
                g.DrawString(PrimaryXAxis.Title ?? "", font, Brushes.Black, plot.Left + plot.Width / 2 - 20, plot.Bottom + Bottom - 20);
            }
        }

        private void DrawYAxis(Graphics g, Font font, Rectangle plot, ChartAxis axis, int at, Pen grid, int side)
        {
            MinMaxInfo r = axis.Range;
            for (double y = r.Min; r.Interval > 0 && y <= r.Max; y += r.Interval)
            {
                float py = Scale(y, plot.Bottom, plot.Top, axis);
                if (grid != null)
                    g.DrawLine(grid, plot.Left, py, plot.Right, py);
                g.DrawString(y.ToString("0.##"), font, Brushes.Black, side < 0 ? at - 30 : at + 4, py - 6);
            }
            g.TranslateTransform(side < 0 ? at - 60 : at + 40, plot.Top + plot.Height / 2 + 40);
            g.RotateTransform(-90);
            g.DrawString(axis.Title ?? "", font, Brushes.Black, 0, 0);
            g.ResetTransform();
        }
    }
}
