/*
 * Cycles a seven-segment display through 20 sample numbers, one per second. A DispatcherTimer is
 * started in the constructor, and each tick shows the current entry and then advances a wrapping
 * index. The Unloaded handler stops the timer and the Loaded handler starts it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ValmemexWPFFDigitalDisplay
{
    public partial class MainControl : UserControl
    {
        private int index = 0;
        private const int count = 20;
        /// <summary>
        /// Samples include integers growing digit by digit, fractions, zero and values up to
        /// 1.23456789012e11.
        /// </summary>
        private static readonly double[] segment7NormalValues = { 7, 74, 745, 7452, 74529, 745293, 7452930, 7452930, 7452930, 7452930, 7.4, 7.345, 3.2432475e6, 0, 324321.8, 2.32432432, 1.9, 2.1213, 2.213213e6, 1.23456789012e11 };

        private DispatcherTimer timer;

        public MainControl()
        {
            InitializeComponent();

            this.timer = new DispatcherTimer();
            this.timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            this.timer.Tick += new EventHandler(this.OnTimerTick);
            // Ticking begins here, before any Loaded event.
            this.timer.IsEnabled = true;
            this.Unloaded += new RoutedEventHandler(this.userControl_Unloaded);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            this.Segment7Normal.Value = segment7NormalValues[index];

            index++;
            // At 20 the index resets to 0, so the sequence repeats from 7.
            if (index >= count)
                index = 0;
        }

        /// <summary>
        /// The timer runs only while the control is in the tree: it stops when the control is
        /// unloaded and starts again when it is loaded.
        /// </summary>
        private void userControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.timer.Start();
        }

        private void userControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.timer.Stop();
        }

    }
}
