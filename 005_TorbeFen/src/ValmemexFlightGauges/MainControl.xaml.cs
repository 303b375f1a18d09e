/*
 * Plays a fixed 20-step loop on seven gauge needles and markers. A DispatcherTimer fires once a
 * second, and each tick copies the current step from every table to its gauge. The shared index
 * then wraps to zero. The timer starts in the constructor and is stopped when the control unloads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ValmemexFlightGauges
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Current step shared by all seven tables, so the gauges move in lockstep.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// Every table holds exactly 20 entries, so an index below this stays in range.
        /// </summary>
        private const int count = 20;
        private static readonly double[] speedNeedleValues = { 80, 70, 80, 100, 120, 140, 130, 120, 100, 105, 104, 101, 100, 90, 80, 70, 60, 60, 50, 40 };
        private static readonly double[] compassNeedleValues = { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        private static readonly double[] compassOutsideNeedleValues = { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
        private static readonly double[] turnNeedleValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 21, 22, 23, 24, 25, 26, 27, 28, 29 };
        private static readonly double[] turnMarkerValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 21, 22, 23, 24, 25, 26, 27, 28, 29 };
        private static readonly double[] egtMarkerValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 12, 11, 10, 9, 8, 7 };
        private static readonly double[] chtMarkerValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 7.5, 6.5, 5.3, 4.3, 5.7, 3.8, 2.1, 7.4, 2.1, 2.3, 0 };

        private DispatcherTimer timer;

        public MainControl()
        {
            InitializeComponent();

            this.timer = new DispatcherTimer();
            this.timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            this.timer.Tick += new EventHandler(this.OnTimerTick);
            // Setting IsEnabled to true starts ticking at once, every 1000 ms.
            this.timer.IsEnabled = true;

            this.Unloaded += new RoutedEventHandler(MainControl_Unloaded);
        }

        void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops further ticks once the control leaves the tree.
            this.timer.Stop();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            this.speedNeedle.Value = speedNeedleValues[index];
            this.compassNeedle.Value = compassNeedleValues[index];
            this.compassOutsideNeedle.Value = compassOutsideNeedleValues[index];
            this.turnNeedle.Value = turnNeedleValues[index];
            this.turnMarker.Value = turnMarkerValues[index];
            this.egtMarker.Value = egtMarkerValues[index];
            this.chtMarker.Value = chtMarkerValues[index];

            index++;
            // After the last step the index becomes 20 and resets to 0, so the twenty-first tick
            // shows the first values again.
            if (index >= count)
                index = 0;
        }
    }
}
