/*
 * Animates a kitchen-gauge demo. A one-second DispatcherTimer started in the constructor gives the
 * weight, gas, meat thermometer and liter bar gauges the entries at one shared index in four
 * 20-value tables, then advances the index and wraps it. Unloading the control stops the timer.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ValmemexWPFKitchenGaugeControls
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Must not exceed the length of any table; each table holds 20 entries.
        /// </summary>
        private const int count = 20;


        // Values for the gauges for "sample circumstances"
        private static readonly double[] weightValues = new double[] { 0, 8, 7, 7.9, 7.1, 7.8, 7.2, 7.7,
            7.3, 7.6, 7.4, 7.5, 7.5, 0, 1.8, 2.2, 1.9, 2.1, 2, 0 };
        private static readonly double[] gasValues = new double[] { 3.1, 3.2, 3.3, 3.4, 3.5, 3.6, 3.7, 3.8,
            3.9, 4, 4.1, 4.2, 4.3, 4.4, 4.5, 4.6, 4.7, 4.8, 4.9, 5 };
        private static readonly double[] meatThermoValues = new double[] { 140, 142, 144, 146, 148, 150, 152,
            154, 156, 158, 160, 162, 164, 166, 158, 170, 172, 174, 176, 178 };
        private static readonly double[] literBarValues = new double[] { 0, 100, 200, 300, 400, 500, 600, 700, 800,
            900, 1000, 900, 800, 700, 600, 500, 400, 300, 200, 100 };

        // Automatic update of the values
        private DispatcherTimer timer;
        private int index = 0;

        public MainControl()
        {
            InitializeComponent();

            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            timer.Tick += OnTimerTick;
            timer.IsEnabled = true;

            this.Unloaded += MainControl_Unloaded;
        }

        private void MainControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Stopping the timer ends the ticks that would otherwise keep updating the gauges
            // after the control leaves the tree.
            this.timer.Stop();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            this.weighNeedle.Value = weightValues[index];
            this.gasNeedle.Value = gasValues[index];
            this.meatThermoNeedle.Value = meatThermoValues[index];
            this.literBar.Value = literBarValues[index];

            index++;
            // With 20 entries shown one per second, the readings repeat every 20 seconds, since
            // index 20 goes back to 0.
            if (!(index < count))
                index = 0;
        }
    }
}
