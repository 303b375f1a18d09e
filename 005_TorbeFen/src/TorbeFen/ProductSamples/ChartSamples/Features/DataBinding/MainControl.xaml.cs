/*
 * A user control that shows the same chart types fed by several kinds of data source: a
 * collection, an ObjectDataProvider, XML declared in XAML, and a DataSet read from an Access file.
 * The constructor also fills a series with 100 points computed from a normal-curve formula, and
 * starts a timer that appends a random point on each tick. The combo box sets one chart type on
 * the first series of all four bound charts at once. When each bound series has loaded, its first
 * point gets a separation distance. The timer is stopped when the control unloads.
 */
namespace TorbeFen.ProductSamples.ChartSamples.Features.DataBinding
{
    #region Using Directives

    using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.XPath;

using ValmeMex.Windows.Controls.Graph;
using ValmeMex.Windows.Controls.Graph.Enumerations;

    #endregion

    public partial class MainControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds the TotalUnitSalebyMonth table filled in OnInitialized; the DataSet binding
        /// chart's first series uses it as its DataSource.
        /// </summary>
        private System.Data.DataSet _dataSet;

        public MainControl()
        {
            this.InitializeComponent();

            // The collection and object charts read the sales classes (their DataMapping is in the
            // XAML); the XML chart reads Sales.xml through the XmlDataProvider of the XAML.
            this.CollectionBindingSeries.DataSource = new SamplesBrowser.Resources.DataSources.ProductXSaleCollection();
            // The series gets the provider rather than a collection; the provider creates the
            // instance from ObjectType.
            this.ObjectBindingSeries.DataSource = new System.Windows.Data.ObjectDataProvider { ObjectType = typeof(SamplesBrowser.Resources.DataSources.ProductZSaleCollection) };

            // The order of these names must match the case numbers in
            // chartTypeComboBox_SelectionChanged, since that handler switches on SelectedIndex and
            // not on the text.
            string[] data = { 
                                "Area",
	                            "Bar",
	                            "Bubble",
	                            "Column",
	                            "Doughnut",
	                            "Funnel",
	                            "Line",
	                            "Pie",
	                            "Pyramid",
	                            "RadarArea",
	                            "RadarLine",
	                            "RadarScatter",
	                            "Scatter",
	                            "ScatterLine",
	                            "SplineArea",
	                            "Spline",
	                            "StackedArea100",
	                            "StackedArea",
	                            "StackedBar100",
	                            "StackedBar",
	                            "StackedColumn100",
	                            "StackedColumn",
	                            "StepLine"
                            };
            this.chartTypeComboBox.ItemsSource = data;
            // Index 22 is "StepLine", which matches case 22 of the selection handler.
            this.chartTypeComboBox.SelectedIndex = 22;

            // The field initializer for timer runs before this constructor body, so the timer
            // already exists here.
            this.timer.Tick += new EventHandler(this.OnTimerTick);
            // The TimeSpan(long) constructor counts 100-nanosecond ticks, so 1,000,000 ticks is
            // 0.1 seconds between points.
            this.timer.Interval = new TimeSpan(1000000);
            this.timer.Start();

            // Stopping the timer on unload stops points from being added while the control is not
            // shown.
            this.Unloaded += new RoutedEventHandler(this.MainControl_Unloaded);

            // Computes the normal density for t = 0 to 99 with mean 50 and standard deviation 10,
            // so the curve peaks at the middle point.
            for (int i = 0; i < 100; i++)
            {
                double mean = 50;
                double stddev = 10;
                double t = i;

                // Worked example: at t = 50 the exponent is 0 and the value is 1 / (10 × √(2π)) ≈
                // 0.0399; at t = 40 it is exp(-0.5) ≈ 0.607 times that, about 0.0242.
                double value = 1 / (stddev * Math.Sqrt(2 * Math.PI)) * Math.Exp(-(Math.Pow(t - mean, 2) / (2 * Math.Pow(stddev, 2))));
                DataPoint dp = new DataPoint();
                CustomPointData cpd = new CustomPointData();
                dp.Value = value;
                // The X position goes in CustomPointData.ValueX and the Y value goes in
                // DataPoint.Value.
                cpd.ValueX = t;
                dp.CustomPointData = cpd;
                this.FormulaBindingSeries.DataPoints.Add(dp);
            }
        }

