 /*
  * Holds one trading day's figures as a plain mutable record: the constructor takes all seven
  * values at once, and each is then read or replaced through its own property backed by a private
  * field. Nothing is validated or derived, so high, low, open and close are stored exactly as
  * passed, with no check between them. StockDataObject has only an empty constructor and carries
  * no data.
  */
 using System;
    
namespace SamplesBrowser.Resources.DataSources
{
    public class StockDataObject
    {
        public StockDataObject()
        {

        }
    }

    public class StockData
    {
        String day;
        double high;
        double low;
        double open;
        double close;
        double volume;
        string volumeToolTip;


        /// <summary>
        /// Arguments go straight into the fields in parameter order, bypassing the property
        /// setters, so the order of arguments at each call site must match this signature.
        /// </summary>
        public StockData(string day, double high, double low, double open, double close, double volume, string volumeToolTip)
        {
            this.day = day;
            this.high = high;
            this.low = low;
            this.open = open;
            this.close = close;
            this.volume = volume;
            this.volumeToolTip = volumeToolTip;


        }

        public string Day
        {
            get
            {
                return day;
            }

            set
            {
                day = value;
            }
        }

        public double High
        {
            get
            {
                return high;
            }

            set
            {
                high = value;
            }
        }

        public double Low
        {
            get
            {
                return low;
            }

            set
            {
                low = value;
            }
        }

        public double Open
        {
            get
            {
                return open;
            }

            set
            {
                open = value;
            }
        }

        public double Close
        {
            get
            {
                return close;
            }

            set
            {
                close = value;
            }
        }

        public double Volume
        {

            get
            {
                return volume;
            }

            set
            {
                volume = value;
            }
        }

        /// <summary>
        /// Stored independently of Volume; the class never builds this text from the number, so the
        /// two can disagree if only one is set.
        /// </summary>
        public string VolumeToolTip
        {
            get
            {
                return volumeToolTip;
            }

            set
            {
                volumeToolTip = value;
            }
        }
    }
}
