using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WorldClocks
{
    public partial class ClockControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// One timer is shared by every ClockControl, and each instance adds its own tick handler
        /// when it is loaded and takes it off when it is unloaded.
        /// </summary>
        static ClockControl()
        {
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.IsEnabled = true;
        }

        public ClockControl()
        {
            // Required to initialize variables
            InitializeComponent();
            this.Loaded += ClockControl_Loaded;
            this.Unloaded += ClockControl_Unloaded;
        }

        void ClockControl_Loaded(object sender, RoutedEventArgs e)
        {
            timer.Tick += OnTimerTick;
        }

        void ClockControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The timer is static and keeps running for the other clocks; only this clock's
            // handler comes off, so the timer no longer holds it.
            timer.Tick -= OnTimerTick;
        }

        private static DispatcherTimer timer;

        private DateTime CurrentDateTime
        {
            get
            {
                // NaN means no offset was set, so local time is used. Otherwise it is UTC shifted
                // by the offset in minutes.
                return double.IsNaN(utcMinutesOffset) ? DateTime.Now :
                    DateTime.UtcNow.AddMinutes(utcMinutesOffset);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // These need to be fired for time to change when running
            this.OnPropertyChanged("CurrentHour");
            this.OnPropertyChanged("CurrentMinute");
            this.OnPropertyChanged("CurrentSecond");
        }

        public double CurrentHour
        {
            get
            {
                DateTime time = this.CurrentDateTime;
                // The hour on a 12-hour dial plus the fraction of the hour gone, e.g. 15:30 gives
                // 3 + 30/60 = 3.5.
                return (time.Hour % 12) + (time.Minute % 60) / 60.0;
            }
        }

        public double CurrentMinute
        {
            get
            {
                // The minute mapped onto the same 0–12 dial scale, e.g. minute 30 gives 30/60*12 =
                // 6.
                return (this.CurrentDateTime.Minute % 60) / 60.0 * 12;
            }
        }

        public double CurrentSecond
        {
            get
            {
                // Seconds use the 0–12 scale too, e.g. second 45 gives 45/60*12 = 9.
                return (this.CurrentDateTime.Second % 60) / 60.0 * 12;
            }
        }

        private double utcMinutesOffset = double.NaN;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (null != handler)
                handler(this, e);
        }

        public double UtcMinutesOffset
        {
            get { return utcMinutesOffset; }
            set
            {
                this.utcMinutesOffset = value;
                // Raised right away so the hands jump to the new offset without waiting for the
                // next tick.
                this.OnPropertyChanged("CurrentHour");
                this.OnPropertyChanged("CurrentMinute");
                this.OnPropertyChanged("CurrentSecond");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion // INotifyPropertyChanged Members
    }
}