        private void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.timer.Stop();
        }

        /// <summary>
        /// A DispatcherTimer raises Tick on the UI thread, so OnTimerTick can change the chart and
        /// its axis directly.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();
        private Random rnd = new Random();
        private int timerTickCount = 0;
        /// <summary>
        /// The number of ticks after which the real-time X axis starts scrolling.
        /// </summary>
        private int splineChartTickLength = 50;
        private void OnTimerTick(object sender, EventArgs e)
        {
            DataPoint dp = new DataPoint();
            CustomPointData cpd = new CustomPointData();

            // Next(0, 50) excludes the upper bound, so values range from 0 to 49.
            dp.Value = rnd.Next(0, 50);
            cpd.ValueX = this.timerTickCount;

            dp.CustomPointData = cpd;

            // From tick 51 onward, Minimum and Maximum both move up by 1 on each tick. The axis
            // range therefore keeps its width and follows the newest X.
            if (this.timerTickCount > this.splineChartTickLength)
            {
                this.RealTimeBindingPrimaryXAxis.Minimum = this.RealTimeBindingPrimaryXAxis.Minimum + 1;
                this.RealTimeBindingPrimaryXAxis.Maximum = this.RealTimeBindingPrimaryXAxis.Maximum + 1;
            }
            this.RealTimeBindingSeries.DataPoints.Add(dp);
            // The count is incremented after the point is added, so the first point sits at X = 0.
            this.timerTickCount++;
        }

        private void chartTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each of the four bound charts is expected to have at least one series; Series[0] is
            // the one that is restyled.
            Series s1 = this.CollectionBinding.Series[0];
            Series s2 = this.XmlBinding.Series[0];
            Series s3 = this.ObjectBinding.Series[0];
            Series s4 = this.DataSetBinding.Series[0];
            // Resetting the width to 0 first means only the line-style cases (Line, RadarLine,
            // ScatterLine, Spline, StepLine) end with a width of 2.
            s4.BorderWidth = s1.BorderWidth = s2.BorderWidth = s3.BorderWidth = 0;
            switch (this.chartTypeComboBox.SelectedIndex)
            {
                case 0:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Area;
                        break;
                    }
                case 1:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Bar;
                        break;
                    }
                case 2:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Bubble;
                        break;
                    }
                case 3:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                        break;
                    }
                case 4:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Doughnut;
                        // Marker is set only for Doughnut, Funnel, Pie and Pyramid. Other cases
                        // leave Marker alone, so an earlier Circle stays set after the type
                        // changes.
                        s4.Marker = s1.Marker = s2.Marker = s3.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.Circle;
                        break;
                    }
                case 5:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Funnel;
                        s4.Marker = s1.Marker = s2.Marker = s3.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.Circle;
                        break;
                    }
                case 6:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Line;
                        s4.BorderWidth = s1.BorderWidth = s2.BorderWidth = s3.BorderWidth = 2;
                        break;
                    }
                case 7:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Pie;
                        s4.Marker = s1.Marker = s2.Marker = s3.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.Circle;
                        break;
                    }
                case 8:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Pyramid;
                        s4.Marker = s1.Marker = s2.Marker = s3.Marker = ValmeMex.Windows.Controls.Graph.Enumerations.MarkerType.Circle;
                        break;
                    }
                case 9:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.RadarArea;
                        break;
                    }
                case 10:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.RadarLine;
                        s4.BorderWidth = s1.BorderWidth = s2.BorderWidth = s3.BorderWidth = 2;
                        break;
                    }
                case 11:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.RadarScatter;
                        break;
                    }
                case 12:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Scatter;
                        break;
                    }
                case 13:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.ScatterLine;
                        s4.BorderWidth = s1.BorderWidth = s2.BorderWidth = s3.BorderWidth = 2;
                        break;
                    }
                case 14:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.SplineArea;
                        break;
                    }
                case 15:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Spline;
                        s4.BorderWidth = s1.BorderWidth = s2.BorderWidth = s3.BorderWidth = 2;
                        break;
                    }
                case 16:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedArea100;
                        break;
                    }
                case 17:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedArea;
                        break;
                    }
                case 18:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedBar100;
                        break;
                    }
                case 19:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedBar;
                        break;
                    }
                case 20:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedColumn100;
                        break;
                    }
                case 21:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StackedColumn;
                        break;
                    }
                case 22:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.StepLine;
                        s4.BorderWidth = s1.BorderWidth = s2.BorderWidth = s3.BorderWidth = 2;
                        break;
                    }
                // Reached for any index outside 0 to 22, for example -1 when nothing is selected,
                // and falls back to Column.
                default:
                    {
                        s4.ChartType = s1.ChartType = s2.ChartType = s3.ChartType = ValmeMex.Windows.Controls.Graph.Enumerations.ChartType.Column;
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs after the series has built its points from the collection. It gives the first point
        /// new CustomPointData with SeparationDistance 25, replacing any custom data that point
        /// already had. It needs at least one point, since DataPoints[0] is indexed directly.
        /// </summary>
        private void CollectionBindingSeries_DataSourceCompleted(object sender, RoutedEventArgs e)
        {
            this.CollectionBinding.Series[0].DataPoints[0].CustomPointData = new CustomPointData();
            this.CollectionBinding.Series[0].DataPoints[0].CustomPointData.SeparationDistance = 25;
        }

        /// <summary>
        /// Same first-point separation as for the collection chart, applied after the XML source
        /// has loaded.
        /// </summary>
        private void XmlBindingSeries_DataSourceCompleted(object sender, RoutedEventArgs e)
        {
            this.XmlBinding.Series[0].DataPoints[0].CustomPointData = new CustomPointData();
            this.XmlBinding.Series[0].DataPoints[0].CustomPointData.SeparationDistance = 25;
        }

        /// <summary>
        /// Same first-point separation, applied after the ObjectDataProvider's data has loaded.
        /// </summary>
        private void ObjectBindingSeries_DataSourceCompleted(object sender, RoutedEventArgs e)
        {
            this.ObjectBinding.Series[0].DataPoints[0].CustomPointData = new CustomPointData();
            this.ObjectBinding.Series[0].DataPoints[0].CustomPointData.SeparationDistance = 25;
        }

        /// <summary>
        /// Same first-point separation, applied after the DataSet table has been mapped to points.
        /// </summary>
        private void DataSetBindingSeries_DataSourceCompleted(object sender, RoutedEventArgs e)
        {
            this.DataSetBinding.Series[0].DataPoints[0].CustomPointData = new CustomPointData();
            this.DataSetBinding.Series[0].DataPoints[0].CustomPointData.SeparationDistance = 25;
        }

        /// <summary>
        /// Reads the Access sales file next to the application into _dataSet and binds it to the
        /// DataSet chart before Initialized is raised.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            // DataSet 데이타 바인딩
            string dataSourcePath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            dataSourcePath = dataSourcePath.Substring(8); // Remove 'file:///'.
            dataSourcePath = System.IO.Path.GetDirectoryName(dataSourcePath);
            DirectoryInfo dirInfo = new DirectoryInfo(dataSourcePath);

            // The "..\" step goes up one directory from the assembly folder. With the example
            // above this gives C:\app\Resources\DataSources\Sales.mdb.
            dataSourcePath = System.IO.Path.Combine(dirInfo.FullName, @"..\Resources\DataSources\Sales.mdb");
            // Uses the Jet 4.0 OLE DB provider, which reads .mdb files.
            string strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dataSourcePath;
            System.Data.OleDb.OleDbConnection conn = new OleDbConnection(strConnection);
            System.Data.OleDb.OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM TotalUnitSalebyMonth;", conn);
            this._dataSet = new DataSet();
            // DataAdapter.Fill opens a closed connection by itself and closes it again when it is
            // done. The rows are stored in a table named TotalUnitSalebyMonth.
            adapter.Fill(this._dataSet, "TotalUnitSalebyMonth");
            this.DataSetBinding.Series[0].DataSource = this._dataSet;
            // Maps table columns to point properties: Month to Label, ProductX to Value, Color to
            // Background, ToolTip to ToolTip, and ZValue to both ValueZ and Radius.
            this.DataSetBinding.Series[0].DataMapping = "Label=Month;Value=ProductX;Background=Color;ValueZ=ZValue;Radius=ZValue;ToolTip=ToolTip";
            conn.Close();

            // The base call raises the Initialized event, which happens here only after the
            // DataSet binding has been set up.
            base.OnInitialized(e);
        }
    }
}
