/*
 * Drives a dashboard of gauges and an oscilloscope chart from three dispatcher timers that are all
 * started in the constructor and all stopped when the control unloads. A one-second timer steps a
 * shared index through six fixed 20-entry tables, pushing the entry at that index into each gauge
 * and wrapping back to the start. A 100 ms timer advances two stopwatch needles and wraps them at
 * 60. A third timer appends sine samples to the chart series and, after the first few points,
 * slides the x-axis window forward by one per tick. Dispatcher timers run on the UI thread, so the
 * handlers never overlap.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ValmeMex.Windows.Controls.Graph;

namespace TorbeFen.ProductSamples.ChartSamples.Dashboards.ScienceDashboard
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Length of every value table below; OnTimerTick wraps index at this value, so each table
        /// must hold at least this many entries.
        /// </summary>
        const int count = 20;

        DispatcherTimer timer;
        DispatcherTimer timerSpline = new DispatcherTimer();

        int splineTimerTickCount = 0;
        /// <summary>
        /// Scrolling starts once splineTimerTickCount exceeds this: with 5, the first six points (x
        /// = 0 to 5) are drawn in place and the axis shifts from the seventh tick on.
        /// </summary>
        int splineChartTickLength = 5;

        static readonly double[] horizontalSpectrumMarkerValues = { 14, 1, 13, 11, 12, 10, 11, 1, 3, 5, 4, 6, 7, 9, 8, 7, 6, 3, 4, 2 };
        static readonly double[] circularSpectrumNeedleValues = { 14, 1, 13, 11, 12, 10, 11, 1, 3, 5, 4, 6, 7, 9, 8, 7, 6, 3, 4, 2 };
        static readonly double[] circularSpectrumDisplayValues = { 14, 1, 13, 11, 12, 10, 11, 1, 3, 5, 4, 6, 7, 9, 8, 7, 6, 3, 4, 2 };
        static readonly double[] voltmeterNeedleValues = { 8, 7, 16, 1, 3, 4, 2, 0, 11, 13, 14, 16, 10, 9, 8, 7.5, 8.6, 6.5, 7.3, 9.4 };
        static readonly double[] thermoBarValues = { 100, 0, 30, 11, 32, 40, 20, -10, 31, 5, 94, 61, 70, 90, 80, 70, 60, 36, 40, 24 };
        static readonly double[] multimeterDisplayValues = { 100, 0, 30, 11, 432, 1240, 220, -10, 31, 5, 9224, 61111, 66670, 90, 8220, 870, 60, 36, 40, 224 };

        int index = 0;

        DispatcherTimer stopWatchTimer;
        
        public MainControl()
        {
            // Required to initialize variables
            InitializeComponent();

            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            timer.Tick += new EventHandler(OnTimerTick);
            timer.IsEnabled = true;

            stopWatchTimer = new DispatcherTimer();
            stopWatchTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            stopWatchTimer.Tick += new EventHandler(stopWatchTimer_Tick);
            stopWatchTimer.IsEnabled = true;
            

            timerSpline.Tick += new System.EventHandler(OnSplineTimerTick);
            // TimeSpan ticks are 100 ns, so 1,000,000 ticks is 0.1 seconds between samples.
            timerSpline.Interval = new TimeSpan(1000000);
            timerSpline.Start();

            // Stopping the timers on unload keeps them from firing into a control that is no
            // longer shown.
            this.Unloaded += new RoutedEventHandler(MainControl_Unloaded);
        }

        void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            timer.Stop();
            stopWatchTimer.Stop();
            timerSpline.Stop();
        }

        void OnTimerTick(object sender, EventArgs e)
        {
            this.horizontalSpectrumMarker.Value = horizontalSpectrumMarkerValues[index];
            this.circularSpectrumNeedle.Value = circularSpectrumNeedleValues[index];           
            this.CircularSpectrumDisplay.Value = circularSpectrumDisplayValues[index];
            this.voltmeterNeedle.Value = voltmeterNeedleValues[index];
            this.thermoBar.Value = thermoBarValues[index];
            this.multimeterDisplay.Value = multimeterDisplayValues[index];

            index++;

            // After the entry at index 19 is shown, index becomes 20 and is reset to 0, so the
            // sequence repeats every 20 seconds.
            if (index >= count)
            {
                index = 0;
            }
        }

        void stopWatchTimer_Tick(object sender, EventArgs e)
        {
            // 0.2 per 100 ms tick is 2 units per second, so a needle goes from 0 to 60 in 300
            // ticks, or 30 seconds.
            this.stopWatchMajorNeedle.Value += 0.2;
            this.stopWatchMinorNeedle.Value += 0.2;

            // The >= test rather than == still resets the needle when repeated 0.2 steps, which
            // are inexact in floating point, land slightly off 60.
            if (this.stopWatchMajorNeedle.Value >= 60)
                this.stopWatchMajorNeedle.Value = 0;

            if (this.stopWatchMinorNeedle.Value >= 60)
                this.stopWatchMinorNeedle.Value = 0;
        }


        private void OnSplineTimerTick(object sender, System.EventArgs e)
        {
            DataPoint splineDataPoint = new DataPoint();
            CustomPointData customData = new CustomPointData();

            // The tick count is taken as radians, so samples are one radian apart and a full sine
            // period spans about 6.3 points.
            splineDataPoint.Value = Math.Sin(splineTimerTickCount);
            customData.ValueX = splineTimerTickCount;
            splineDataPoint.CustomPointData = customData;

                if (splineTimerTickCount > splineChartTickLength)
                {
                    // Minimum and maximum both move by one, keeping the visible window the same
                    // width while it follows the newest point.
                    this.OsilloscopePrimaryXAxis.Minimum = this.OsilloscopePrimaryXAxis.Minimum + 1;
                    this.OsilloscopePrimaryXAxis.Maximum = this.OsilloscopePrimaryXAxis.Maximum + 1;
                    
                }             
            
            // Points are only ever added here, so the series keeps growing for as long as the
            // timer runs.
            this.OsilloscopeSeries.DataPoints.Add(splineDataPoint);
            
            splineTimerTickCount += 1;
        }        
    }
}
