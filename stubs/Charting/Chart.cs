// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Chart Mono does not
// implement (BeginInit throws). Only the members LDMModbus uses; it paints the first series as a line.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line }

    public enum ChartValueType { Int32 }

    public class Axis
    {
        public double Minimum = double.NaN;
        public double Maximum = double.NaN;
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class DataPointCollection
    {
        internal readonly List<double> Y = new List<double>();
        internal Action Changed = delegate { };
        public int Count { get { return Y.Count; } }
        public void Clear() { Y.Clear(); Changed(); }
        /// <summary>
        /// Only y[0] is kept here, whereas the library's Add stores every given Y value on the new
        /// point.
        /// </summary>
        public void Add(params double[] y) { Y.Add(y[0]); Changed(); }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public int LabelAngle { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : List<Series>
    {
        internal Chart Owner;
        public new void Add(Series series)
        {
            base.Add(series);
            series.Points.Changed = Owner.Invalidate;
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public SeriesCollection Series { get; }

        public Chart()
        {
            Series = new SeriesCollection { Owner = this };
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Only Series[0] is drawn, as a line or a single dot, whatever its ChartType, the legends
        /// or other series say; the library draws every series by its chart type.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle plot = new Rectangle(60, 10, Math.Max(1, Width - 80), Math.Max(1, Height - 30));
            e.Graphics.DrawRectangle(Pens.Gray, plot);
            if (Series.Count == 0 || Series[0].Points.Count == 0)
                return;
            List<double> y = Series[0].Points.Y;
            Axis axis = ChartAreas.Count > 0 ? ChartAreas[0].AxisY : new Axis();
            double min = double.IsNaN(axis.Minimum) ? y.Min() : axis.Minimum;
            double max = double.IsNaN(axis.Maximum) ? y.Max() : axis.Maximum;
            if (max <= min)
                max = min + 1;
            e.Graphics.DrawString(max.ToString(), Font, Brushes.Black, 2, plot.Top);
            e.Graphics.DrawString(min.ToString(), Font, Brushes.Black, 2, plot.Bottom - Font.Height);
            PointF[] points = y.Select((v, i) => new PointF(
                plot.Left + (y.Count == 1 ? 0 : i * plot.Width / (float)(y.Count - 1)),
                plot.Bottom - (float)((Math.Min(Math.Max(v, min), max) - min) / (max - min) * plot.Height))).ToArray();
            if (points.Length == 1)
                e.Graphics.FillEllipse(Brushes.SteelBlue, points[0].X - 2, points[0].Y - 2, 4, 4);
            else
                e.Graphics.DrawLines(new Pen(Color.SteelBlue, 2), points);
        }
    }
}
