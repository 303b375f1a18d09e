/*
 * Supplies fixed monthly sales data as three observable collections of SaleValue records. Each
 * collection's constructor fills itself from five parallel arrays, joining the entries at one
 * index into one SaleValue per month, January to December. All three share the same months, colors
 * and z values; only the sale counts and tooltip text differ. SaleValue stores its values in plain
 * fields with no validation or change notification.
 */
using System.Collections.ObjectModel;

namespace SamplesBrowser.Resources.DataSources
{
    public class DataObject
    {
        public DataObject()
        {
        }
    }

    #region Chart data
    /// <summary>
    /// One chart point, holding exactly what the constructor receives, with no checks, so null
    /// strings or negative numbers are kept as given.
    /// </summary>
    public class SaleValue
    {
        string month;
        int sale;
        string color;
        int zvalue;
        string toolTip;

        public SaleValue(string month, int sale, string color, int zvalue, string toolTip)
        {
            this.month = month;
            this.sale = sale;
            this.color = color;
            this.zvalue = zvalue;
            this.toolTip = toolTip;
        }

        public int ZValue
        {
            get { return zvalue; }
            set { zvalue = value; }
        }

        public string Month
        {
            get { return month; }
            set { month = value; }
        }

        public int Sale
        {
            get { return sale; }
            set { sale = value; }
        }

        /// <summary>
        /// Color is held as text and never parsed here; the collections pass both a hex form and
        /// color names.
        /// </summary>
        public string Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// ToolTip does not depend on Sale, so changing Sale leaves this text as it was.
        /// </summary>
        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }
    }

    public class ProductXSaleCollection : ObservableCollection<SaleValue>
    {

        public ProductXSaleCollection()
            : base()
        {
            // The five arrays are read by the same index, so entry i of each describes one month;
            // for i = 0 this builds Jan, 10 sales, color "#FFFF1234", z value 7 and tooltip "Jan,
            // 10 units".
            string[] months = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
            int[] sales = new int[] { 10, 2, 5, 10, 4, 7, 4, 5, 7, 8, 2, 1 };
            string[] colors = new string[] { "#FFFF1234", "Orange", "Yellow", "Green", "Blue", "Indigo", "Purple", "Pink", "Black", "Wheat", "Silver", "Teal" };
            int[] zValues = new int[] { 7, 2, 3, 2, 4, 5, 1, 3, 2, 3, 1, 1 };
            // The tooltips are written out by hand rather than built from sales, so editing a sale
            // value needs a matching edit here.
            string[] toolTips = new string[] { "Jan, 10 units", "Feb, 2 units", "Mar, 5 units", "Apr, 10 units", "May, 4 units", "Jun, 7 units", "Jul, 4 units", "Aug, 5 units", "Sep, 7 units", "Oct, 8 units", "Nov, 2 units", "Dec, 1 unit" };

            // The bound is fixed at 12, so every array needs at least 12 entries or indexing
            // throws IndexOutOfRangeException; any extra entries are ignored.
            for (int i = 0; i < 12; i++)
            {
                Add(new SaleValue(months[i], sales[i], colors[i], zValues[i], toolTips[i]));
            }
        }
    }

    public class ProductYSaleCollection : ObservableCollection<SaleValue>
    {

        public ProductYSaleCollection()
            : base()
        {
            string[] months = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
            // Only these sales and the tooltips below differ from the other two collections.
            int[] sales = new int[] { 1, 2, 5, 4, 4, 2, 2, 7, 5, 7, 2, 3 };
            string[] colors = new string[] { "#FFFF1234", "Orange", "Yellow", "Green", "Blue", "Indigo", "Purple", "Pink", "Black", "Wheat", "Silver", "Teal" };
            int[] zValues = new int[] { 7, 2, 3, 2, 4, 5, 1, 3, 2, 3, 1, 1 };
            string[] toolTips = new string[] { "Jan, 1 unit", "Feb, 2 units", "Mar, 5 units", "Apr, 4 units", "May, 4 units", "Jun, 2 units", "Jul, 2 units", "Aug, 7 units", "Sep, 5 units", "Oct, 7 units", "Nov, 2 units", "Dec, 3 units" };

            for (int i = 0; i < 12; i++)
            {
                Add(new SaleValue(months[i], sales[i], colors[i], zValues[i], toolTips[i]));
            }
        }
    }

    public class ProductZSaleCollection : ObservableCollection<SaleValue>
    {

        public ProductZSaleCollection()
            : base()
        {
            string[] months = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
            int[] sales = new int[] { 4, 5, 1, 8, 9, 8, 6, 3, 2, 7, 1, 5 };
            string[] colors = new string[] { "#FFFF1234", "Orange", "Yellow", "Green", "Blue", "Indigo", "Purple", "Pink", "Black", "Wheat", "Silver", "Teal" };
            int[] zValues = new int[] { 7, 2, 3, 2, 4, 5, 1, 3, 2, 3, 1, 1 };
            string[] toolTips = new string[] { "Jan, 4 units", "Feb, 5 units", "Mar, 1 unit", "Apr, 8 units", "May, 9 units", "Jun, 8 units", "Jul, 6 units", "Aug, 3 units", "Sep, 2 units", "Oct, 7 units", "Nov, 1 unit", "Dec, 5 units" };

            // Add appends in array order, so the items run January to December.
            for (int i = 0; i < 12; i++)
            {
                Add(new SaleValue(months[i], sales[i], colors[i], zValues[i], toolTips[i]));
            }
        }
    }
    #endregion
}
