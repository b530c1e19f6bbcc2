// Stands in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// which is an empty shell under Mono. It holds only the members that the program's forms call:
// every series is drawn as a line, with a legend, and vertical line annotations that can be dragged.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line
    }

    public class Axis
    {
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// ChartType, ChartArea, Legend and IsXValueIndexed are stored but never read in this stub:
    /// each series is drawn as a line in the one plot area at its X values, while the library plots
    /// points by their index when IsXValueIndexed is true.
    /// </summary>
    public class Series
    {
        public string Name { get; set; }
        public Color Color { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsXValueIndexed { get; set; }
        public SeriesChartType ChartType { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPointCollection
    {
        internal readonly List<PointF> values = new List<PointF>();
        internal Chart chart;

        public int Count
        {
            get { return values.Count; }
        }

        /// <summary>
        /// Keeps floats and returns nothing, unlike the library's AddXY, which keeps doubles and
        /// returns the new point's index.
        /// </summary>
        public void AddXY(double xValue, double yValue)
        {
            values.Add(new PointF((float)xValue, (float)yValue));
            chart?.Invalidate();
        }
    }

    /// <summary>
    /// AxisX, IsInfinitive and ClipToChartArea are never read in this stub; the line always spans
    /// the plot's full height, whereas in the library it does so only when IsInfinitive is true.
    /// </summary>
    public class VerticalLineAnnotation
    {
        public Axis AxisX { get; set; }
        public bool AllowMoving { get; set; }
        public bool IsInfinitive { get; set; }
        public string ClipToChartArea { get; set; }
        public string Name { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public int LineWidth { get; set; } = 1;
        public double X { get; set; }
    }

    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Chart chart;

        internal ChartElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Series series = item as Series;
            if (series != null)
            {
                series.Points.chart = chart;
            }
            chart.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.Invalidate();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        private const int legendWidth = 220;
        private const int margin = 40;
        private VerticalLineAnnotation dragged;

        public ChartElementCollection<ChartArea> ChartAreas { get; }
        public ChartElementCollection<Legend> Legends { get; }
        public ChartElementCollection<Series> Series { get; }
        public ChartElementCollection<VerticalLineAnnotation> Annotations { get; }

        public Chart()
        {
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Legends = new ChartElementCollection<Legend>(this);
            Series = new ChartElementCollection<Series>(this);
            Annotations = new ChartElementCollection<VerticalLineAnnotation>(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private Rectangle PlotArea
        {
            get
            {
                return new Rectangle(margin, margin / 2, Math.Max(1, Width - legendWidth - margin), Math.Max(1, Height - margin * 3 / 2));
            }
        }

        // The range of all the points' X and Y, never empty.
        private RectangleF DataRange()
        {
            List<PointF> all = Series.SelectMany(s => s.Points.values).ToList();
            if (all.Count == 0)
            {
                return new RectangleF(0, 0, 1, 1);
            }
            float minX = all.Min(p => p.X), maxX = all.Max(p => p.X);
            float minY = all.Min(p => p.Y), maxY = all.Max(p => p.Y);
            return new RectangleF(minX, minY, Math.Max(maxX - minX, float.Epsilon), Math.Max(maxY - minY, float.Epsilon));
        }

        private float ToPixelX(double x, RectangleF range, Rectangle area)
        {
            return area.Left + (float)((x - range.Left) / range.Width * area.Width);
        }

        private PointF ToPixel(PointF p, RectangleF range, Rectangle area)
        {
            return new PointF(ToPixelX(p.X, range, area), area.Bottom - (p.Y - range.Top) / range.Height * area.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = PlotArea;
            RectangleF range = DataRange();

            g.DrawRectangle(Pens.Gray, area);
            // Only the end values of each axis are labelled here, unlike the library's tick labels
            // and grid.
            g.DrawString(range.Left.ToString("G6"), Font, Brushes.Black, area.Left, area.Bottom + 2);
            g.DrawString(range.Right.ToString("G6"), Font, Brushes.Black, area.Right - 40, area.Bottom + 2);
            g.DrawString(range.Bottom.ToString("G6"), Font, Brushes.Black, 0, area.Top);
            g.DrawString(range.Top.ToString("G6"), Font, Brushes.Black, 0, area.Bottom - Font.Height);

            int legendY = area.Top;
            foreach (Series series in Series)
            {
                using (Pen pen = new Pen(series.Color))
                {
                    PointF[] pixels = series.Points.values.Select(p => ToPixel(p, range, area)).ToArray();
                    if (pixels.Length > 1)
                    {
                        g.DrawLines(pen, pixels);
                    }
                    if (series.IsVisibleInLegend)
                    {
                        g.DrawLine(pen, area.Right + 10, legendY + Font.Height / 2, area.Right + 30, legendY + Font.Height / 2);
                        g.DrawString(series.Name, Font, Brushes.Black, area.Right + 35, legendY);
                        legendY += Font.Height + 4;
                    }
                }
            }

            foreach (VerticalLineAnnotation annotation in Annotations)
            {
                using (Pen pen = new Pen(annotation.LineColor, annotation.LineWidth))
                {
                    float x = ToPixelX(annotation.X, range, area);
                    g.DrawLine(pen, x, area.Top, x, area.Bottom);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            RectangleF range = DataRange();
            dragged = Annotations.FirstOrDefault(a => a.AllowMoving && Math.Abs(ToPixelX(a.X, range, PlotArea) - e.X) <= 4);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragged != null)
            {
                Rectangle area = PlotArea;
                RectangleF range = DataRange();
                int x = Math.Min(Math.Max(e.X, area.Left), area.Right);
                dragged.X = range.Left + (double)(x - area.Left) / area.Width * range.Width;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragged = null;
        }
    }
}
