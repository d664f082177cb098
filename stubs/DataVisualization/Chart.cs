// Stand-in for the Chart control of the framework's System.Windows.Forms.DataVisualization, which
// Mono ships only as a skeleton. It paints each visible chart area with its axis titles, the
// axes' limits as labels and each series as a line through its points, and prints the same
// picture through one PrintDocument.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new NamedCollection<ChartArea>(a => a.Name);
            Series = new NamedCollection<Series>(s => s.Name);
            Printing = new PrintingManager(this);
            BorderlineColor = Color.Black;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public NamedCollection<ChartArea> ChartAreas { get; private set; }
        public NamedCollection<Series> Series { get; private set; }
        public PrintingManager Printing { get; private set; }
        public Color BorderlineColor { get; set; }
        public int BorderlineWidth { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>
        /// Draws the visible chart areas one above the other inside bounds.
        /// </summary>
        internal void Draw(Graphics g, Rectangle bounds)
        {
            if (BorderlineWidth > 0)
            {
                using (Pen border = new Pen(BorderlineColor, BorderlineWidth))
                {
                    g.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - BorderlineWidth, bounds.Height - BorderlineWidth);
                }
            }

            ChartArea[] visible = ChartAreas.Where(a => a.Visible).ToArray();
            for (int i = 0; i < visible.Length; i++)
            {
                int height = bounds.Height / visible.Length;
                DrawArea(g, visible[i], new Rectangle(bounds.X, bounds.Y + i * height, bounds.Width, height));
            }
        }

        private void DrawArea(Graphics g, ChartArea area, Rectangle band)
        {
            Series[] series = Series.Where(s => s.ChartArea == area.Name).ToArray();
            DataPoint[] points = series.SelectMany(s => s.Points).ToArray();
            double xMin = Limit(area.AxisX.Minimum, points.Select(p => p.XValue), Enumerable.Min);
            double xMax = Limit(area.AxisX.Maximum, points.Select(p => p.XValue), Enumerable.Max);
            double yMin = Limit(area.AxisY.Minimum, points.Select(p => p.YValue), Enumerable.Min);
            double yMax = Limit(area.AxisY.Maximum, points.Select(p => p.YValue), Enumerable.Max);
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;

            Font font = Font;
            int textHeight = font.Height;
            Rectangle plot = Rectangle.FromLTRB(band.Left + 5 * textHeight, band.Top + 2 * textHeight,
                band.Right - 3 * textHeight, band.Bottom - 3 * textHeight);
            if (plot.Width <= 0 || plot.Height <= 0) return;

            bool times = series.Any(s => s.XValueType == ChartValueType.DateTime);
            string format = area.AxisX.LabelStyle.Format;
            Func<double, string> xLabel = x => times ? DateTime.FromOADate(x).ToString(format) : x.ToString(format);

            using (Brush text = new SolidBrush(ForeColor))
            {
                g.DrawRectangle(Pens.Gray, plot);
                StringFormat right = new StringFormat { Alignment = StringAlignment.Far };
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                g.DrawString(yMax.ToString(), font, text, plot.Left - 4, plot.Top - textHeight / 2, right);
                g.DrawString(yMin.ToString(), font, text, plot.Left - 4, plot.Bottom - textHeight / 2, right);
                g.DrawString(xLabel(xMin), font, text, plot.Left, plot.Bottom + 2, center);
                g.DrawString(xLabel(xMax), font, text, plot.Right, plot.Bottom + 2, center);
                g.DrawString(area.AxisX.Title, font, text, (plot.Left + plot.Right) / 2, plot.Bottom + textHeight + 4, center);
                g.DrawString(area.AxisY.Title, font, text, band.Left + 2, band.Top + 1);
            }

            Region clip = g.Clip;
            g.SetClip(plot);
            foreach (Series s in series)
            {
                PointF[] pixels = s.Points.Select(p => new PointF(
                    (float)(plot.Left + (p.XValue - xMin) / (xMax - xMin) * plot.Width),
                    (float)(plot.Bottom - (p.YValue - yMin) / (yMax - yMin) * plot.Height))).ToArray();
                if (pixels.Length > 1)
                {
                    using (Pen line = new Pen(s.Color, Math.Max(1, s.BorderWidth)))
                    {
                        g.DrawLines(line, pixels);
                    }
                }
                if (s.MarkerStyle != MarkerStyle.None && s.MarkerSize > 0)
                {
                    using (Brush marker = new SolidBrush(s.Color))
                    {
                        foreach (PointF p in pixels)
                        {
                            RectangleF box = new RectangleF(p.X - s.MarkerSize, p.Y - s.MarkerSize, 2 * s.MarkerSize, 2 * s.MarkerSize);
                            if (s.MarkerStyle == MarkerStyle.Circle) g.FillEllipse(marker, box);
                            else g.FillRectangle(marker, box);
                        }
                    }
                }
            }
            g.Clip = clip;
        }

        /// <summary>
        /// The axis setting when one is set, else the data's own extreme, else 0.
        /// </summary>
        private static double Limit(double setting, System.Collections.Generic.IEnumerable<double> values,
            Func<System.Collections.Generic.IEnumerable<double>, double> pick)
        {
            if (!double.IsNaN(setting)) return setting;
            return values.Any() ? pick(values) : 0;
        }
    }

    /// <summary>
    /// Page setup, preview and printing of the chart, all through one PrintDocument whose page
    /// draws the chart inside the margins.
    /// </summary>
    public class PrintingManager
    {
        public PrintingManager(Chart chart)
        {
            PrintDocument = new PrintDocument();
            PrintDocument.PrintPage += (sender, e) =>
            {
                // Drawn through a bitmap, since Mono's printer graphics place text on another
                // scale than lines.
                using (Bitmap page = new Bitmap(e.MarginBounds.Width, e.MarginBounds.Height))
                {
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        chart.Draw(g, new Rectangle(Point.Empty, page.Size));
                    }
                    e.Graphics.DrawImage(page, e.MarginBounds);
                }
            };
        }

        public PrintDocument PrintDocument { get; set; }

        private PrintPreviewDialog preview;

        public void PageSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog { Document = PrintDocument })
            {
                dialog.ShowDialog();
            }
        }

        public void PrintPreview()
        {
            // One dialog, its preview made afresh each time: Mono shows a blank page in a second
            // preview dialog of the same document.
            if (preview == null) preview = new PrintPreviewDialog();
            preview.Document = PrintDocument;
            preview.PrintPreviewControl.InvalidatePreview();
            preview.ShowDialog();
        }

        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
            {
                using (PrintDialog dialog = new PrintDialog { Document = PrintDocument })
                {
                    if (dialog.ShowDialog() != DialogResult.OK) return;
                }
            }
            // A printer's own controller each time: after Mono's preview dialog has shown the
            // document, its controller stays the preview's, and Print would make no job.
            PrintDocument.PrintController = new StandardPrintController();
            PrintDocument.Print();
        }
    }
}
