// Stand-in for the series types of the maker's separate charting product (ValmeMex.Graph.WPF30):
// only the members the chart samples use.
namespace ValmeMex.Windows.Controls.Graph
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Xml;
    using ValmeMex.Windows.Controls.Graph.Enumerations;

    /// <summary>
    /// One series of a chart: its points and how they are drawn. Its points are added in code or
    /// filled from a DataSource through a DataMapping.
    /// </summary>
    public class Series
    {
        private readonly ObservableCollection<DataPoint> dataPoints = new ObservableCollection<DataPoint>();
        private Chart chart;
        private ChartType chartType = ChartType.Line;
        private MarkerType marker = MarkerType.None;
        private double borderWidth;
        private bool enableDataLabel;
        private object dataSource;
        private string dataMapping;
        private DataSourceProvider provider;

        public Series()
        {
            this.dataPoints.CollectionChanged += delegate { this.Invalidate(); };
        }

        /// <summary>
        /// Raised after the series has filled its DataPoints from its DataSource.
        /// </summary>
        public event RoutedEventHandler DataSourceCompleted;

        /// <summary>
        /// The points of the series, in drawing order.
        /// </summary>
        public ObservableCollection<DataPoint> DataPoints
        {
            get { return this.dataPoints; }
        }

        public ChartType ChartType
        {
            get { return this.chartType; }
            set { this.chartType = value; this.Invalidate(); }
        }

        public MarkerType Marker
        {
            get { return this.marker; }
            set { this.marker = value; this.Invalidate(); }
        }

        /// <summary>
        /// The width of the line, or of the bars' outline; 0 draws a line 1 wide and bars unoutlined.
        /// </summary>
        public double BorderWidth
        {
            get { return this.borderWidth; }
            set { this.borderWidth = value; this.Invalidate(); }
        }

        /// <summary>
        /// Whether each point shows its value as a label; the stand-in stores it only.
        /// </summary>
        public bool EnableDataLabel
        {
            get { return this.enableDataLabel; }
            set { this.enableDataLabel = value; }
        }

        /// <summary>
        /// The data the points are filled from: a DataSet (its first table's rows), XML (the child
        /// elements of the document element), any collection of objects, or a DataSourceProvider
        /// (ObjectDataProvider, XmlDataProvider) whose Data is one of these.
        /// </summary>
        public object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; this.Bind(); }
        }

        /// <summary>
        /// Pairs "Field=Column" separated by ';' naming the source column of each point field
        /// (Label, Value, Background, ValueZ, Radius, ToolTip).
        /// </summary>
        public string DataMapping
        {
            get { return this.dataMapping; }
            set { this.dataMapping = value; this.Bind(); }
        }

        /// <summary>
        /// The chart holding the series. The points are filled once the series is in a chart, so
        /// a DataSourceCompleted handler finds the series in its chart's Series.
        /// </summary>
        internal Chart Chart
        {
            get { return this.chart; }
            set { this.chart = value; this.Bind(); }
        }

        private void Invalidate()
        {
            if (this.chart != null)
            {
                this.chart.InvalidateVisual();
            }
        }

        /// <summary>
        /// Fills the points from the source once source, mapping and chart are all there, then
        /// raises DataSourceCompleted.
        /// </summary>
        private void Bind()
        {
            if (this.chart == null || this.dataSource == null || string.IsNullOrEmpty(this.dataMapping))
            {
                return;
            }
            object data = this.dataSource;
            DataSourceProvider source = data as DataSourceProvider;
            if (source != null)
            {
                if (this.provider != source)
                {
                    if (this.provider != null)
                    {
                        this.provider.DataChanged -= this.OnProviderDataChanged;
                    }
                    this.provider = source;
                    source.DataChanged += this.OnProviderDataChanged;
                }
                data = source.Data;
                if (data == null)
                {
                    // The provider has not queried yet; its DataChanged brings the data back here.
                    source.Refresh();
                    return;
                }
            }

            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (string pair in this.dataMapping.Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    map[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
                }
            }

            this.dataPoints.Clear();
            foreach (object item in Rows(data))
            {
                DataPoint point = new DataPoint();
                foreach (KeyValuePair<string, string> field in map)
                {
                    object value = Field(item, field.Value);
                    if (value == null || value == DBNull.Value)
                    {
                        continue;
                    }
                    switch (field.Key)
                    {
                        case "Label":
                            point.Label = Convert.ToString(value, CultureInfo.InvariantCulture);
                            break;
                        case "Value":
                            point.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                            break;
                        case "ValueZ":
                            point.ValueZ = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                            break;
                        case "Radius":
                            point.Radius = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                            break;
                        case "Background":
                            point.Background = value as Brush ?? (Brush)new BrushConverter().ConvertFromInvariantString(value.ToString());
                            break;
                        case "ToolTip":
                            point.ToolTip = value;
                            break;
                    }
                }
                this.dataPoints.Add(point);
            }

            RoutedEventHandler handler = this.DataSourceCompleted;
            if (handler != null)
            {
                handler(this, new RoutedEventArgs());
            }
        }

        private void OnProviderDataChanged(object sender, EventArgs e)
        {
            if (((DataSourceProvider)sender).Data != null)
            {
                this.Bind();
            }
        }

        /// <summary>
        /// The items of a source: a DataSet's first table's rows, the items of a collection
        /// (an XmlDataProvider's selected elements among them), or else the object itself.
        /// </summary>
        private static IEnumerable Rows(object data)
        {
            DataSet dataSet = data as DataSet;
            if (dataSet != null)
            {
                return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : (IEnumerable)new object[0];
            }
            IEnumerable items = data as IEnumerable;
            return items != null && !(data is string) ? items : new object[] { data };
        }

        /// <summary>
        /// One column of an item: an XML element's attribute or child element text, else the
        /// item's property of that name (a DataRowView's column, an object's property).
        /// </summary>
        private static object Field(object item, string name)
        {
            XmlNode node = item as XmlNode;
            if (node != null)
            {
                XmlAttribute attribute = node.Attributes != null ? node.Attributes[name] : null;
                if (attribute != null)
                {
                    return attribute.Value;
                }
                XmlElement child = node[name];
                return child != null ? child.InnerText : null;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(item)[name];
            return property != null ? property.GetValue(item) : null;
        }
    }

    /// <summary>
    /// The series of a chart; adding a series joins it to the chart.
    /// </summary>
    public class SeriesCollection : ObservableCollection<Series>
    {
        private readonly Chart owner;

        internal SeriesCollection(Chart owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.Chart = this.owner;
            this.owner.InvalidateVisual();
        }
    }
}
