/*
 * Builds a fixed list of 40 daily stock records from hard-coded price and volume arrays, so the
 * data is ready as soon as the collection exists. Because it is an ObservableCollection, each Add
 * in the constructor raises a change notification, though nothing can be subscribed until
 * construction finishes.
 */
using System.Collections.ObjectModel;
namespace SamplesBrowser.Resources.DataSources
{
    public class StockDataCollection : ObservableCollection<StockData>
    {
        public StockDataCollection()
        {                                                // day       high   low    open  close
            // These seven arrays are parallel: index i in each describes the same day. Inserting or
            // removing a value in one array shifts every later day's data.
            string[] days = new string[]{"3 Nov","4 Nov","5 Nov","6 Nov","7 Nov","10 Nov","11 Nov","12 Nov","13 Nov","14 Nov","17 Nov","18 Nov","19 Nov","20 Nov","21 Nov", "24 Nov", "25 Nov","26 Nov","27 Nov","28 Nov","1 Dec","2 Dec","3 Dec","4 Dec","5 Dec","8 Dec","9 Dec","10 Dec","11 Dec","12 Dec","15 Dec","16 Dec","17 Dec","18 Dec","19 Dec","22 Dec","23 Dec","24 Dec","25 Dec","26 Dec"};
            // Prices are plain doubles with no checks, so nothing enforces that a day's high is at
            // least its low, open and close.
            double[] highs = new double[]{11.1, 11.2, 11.5, 12.1, 13.9, 13, 13.4, 14.1, 11.8, 10.0, 13.5, 15.0, 11.0 , 11.1, 9.5, 15.2,15.5,12.3,12.6, 11.1, 13.5, 13.3, 8.2,8.1,9.2,14.1,14.2,7.3,7.4,8.4, 13.1, 13.2, 12.1, 10.6,8.8,15.1,16.9,13.6, 12.5, 10.0};
            double[] lows = new double[] { 10.0, 7.8, 6.5, 4.2, 7.8, 11.0, 12, 9.8, 9.0, 6.9, 10.0, 11.0, 5.0, 6.1, 5.5, 11.2,11.5,5.3,4.6, 6.1, 12.0, 11.3, 4.2,3.1,3.2,10.1,11.2,2.3,4.4,4.4, 10.1, 8.2, 2.1, 5.6,6.8,7.7,8.6,6.7, 5.0, 5.3};		
            double[] opens = new double[] { 10.5, 11.0, 8.0, 11.4, 8.9, 12.1, 12.5, 13, 9.5, 9.9, 13.5, 14.0, 10.5, 10.9, 8.7, 12.0,12.0,6.5,5.9,7.7,13.5,13.0,6.5,6.9,4.7,11.5,12.0,3.5,6.9,7.7,12.0,9.8,9.0,9.5,7.0,7.7,12.0,9.8,9.0,9.5};
            double[] closes = new double[] { 11.0, 8.0, 11.4, 8.9, 12.1, 12.5, 13, 9.5, 9.9, 7.7, 11.5, 12, 8.5, 8.9, 6.7, 13.5,14,10.5,10.9,8.7,12.0,12.0,6.5,5.9,7.7,13.5,13.0,6.5,6.9,4.7,11.5,12.0,3.5,6.9,7.7,12.0,9.8,9.0,9.5,7.0};
            double[] volumes = new double[]{ 2000, 3000, 3500, 2300, 1000, 4000, 3400, 1233, 1334,3432,4300,3400,1633,1334,3532,4650,3450,1333,1934,2232,4050,3100,2233,1340,3432,3000,2400,3233,2334,2332,4040,5400,5233,5334,3432,3423,2323,2343,1123,1232};
            // Holds the same numbers as the volumes array but written as text; the two arrays are
            // separate, so editing a volume means editing both.
            string[] volumeTexts = new string[] { "2000", "3000", "3500", "2300", "1000", "4000", "3400", "1233", "1334","3432","4300","3400","1633","1334","3532","4650","3450","1333","1934","2232","4050","3100","2233","1340","3432","3000","2400","3233","2334","2332","4040","5400","5233","5334","3432","3423","2323","2343","1123","1232" };
            // The bound is fixed at 40 rather than taken from an array's length, so any array
            // shorter than 40 throws IndexOutOfRangeException, and entries past index 39 are
            // ignored.
            for (int i = 0; i < 40; i++)
            {
                // Arguments go in the constructor's positional order, so records are added in
                // array order.
                this.Add(new StockData(days[i], highs[i], lows[i], opens[i], closes[i], volumes[i], volumeTexts[i]));
            }
        }
    }
}
