// Stand-in for the chart sample's ChartOversizedDataBindModel (namespace ChartImportData), which came with
// the Syncfusion chart: a series model that reads its points from two columns of a DataTable.
using System;
using System.Data;
using Syncfusion.Web.UI.WebControls.Chart;
using Syncfusion.Windows.Forms.Chart;

namespace ChartImportData
{
    public class ChartOversizedDataBindModel : IChartSeriesModel
    {
        private readonly DataTable table;
        private readonly string xColumn;
        private readonly string yColumn;

        public ChartOversizedDataBindModel(ChartWebControl chart, DataTable table, string xColumn, string yColumn)
        {
            this.table = table;
            this.xColumn = xColumn;
            this.yColumn = yColumn;
        }

        public int Count
        {
            get { return table.Rows.Count; }
        }

        /// <summary>The X value as it is in the table (a DateTime for a time axis).</summary>
        public object GetXData(int xIndex)
        {
            return table.Rows[xIndex][xColumn];
        }

        public double GetX(int xIndex)
        {
            object x = GetXData(xIndex);
            return x is DateTime ? ((DateTime)x).ToOADate() : Convert.ToDouble(x);
        }

        public double[] GetY(int xIndex)
        {
            object y = table.Rows[xIndex][yColumn];
            return new double[] { GetEmpty(xIndex) ? 0 : Convert.ToDouble(y) };
        }

        public bool GetEmpty(int xIndex)
        {
            object y = table.Rows[xIndex][yColumn];
            return y == DBNull.Value || y == null || y.ToString() == "";
        }
    }
}
