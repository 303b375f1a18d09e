/*
 * Animates a vital-signs panel with two timers. Once a second, one timer steps seven gauges
 * through twenty-entry sample tables using a wrapping index. Every 100 ms, the other timer appends
 * a point to an oscilloscope series and, past 80 points, shifts the X axis by one so the view
 * scrolls. Both timers start in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ValmeMex.Windows.Controls.Graph;



namespace QuanoMex
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Entries per sample table; each table in this class holds exactly this many values.
        /// </summary>
        const int count = 20;

        private static readonly double[] sysDisplayValues = new double[] { 0, 5, 10, 14, 20, 22, 25, 29, 32, 35, 40, 49, 59, 67, 78, 80, 95, 100, 110, 118 };
        private static readonly double[] disDiaplyValues = new double[] { 0, 5, 12, 13, 21, 25, 27, 29, 35, 37, 40, 45, 48, 53, 58, 65, 76, 77, 80, 81 };
        private static readonly double[] pulseDisplayValues = new double[] { 0, 6, 10, 12, 17, 20, 21, 29, 35, 37, 40, 45, 48, 53, 58, 65, 66, 67, 68, 71 };
        private static readonly double[] spDisplayValues = new double[] { 98, 99, 96, 99, 98, 99, 96, 99, 98, 99, 95, 92, 92, 93, 94, 95, 96, 97, 98, 99 };
        private static readonly double[] heartDisplayValues = new double[] { 100, 101, 102, 103, 104, 105, 101, 102, 104, 109, 100, 101, 120, 103, 102, 110, 100, 90, 80, 70 };
        private static readonly double[] themoBarValues = new double[] { 35, 36, 42, 43, 44, 45, 46, 47, 48, 45, 35, 36, 42, 43, 44, 45, 46, 47, 48, 45 };
        private static readonly double[] sysgoBarValues = new double[] { 0, 10, 20, 30, 40, 50, 60, 70, 80, 70.5, 105, 125, 144, 157, 148, 140, 137, 130, 125, 120 };

        private DispatcherTimer timerSpline = new DispatcherTimer();
        /// <summary>
        /// Serves both as the X value of each new point and as the input to the sine wave.
        /// </summary>
        private int splineTimerTickCount = 0;
        /// <summary>
        /// Number of ticks plotted before the X axis starts scrolling.
        /// </summary>
        private int splineChartTickLength = 80;

        private DispatcherTimer timer;
        private int index = 0;

        public MainControl()
        {
            InitializeComponent();

            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
            timer.Tick += OnTimerTick;
            timer.IsEnabled = true;

            timerSpline.Tick += new EventHandler(OnSplineTimerTick);
            // This interval is 1,000,000 ticks of 100 ns each, so a new point is added every 100
            // ms.
            timerSpline.Interval = new TimeSpan(1000000);
            timerSpline.Start();

            this.Loaded += MainControl_Loaded;
            this.Unloaded += MainControl_Unloaded;
        }

        /// <summary>
        /// Both timers run only while the control is in the tree: they stop when the control is
        /// unloaded and start again when it is loaded.
        /// </summary>
        void MainControl_Loaded(object sender, RoutedEventArgs e)
        {
            timer.Start();
            timerSpline.Start();
        }

        void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            timer.Stop();
            timerSpline.Stop();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            sysDisplay.Value = sysDisplayValues[index];
            diaDisplay.Value = disDiaplyValues[index];
            pulseDisplay.Value = pulseDisplayValues[index];
            spDisplay.Value = spDisplayValues[index];
            heartDisplay.Value = heartDisplayValues[index];
            themoBar.Value = themoBarValues[index];
            sysgaBar.Value = sysgoBarValues[index];

            index++;

            // Wraps after the twentieth sample, so the tables replay in a loop.
            if (index >= count)
            {
                index = 0;
            }
        }

        private void OnSplineTimerTick(object sender, EventArgs e)
        {
            DataPoint dataPoint = new DataPoint();
            CustomPointData customData = new CustomPointData();

            // The tick count is taken as radians, and points are zeroed on even counts and
            // wherever the sine is not positive, which leaves isolated spikes: count 1 gives sin 1
            // ≈ 0.84, count 2 gives 0, count 3 gives about 0.14, and count 5 gives 0 since sin 5 ≈
            // -0.96.
            double yvalue = Math.Sin(splineTimerTickCount);
            if (yvalue <= 0 || (splineTimerTickCount % 2 == 0))
                dataPoint.Value = 0.0;
            else
                dataPoint.Value = yvalue;

            customData.ValueX = splineTimerTickCount;
            dataPoint.CustomPointData = customData;

            // Scroll on the Chart
            if (splineTimerTickCount > splineChartTickLength)
            {
                OsilloscopePrimaryXAxis.Minimum = OsilloscopePrimaryXAxis.Minimum + 1;
                OsilloscopePrimaryXAxis.Maximum = OsilloscopePrimaryXAxis.Maximum + 1;
            }

            // Points are only ever added, so the series grows by ten points per second while the
            // timer runs.
            OsilloscopeSeries.DataPoints.Add(dataPoint);

            splineTimerTickCount++;
        }


    }
}
