/*
 * Drives a dashboard demo with canned readings. A DispatcherTimer started in the constructor ticks
 * every 500 ms. Each tick reads the entries at one shared index from the value tables and copies
 * them into the needles, the label, the mileage meter, the gear marker and the analog panel, then
 * advances the index and wraps it. The timer stops when the control is unloaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace ValmemexWPFAutomotiveGaugeControls
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Number of entries read from each table; every table here holds 20 values, so the index
        /// stays in bounds.
        /// </summary>
        private const int count = 20;


        // Values for the gauges for "sample circumstances"
        private static readonly double[] combinationValues = new double[] { 70, 71, 72, 75, 80, 77, 80, 82,
            84, 85, 90, 91, 88, 84, 80, 82, 78, 74, 72, 68 };
        private static readonly string[] combinationLabelValues = new string[] { "70", "71", "72", "75", "80",
            "77", "80", "82", "84", "85", "90", "91", "88", "84", "80", "82", "78", "74", "72", "68" };
        private static readonly double[] tachometerValues = new double[] { 3, 4, 4.5, 4, 4.5, 4.6, 4.7, 4.3,
            4.4, 4.5, 4.7, 4.3, 4.4, 4.2, 4.4, 4.1, 4.6, 4.7, 4.3, 4.2 };
        private static readonly double[] speedometerValues = new double[] { 70, 71, 72, 75, 80, 77, 80, 82,
            84, 85, 90, 91, 88, 84, 80, 82, 78, 74, 72, 68 };
        private static readonly int[] mileageMeterValues = new int[] { 32586, 32587, 32588, 32589, 32590,
            32591, 32592, 32593, 32594, 32595, 32596, 32597, 32598, 32599, 32600, 32601, 32602, 32603,
            32604, 32605 };
        private static readonly double[] gearMarkerValues = new double[] { 1, 1, 2, 3, 4, 4, 4, 4, 4, 4, 4, 4,
            4, 4, 4, 4, 3, 2, 1, 1 };

        // Automatic update of the values
        private DispatcherTimer timer;
        /// <summary>
        /// One position shared by all the tables, so each tick shows one matching set of readings.
        /// </summary>
        private int index = 0;

        public MainControl()
        {
            InitializeComponent();

            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.Tick += OnTimerTick;
            timer.IsEnabled = true;

            this.Unloaded += MainControl_Unloaded;
        }

        void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.timer.Stop();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            this.combinationNeedle.Value = combinationValues[index];
            this.combinationLabel.Text = combinationLabelValues[index];
            this.tachometerNeedle.Value = tachometerValues[index];
            this.speedometerNeedle.Value = speedometerValues[index];
            this.MileageMeter.Value = mileageMeterValues[index];
            this.gearMarker.Value = gearMarkerValues[index];
            // The analog panel shows the same mileage figure as MileageMeter.
            this.analogPanel.Value = mileageMeterValues[index];

            index++;
            // After the 20th tick moves the index from 19 to 20, it goes back to 0, so at 500 ms a
            // tick the sequence replays every 10 seconds.
            if (!(index < count))
                index = 0;
        }
    }
}
