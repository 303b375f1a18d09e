/*
 * Drives a dashboard demo by stepping every gauge once per second through fixed sample tables
 * using one shared index that wraps after twenty ticks. A separate X offset walks from -100 to 100
 * by one unit per tick and then jumps back. The timer starts in the constructor and is stopped
 * when the control is unloaded.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Threading;
using ValmeMex.Windows.Controls.Gauge;




namespace CyreVik
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Number of samples per cycle; every table below must have at least this many entries, or
        /// the lookup in OnTimerTick throws.
        /// </summary>
        const int count = 20;

        private static readonly double[] tachoNeedleValue = new double[] { 2000, 1000, 3000, 1100, 1120, 1140, 2130, 2120, 3100, 3105, 1104, 1101, 100, 90, 80, 1070, 2060, 3060, 4000, 2040 };
        private static readonly double[] compassNeedleValues = new double[] { 30, 39, 38, 37, 56, 65, 74, 83, 92, 101, 120, 131, 122, 143, 204, 215, 226, 307, 328, 349 };
        private static readonly double[] windNeedleValues = new double[] { 30, 39, 38, 37, 56, 65, 74, 83, 92, 101, 120, 131, 122, 143, 204, 215, 226, 307, 328, 349 };

        private static readonly String[] fuelRateDisplayValues = new String[] { "9.0%", "8.1%", "8.0%", "7.5%", "7.4%", "6.9%", "6.5%", "6.3%", "6.0%", "5.9%", "5.5%", "5.2%", "5.0%", "4.8%", "4.5%", "4.0%", "3.7%", "3.2%", "2.8%", "1.9%" };

        private static readonly double[] rudderNeddleValues = new double[] { 0, 70, 60, 30, 40, 50, 60, 70, 20, 0, -10, -21, -22, -53, -70, -11, -10, 9, -8, 7 };


        private DispatcherTimer timer;
        private int index = 0;

        public MainControl()
        {
            InitializeComponent();

            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            timer.Tick += OnTimerTick;
            timer.IsEnabled = true;

            // Starting at -100 and stepping by whole units lets the exact equality test against
            // 100 in OnTimerTick succeed after 200 ticks.
            moonPhaseX.X = -100;

            this.Unloaded += MainControl_Unloaded;
        }

        void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            timer.Stop();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {            
            tachoNeedle.Value = tachoNeedleValue[index];
            compassNeedle.Value = compassNeedleValues[index];
            windNeedle.Value = windNeedleValues[index];
            fuleRateDisplay.Value = fuelRateDisplayValues[index];

            rudderNeedle.Value = rudderNeddleValues[index];
            // The needle and the marker read the same table, so they always show the same rudder
            // angle.
            rudderMarker.Value = rudderNeddleValues[index];

            if (moonPhaseX.X == 100)
            {
                moonPhaseX.X = -100;
            }
            else
            {
                moonPhaseX.X = moonPhaseX.X + 1;                
            }
           

            index++;
            // Wraps index 19 back to 0, so the next tick shows the first sample again.
            if (index >= count)
            {
                index = 0;
            }
        }
    }
}
