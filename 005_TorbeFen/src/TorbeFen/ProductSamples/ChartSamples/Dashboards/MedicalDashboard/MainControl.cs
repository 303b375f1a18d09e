/*
 * Drives a dashboard of gauges and a scrolling chart from two dispatcher timers, both started in
 * the constructor. Once a second, the gauge timer copies the next entry of each fixed table into
 * its control, cycling through 20 entries. Every 100 ms, the chart timer appends a point whose X
 * is the tick count and whose Y is a gated sine, and after 80 ticks it shifts the axis window so
 * the trace scrolls. Both timers stop when the control unloads.
 */
namespace TorbeFen.ProductSamples.ChartSamples.Dashboards.MedicalDashboard
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Windows.Markup;
    using ValmeMex.Windows.Controls.Gauge;
    using ValmeMex.Windows.Controls.Graph;

    public partial class MainControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Without this, both timers would keep ticking and updating the controls after the control
        /// is unloaded.
        /// </summary>
        void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            timer.Stop();
            timerSpline.Stop();
        }
        DispatcherTimer timerSpline = new DispatcherTimer();
        int splineTimerTickCount = 0;
        int splineChartTickLength = 80;

        /// <summary>
        /// Each table must hold at least count entries, because OnTimerTick reads all of them with
        /// the same index.
        /// </summary>
        private static readonly double[] sysDisplayValues = new double[] { 0, 5, 10, 14, 20, 22, 25, 29, 32, 35, 40, 49, 59, 67, 78, 80, 95, 100, 110, 118};
        private static readonly double[] disDiaplyValues = new double[] { 0, 5, 12, 13, 21, 25, 27, 29, 35, 37, 40, 45, 48, 53, 58, 65, 76,77,80,81};
        private static readonly double[] pulseDisplayValues = new double[] { 0, 6, 10, 12, 17, 20, 21, 29, 35, 37, 40, 45, 48, 53, 58, 65, 66, 67,68,71 };
        private static readonly double[] spDisplayValues = new double[] { 98, 99, 96, 99, 98, 99, 96, 99, 98, 99,95,92,92,93,94,95,96,97,98,99 };
        private static readonly double[] heartDisplayValues = new double[] {100,101,102,103,104,105,101,102,104,109,100,101,120,103,102,110,100,90,80,70};

        private static readonly double[] themoBarValues = new double[] { 35, 36, 42, 43, 44, 45, 46, 47, 48,45,35,36,42,43,44,45,46,47,48,45 };
        private static readonly double[] sysgoBarValues = new double[] {0,10,20,30,40,50,60,70,80,70.5,105,125,144,157,148,140,137,130,125,120};

        const int count = 20;

        DispatcherTimer timer;

        int index = 0;

        public MainControl()
        {
            this.InitializeComponent();
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0,0,0,0,1000);
            timer.Tick += new EventHandler(OnTimerTick);
            timer.IsEnabled = true;

            timerSpline.Tick += new EventHandler(OnSplineTimerTick);
            // A TimeSpan tick is 100 ns, so 1,000,000 ticks is 0.1 s.
            timerSpline.Interval = new TimeSpan(1000000L);
            timerSpline.Start();

            this.Unloaded += new RoutedEventHandler(MainControl_Unloaded);
        }


        void OnTimerTick(object sender, EventArgs e)
        {
            sysDisplay.Value = sysDisplayValues[index];
            diaDisplay.Value = disDiaplyValues[index];
            pulseDisplay.Value = pulseDisplayValues[index];
            spDisplay.Value = spDisplayValues[index];
            heartDisplay.Value = heartDisplayValues[index];
            themoBar.Value = themoBarValues[index];
            sysgaBar.Value = sysgoBarValues[index];
            index++;
            if (index >= count) index = 0;
        }

        private void OnSplineTimerTick(object sender, EventArgs e)
        {
            DataPoint dp = new DataPoint();
            ValmeMex.Windows.Controls.Graph.CustomPointData cpd = new CustomPointData();
            double dpValue;
            dpValue = Math.Sin(splineTimerTickCount);
            // Y is zero on even ticks and wherever the sine is not positive, leaving isolated
            // spikes: tick 1 gives sin(1) ≈ 0.84, tick 2 gives 0, tick 3 gives sin(3) ≈ 0.14, and
            // tick 5 gives 0 because sin(5) < 0.
            if ((dpValue <= 0) || (splineTimerTickCount % 2 == 0))
                dp.Value = 0;
            else
                dp.Value = dpValue;

            cpd.ValueX = splineTimerTickCount;
            dp.CustomPointData = cpd;

            // From tick 81 on, both axis bounds move up by one per tick, so the visible X range
            // keeps its width and follows the newest point; the points themselves are never
            // removed.
            if (splineTimerTickCount > splineChartTickLength)
            {
                OsilloscopePrimaryXAxis.Minimum = OsilloscopePrimaryXAxis.Minimum + 1;
                OsilloscopePrimaryXAxis.Maximum = OsilloscopePrimaryXAxis.Maximum + 1;
            }
            OsilloscopeSeries.DataPoints.Add(dp);
            splineTimerTickCount++;
        }
    }
}
