/*
 * Plots CO2 values on a named chart area with the Y axis fixed at 0 to 2000 and autoscaling off;
 * the constructor sets these limits and the colours before calling base.Initialize, and each
 * Update passes the point to the base class and then invalidates the chart so it repaints.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace QuataVan
{
    public class Co2Chart : BaseGraph
    {
        public override void Update(DateTime x, double y)
        {
            base.Update(x, y);

            mainChart.Invalidate();
        }

        public Co2Chart(Chart mainChart, string name)
            : base(mainChart, name)
        {
            absYmin = 0;
            absYmax = 2000;
            ymin = absYmin;
            ymax = absYmax;
            autoScaleEnabled = false;
            pointIndex = 0;

            mainChart.ChartAreas[name].AxisY.Maximum = ymax;
            mainChart.ChartAreas[name].AxisY.Minimum = ymin;

            borderWidth = 1;

            lineColor = System.Drawing.Color.Blue;
            borderColor = System.Drawing.Color.Red;

            base.Initialize();
        }
    }
}
