using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using TorbeFen;
using ValmeMex.Windows.Controls.Gauge;
namespace TorbeFen.ProductSamples.GaugeSamples.Gallery.Features
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// combinationValues must hold at least count entries.
        /// </summary>
        private const int count = 20;

        // Values for the gauges for "sample circumstances"
        private static readonly double[] combinationValues = new double[] { 70, 71, 72, 75, 80, 77, 80, 82,
            84, 85, 90, 91, 88, 84, 80, 82, 78, 74, 72, 68 };

        // Automatic update of the values
        private DispatcherTimer timer;
        private int index = 0;

        public MainControl()
        {
            InitializeComponent();

            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.Tick += OnTimerTick;
            timer.IsEnabled = true;

            this.Loaded += MainControl_Loaded;
            this.Unloaded += MainControl_Unloaded;
        }

        /// <summary>
        /// The timer runs only while the control is in the tree: it stops when the control is
        /// unloaded and starts again when it is loaded.
        /// </summary>
        void MainControl_Loaded(object sender, RoutedEventArgs e)
        {
            timer.Start();
        }

        void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            timer.Stop();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            needle2.Value = combinationValues[index];

            // Going back to 0 at count makes needle2 cycle through the 20 readings every 10
            // seconds.
            index++;
            if (!(index < count))
                index = 0;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Exports gauge ga3 as an image at 300 by 300 and shows it in img.
            img.Source = ga3.ToBitmap(300, 300);
        }


    }
}
