// Stand-in for System.Windows.Forms.DataVisualization (the framework's chart control), which
// no package registry here serves and which Mono leaves unimplemented. It holds only the types
// and members JalsaVio calls. Chart paints the line series of each chart area with GDI+; the
// other members hold their values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Imitates the chart control's object model: changes to area, series and point collections
    /// invalidate the owning Chart. On paint, the Chart splits its height evenly among its areas,
    /// and each area draws its enabled series as GDI+ lines scaled by Axis.Range. A series whose
    /// area name matches no area is drawn in the first area. This enum has only Line, unlike the
    /// library, which offers many chart types.
    /// </summary>
    public enum SeriesChartType { Line }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    public enum DateTimeIntervalType { Auto, Number }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            DataManipulator = new DataManipulator(this);
        }

        public ChartAreaCollection ChartAreas { get; private set; }

        public SeriesCollection Series { get; private set; }

        public DataManipulator DataManipulator { get; private set; }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
                return;
            int height = ClientSize.Height / ChartAreas.Count;
            for (int i = 0; i < ChartAreas.Count; i++)
                ChartAreas[i].Paint(e.Graphics, new Rectangle(0, i * height, ClientSize.Width, height), Series.Where(s => s.ChartArea == ChartAreas[i].Name || (i == 0 && ChartAreas.FindByName(s.ChartArea) == null)));
        }
    }

    public class ChartAreaCollection : List<ChartArea>
    {
        private readonly Chart _chart;

        internal ChartAreaCollection(Chart chart) { _chart = chart; }

        /// <summary>
        /// A name that matches no area gives null in this stub, unlike the library's name indexer,
        /// which throws an ArgumentException.
        /// </summary>
        public ChartArea this[string name]
        {
            get { return FindByName(name); }
        }

        public ChartArea FindByName(string name)
        {
            return this.FirstOrDefault(a => a.Name == name);
        }

        public new void Add(ChartArea area)
        {
            base.Add(area);
            _chart.Invalidate();
        }

        public ChartArea Add(string name)
        {
            var area = new ChartArea { Name = name };
            Add(area);
            return area;
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
            AxisX2 = new Axis();
            AxisY2 = new Axis();
            BackColor = Color.White;
        }

        public string Name { get; set; }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        public Axis AxisX2 { get; private set; }

        public Axis AxisY2 { get; private set; }

        public Color BackColor { get; set; }

        public ChartDashStyle BorderDashStyle { get; set; }

        /// <summary>
        /// Draws the axes' labels and titles and each enabled series as a line, within bounds.
        /// </summary>
        internal void Paint(Graphics g, Rectangle bounds, IEnumerable<Series> series)
        {
            var shown = series.Where(s => s.Enabled && s.Points.Count > 0).ToList();
            var font = SystemFonts.DefaultFont;
            int left = AxisY.LabelStyle.Enabled ? 45 : 8, bottom = (AxisX.LabelStyle.Enabled ? 16 : 4) + (string.IsNullOrEmpty(AxisX.Title) ? 0 : 14);
            var plot = new Rectangle(bounds.X + left, bounds.Y + 6, Math.Max(1, bounds.Width - left - 8), Math.Max(1, bounds.Height - 6 - bottom));

            using (var back = new SolidBrush(BackColor))
                g.FillRectangle(back, plot);
            if (BorderDashStyle != ChartDashStyle.NotSet)
                g.DrawRectangle(Pens.Gray, plot);

            double xMin, xMax, yMin, yMax;
            AxisX.Range(shown.SelectMany(s => s.Points.Select((p, i) => p.XPosition(i))), out xMin, out xMax);
            AxisY.Range(shown.SelectMany(s => s.Points.Select(p => p.YValues[0])), out yMin, out yMax);
            Func<double, float> px = x => plot.X + (float)((x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => plot.Bottom - (float)((y - yMin) / (yMax - yMin) * plot.Height);

            if (AxisY.LabelStyle.Enabled)
            {
                using (var brush = new SolidBrush(AxisY.LabelStyle.ForeColor))
                {
                    g.DrawString(yMax.ToString("G4"), font, brush, bounds.X, plot.Y - 2);
                    g.DrawString(yMin.ToString("G4"), font, brush, bounds.X, plot.Bottom - 12);
                    foreach (var label in AxisY.CustomLabels)
                        g.DrawString(label.Text, font, brush, bounds.X, py((label.FromPosition + label.ToPosition) / 2) - 6);
                }
            }
            if (AxisX.LabelStyle.Enabled)
            {
                var points = shown.Count > 0 ? shown[0].Points : null;
                using (var brush = new SolidBrush(AxisX.LabelStyle.ForeColor))
                {
                    g.DrawString(points != null ? points[0].XLabel : xMin.ToString("G4"), font, brush, plot.X, plot.Bottom + 2);
                    string last = points != null ? points[points.Count - 1].XLabel : xMax.ToString("G4");
                    g.DrawString(last, font, brush, plot.Right - g.MeasureString(last, font).Width, plot.Bottom + 2);
                }
            }
            if (!string.IsNullOrEmpty(AxisX.Title))
            {
                using (var brush = new SolidBrush(AxisX.TitleForeColor))
                    g.DrawString(AxisX.Title, font, brush, plot.X + (plot.Width - g.MeasureString(AxisX.Title, font).Width) / 2, bounds.Bottom - 14);
            }

            var clip = g.Clip;
            g.SetClip(plot);
            foreach (var s in shown)
            {
                var line = s.Points.Select((p, i) => new PointF(px(p.XPosition(i)), py(p.YValues[0]))).ToArray();
                using (var pen = new Pen(s.Color, Math.Max(1, s.BorderWidth)))
                {
                    if (line.Length > 1)
                        g.DrawLines(pen, line);
                    else
                        g.DrawRectangle(pen, line[0].X, line[0].Y, 1, 1);
                }
            }
            g.Clip = clip;
        }
    }

    public class Axis
    {
        public Axis()
        {
            Minimum = double.NaN;
            Maximum = double.NaN;
            LabelStyle = new LabelStyle();
            ScaleView = new AxisScaleView();
            ScrollBar = new AxisScrollBar();
            MajorTickMark = new TickMark();
            MinorTickMark = new TickMark();
            CustomLabels = new CustomLabelsCollection();
            TitleForeColor = Color.Black;
            IsMarginVisible = true;
        }

        /// <summary>
        /// NaN: taken from the data.
        /// </summary>
        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public string Title { get; set; }

        public Color TitleForeColor { get; set; }

        public LabelStyle LabelStyle { get; private set; }

        public bool IsLabelAutoFit { get; set; }

        public int LabelAutoFitMaxFontSize { get; set; }

        public int LabelAutoFitMinFontSize { get; set; }

        /// <summary>
        /// Stored but never read when painting, unlike the library, where it adds a margin around
        /// the axis range.
        /// </summary>
        public bool IsMarginVisible { get; set; }

        /// <summary>
        /// ScaleView and ScrollBar are only held here, unlike the library, which zooms the axis to
        /// ScaleView.Size and shows a scroll bar when one is enabled.
        /// </summary>
        public AxisScaleView ScaleView { get; private set; }

        public AxisScrollBar ScrollBar { get; private set; }

        public TickMark MajorTickMark { get; private set; }

        public TickMark MinorTickMark { get; private set; }

        public CustomLabelsCollection CustomLabels { get; private set; }

        internal void Range(IEnumerable<double> values, out double min, out double max)
        {
            var list = values.Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
            min = !double.IsNaN(Minimum) ? Minimum : list.Count > 0 ? list.Min() : 0;
            max = !double.IsNaN(Maximum) ? Maximum : list.Count > 0 ? list.Max() : 1;
            if (max <= min)
            {
                min -= 0.5;
                max = min + 1;
            }
        }
    }

    public class LabelStyle
    {
        public LabelStyle()
        {
            Enabled = true;
            ForeColor = Color.Black;
        }

        public bool Enabled { get; set; }

        public Color ForeColor { get; set; }

        /// <summary>
        /// Interval and IsStaggered are never read here; this stub draws only the minimum and
        /// maximum labels and any custom labels, while the library spaces its labels by the
        /// interval.
        /// </summary>
        public double Interval { get; set; }

        public bool IsStaggered { get; set; }
    }

    public class AxisScaleView
    {
        public double MinSize { get; set; }

        public double Size { get; set; }

        public DateTimeIntervalType SizeType { get; set; }
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; }
    }

    public class TickMark
    {
        public bool Enabled { get; set; }
    }

    public class CustomLabel
    {
        public double FromPosition { get; set; }

        public double ToPosition { get; set; }

        public string Text { get; set; }
    }

    public class CustomLabelsCollection : List<CustomLabel>
    {
        public CustomLabel Add(double fromPosition, double toPosition, string text)
        {
            var label = new CustomLabel { FromPosition = fromPosition, ToPosition = toPosition, Text = text };
            Add(label);
            return label;
        }
    }

    public class SeriesCollection : List<Series>
    {
        private readonly Chart _chart;

        internal SeriesCollection(Chart chart) { _chart = chart; }

        /// <summary>
        /// A name that matches no series gives null in this stub, unlike the library, which throws
        /// an ArgumentException.
        /// </summary>
        public Series this[string name]
        {
            get { return FindByName(name); }
        }

        public Series FindByName(string name)
        {
            return this.FirstOrDefault(s => s.Name == name);
        }

        public Series Add(string name)
        {
            var series = new Series(_chart) { Name = name };
            Add(series);
            return series;
        }

        public new void Clear()
        {
            base.Clear();
            _chart.Invalidate();
        }
    }

    public class Series
    {
        internal Series(Chart chart)
        {
            Points = new DataPointCollection(chart);
            Enabled = true;
            BorderWidth = 1;
            Color = Color.Black;
        }

        public string Name { get; set; }

        /// <summary>
        /// The name of the chart area it is drawn in; the first area when none is named.
        /// </summary>
        public string ChartArea { get; set; }

        public SeriesChartType ChartType { get; set; }

        public int BorderWidth { get; set; }

        public Color Color { get; set; }

        public bool Enabled { get; set; }

        public DataPointCollection Points { get; private set; }
    }

    public class DataPoint
    {
        /// <summary>
        /// An object here, unlike the library, whose DataPoint.XValue is a double.
        /// </summary>
        public object XValue { get; internal set; }

        public double[] YValues { get; internal set; }

        /// <summary>
        /// A number X is its own position; any other X (a time stamp) is placed by the point's
        /// one-based index, as an indexed series is.
        /// </summary>
        internal double XPosition(int index)
        {
            // A DateTime X is placed by its index in this stub, unlike the library, which stores
            // it as an OLE Automation date and plots it by time.
            bool numeric = XValue is IConvertible && !(XValue is string) && !(XValue is DateTime);
            return numeric ? Convert.ToDouble(XValue) : index + 1;
        }

        internal string XLabel
        {
            get { return Convert.ToString(XValue); }
        }
    }

    public class DataPointCollection : List<DataPoint>
    {
        private readonly Chart _chart;

        internal DataPointCollection(Chart chart) { _chart = chart; }

        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = yValue.Select(y => Convert.ToDouble(y)).ToArray() });
            _chart.Invalidate();
            return Count - 1;
        }

        public new void Clear()
        {
            base.Clear();
            _chart.Invalidate();
        }

        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            _chart.Invalidate();
        }
    }

    public class DataManipulator
    {
        private readonly Chart _chart;

        internal DataManipulator(Chart chart) { _chart = chart; }

        /// <summary>
        /// One table a series, named after it, with a row a point: its X value, then its Y value.
        /// </summary>
        public DataSet ExportSeriesValues()
        {
            var set = new DataSet();
            foreach (var series in _chart.Series)
            {
                var table = set.Tables.Add(series.Name);
                table.Columns.Add("X", typeof(object));
                table.Columns.Add("Y", typeof(double));
                foreach (var point in series.Points)
                    table.Rows.Add(point.XValue, point.YValues[0]);
            }
            return set;
        }
    }
}
