/*
 * Shows the current time, an AM/PM marker and the date as bindable properties that read the system
 * clock each time they are read. A timer shared by all instances ticks every 500 ms. On each tick,
 * the handler of every loaded instance raises PropertyChanged for the three properties, so
 * bindings read them again and the display keeps up with the clock.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ValmemexWPFFDigitalDisplay
{
    public partial class DigitalClockControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// One timer is shared by every instance, and each instance adds its own tick handler when
        /// it is loaded and takes it off when it is unloaded.
        /// </summary>
        static DigitalClockControl()
        {
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.IsEnabled = true;
        }

        public DigitalClockControl()
        {
            // Required to initialize variables
            InitializeComponent();

            this.Loaded += DigitalClockControl_Loaded;
            this.Unloaded += DigitalClockControl_Unloaded;
        }

        void DigitalClockControl_Loaded(object sender, RoutedEventArgs e)
        {
            timer.Tick += OnTimerTick;
        }

        void DigitalClockControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The static timer keeps running for the other clocks; only this handler comes off.
            timer.Tick -= OnTimerTick;
        }

        private void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private static DispatcherTimer timer;

        private void OnTimerTick(object sender, EventArgs e)
        {
            // These need to be fired for time to change when running
            this.OnPropertyChanged("CurrentTime");
            // The string must match the property name exactly, including its casing, or bindings
            // to isPMAM will not refresh.
            this.OnPropertyChanged("isPMAM");
            this.OnPropertyChanged("CurrentDate");
        }
        
        public String CurrentDate
        {
            get
            {
                // The text holds the date and then the midnight time, separated by a space in the
                // current culture's format; keeping the part before the first space leaves only
                // the date, and "0" comes back if there is no space.
                String Date = DateTime.Now.Date.ToString();
                String[] parts = Date.Split(' ');
                if (parts.Length > 1)
                {
                    return parts[0];
                }
                return "0";
            }
        }
        
        public String CurrentTime
        {
            get
            {
                DateTime time = DateTime.Now;
                int hour = time.Hour;
                int minute = time.Minute;
                string minuteText = "";
                // Converts to 12-hour form: hours 13 to 23 become 1 to 11, hour 0 becomes 12
                // below, and 12 stays 12.
                if (hour > 12)
                {
                    hour -= 12;
                }
                if (hour == 0)
                {
                    hour = 12;
                }
                // Minutes are padded to two digits, giving 9:05 rather than 9:5; the hour is not
                // padded.
                if (minute < 10)
                {
                    minuteText = "0" + minute.ToString();
                }
                else
                {
                    minuteText = minute.ToString();
                }
                return (hour.ToString() + ":" + minuteText);
            }
        }

        public String isPMAM
        {
            get
            {
                // Hours 12 to 23 count as PM and 0 to 11 as AM, which matches the 12-hour
                // conversion in CurrentTime.
                return (DateTime.Now.Hour >= 12) ? "PM" : "AM";
            }
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (null != handler)
                handler(this, e);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion // INotifyPropertyChanged Members
    }
}
