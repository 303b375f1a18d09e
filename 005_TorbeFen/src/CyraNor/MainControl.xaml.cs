/*
 * Runs a gauge demo from three DispatcherTimers whose Tick handlers run on the UI thread, so they
 * can set control values directly. One timer steps six gauges through fixed value tables once a
 * second. Another advances two stopwatch needles. The third appends a sine sample to an
 * oscilloscope series and scrolls its x-axis.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CyraNor
{
    /// <summary>
    /// Summary description for MainControl.
    /// </summary>
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Number of steps in one cycle of OnTimerTick. Each value table below has exactly 20
        /// entries, so a larger count would throw IndexOutOfRangeException once index passes a
        /// table's end.
        /// </summary>
        private const int count = 20;
        private DispatcherTimer timer;
        private DispatcherTimer stopWatchTimer;         
        public MainControl()
        {
            InitializeComponent();
            // Activate timer
            timer = new DispatcherTimer();
            // At 1000 ms per tick, a full 20-step cycle through the tables takes 20 s.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            timer.Tick += new EventHandler(OnTimerTick);
            timer.IsEnabled = true;


                          // Activate stopwatch timmer

            stopWatchTimer = new DispatcherTimer();
            // At 100 ms per tick, the 0.2 step in stopWatchTimer_Tick moves each needle 2 units
            // per second, so it wraps at 60 after 300 ticks (30 s).
            stopWatchTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            stopWatchTimer.Tick += new EventHandler(stopWatchTimer_Tick);
            stopWatchTimer.IsEnabled = true;

            //Activate line timer

            timerSpline.Tick += new EventHandler(OnSplineTimerTick);
            // TimeSpan(long) counts 100-ns ticks, so 1,000,000 ticks is 0.1 s and a chart point is
            // added ten times a second.
            timerSpline.Interval = new TimeSpan(1000000);
            timerSpline.Start();

            this.Loaded += MainControl_Loaded;
            this.Unloaded += MainControl_Unloaded;
        }

        /// <summary>
        /// The three timers run only while the control is in the tree: they stop when the control
        /// is unloaded and start again when it is loaded.
        /// </summary>
        void MainControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            timer.Start();
            stopWatchTimer.Start();
            timerSpline.Start();
        }

        void MainControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            timer.Stop();
            stopWatchTimer.Stop();
            timerSpline.Stop();
        }

        private static readonly double[] horizontalSpectrumMarkerValues = new double[] {
            14,1,13,11,12,10,11,1,3,5,4,6,7,9,8,7,6,3,4,2 };
        private static readonly double[] circularSpectrumNeedleValues = new double[] { 
            14,1,13,11,12,10,11,1,3,5,4,6,7,9,8,7,6,3,4,2 };
        private static readonly double[] circularSpectrumDisplayValues = new double[] { 
            14,1,13,11,12,10,11,1,3,5,4,6,7,9,8,7,6,3,4,2 };
        private static readonly double[] voltmeterNeedleValues = new double[] { 
            8,7,16,1,3,4,2,0,11,13,14,16,10,9,8,7.5,8.6,6.5,7.3,9.4 };
        private static readonly double[] thermoBarValues = new double[] { 
            100,0,30,11,32,40,20,-10,31,5,94,61,70,90,80,70,60,36,40,24 };
        private static readonly double[] multimeterDisplayValues = new double[] { 
            100,0,30,11,432,1240,220,-10,31,5,9224,61111,66670,90,8220,870,60,36,40,224 };     
        /// <summary>
        /// One cursor is shared by all six tables, so the gauges show the same column on each tick.
        /// </summary>
        private int index = 0;
        private void OnTimerTick(Object sender, EventArgs e)
        {

            horizontalSpectrumMarker.Value = horizontalSpectrumMarkerValues[index];

            circularSpectrumNeedle.Value = circularSpectrumNeedleValues[index];
            
            CircularSpectrumDisplay.Value=circularSpectrumDisplayValues[index];
            voltmeterNeedle.Value = voltmeterNeedleValues[index];
           
            thermoBar.Value = thermoBarValues[index];
           
            multimeterDisplay.Value = multimeterDisplayValues[index];

            index++;
            // After entry 19 is read, index becomes 20, equals count and goes back to 0.
            if (index == count)
                index = 0;
        }

        private void stopWatchTimer_Tick(Object sender, EventArgs e)
        {
            stopWatchMajorNeedle.Value += 0.2;
            stopWatchMinorNeedle.Value += 0.2;
            // The test uses >= because repeated adds of 0.2 are inexact in binary floating point
            // and may step past 60 without equalling it. Any overshoot is dropped by the reset to
            // 0.
            if (stopWatchMajorNeedle.Value >= 60)
                stopWatchMajorNeedle.Value = 0;

            if (stopWatchMinorNeedle.Value >= 60)
                stopWatchMinorNeedle.Value = 0;
 
        }


        DispatcherTimer timerSpline = new DispatcherTimer();
        /// <summary>
        /// Counts the points added so far. It serves both as the sample's x value and as the angle,
        /// in radians, passed to Math.Sin.
        /// </summary>
        int splineTimerTickCount = 0;
        int splineChartTickLength = 5;

        private void OnSplineTimerTick(Object sender, EventArgs e)
        {           
            ValmeMex.Windows.Controls.Graph.DataPoint dspoint = new ValmeMex.Windows.Controls.Graph.DataPoint();
            ValmeMex.Windows.Controls.Graph.CustomPointData cpointdata = new ValmeMex.Windows.Controls.Graph.CustomPointData();
            // Example: on the fourth tick the count is 3, giving x = 3 and y = sin(3) ≈ 0.141.
            dspoint.Value = Math.Sin(splineTimerTickCount);
            cpointdata.ValueX = splineTimerTickCount;
            dspoint.CustomPointData = cpointdata;
            // Once more than five points exist, the axis window shifts right by one per point so
            // the newest sample stays in view.
            if (splineTimerTickCount > splineChartTickLength)
            {           
                // The test is strictly greater than splineChartTickLength, so the first shift
                // comes on the seventh point (count 6).
                OsilloscopePrimaryXAxis.Minimum += 1;
                OsilloscopePrimaryXAxis.Maximum += 1;
            }
            OsilloscopeSeries.DataPoints.Add(dspoint);          
            splineTimerTickCount++;
        }

    }
}
