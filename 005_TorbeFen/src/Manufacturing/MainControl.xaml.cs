/*
 * Simulates a plant panel driven by a three-state switch. Checked is the off state. Indeterminate
 * starts a half-second timer that steps the pressure, flow and temperature gauges through
 * twenty-entry tables. Unchecked starts a 50 ms timer that spins the fan and pump drawings. The
 * constructor creates both timers, leaves them disabled and sets the switch to checked. Unchecked
 * enables the spinning without touching the gauge timer, so after passing through indeterminate
 * the gauges keep moving, while returning to checked stops both timers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Diagnostics;




namespace Manufacturing
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Length of each sample table; OnTimerTick wraps its index at this value.
        /// </summary>
        const int count = 20;

        private DispatcherTimer timer;
        private DispatcherTimer fanTimer;

        private static readonly double[] psiValues = new double[] { 250, 255, 260, 270, 275, 270, 275, 280, 285, 290, 100, 105, 125, 145, 165, 185, 205, 225, 245, 255};
        private static readonly double[] gpmValues = new double[] { 130, 135, 140, 145, 150, 155, 160, 165, 170, 165, 160, 155, 160, 155, 152, 150, 145, 142, 140, 135 };
        private static readonly double[] fahrenheitValues = new double[] { 70, 71, 72, 75, 80, 77, 80, 82, 84, 85, 90, 91, 88, 84, 80, 82, 78, 74, 72, 68 };

        private int index = 0;

        /// <summary>
        /// Texts the digital gauge shows for the checked, indeterminate and unchecked switch
        /// states.
        /// </summary>
        private string digitalTurnOffMessage = "System Down, Please Switch on";
        private string digitalTurnCenterMessage = "Activating...";
        private string digitalTurnOnMessage = "Activated!";

        public MainControl()
        {
            InitializeComponent();

            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.Tick += OnTimerTick;
            timer.IsEnabled = true;

            fanTimer = new DispatcherTimer();
            fanTimer.Interval = new TimeSpan(0, 0, 0, 0, 50);
            fanTimer.Tick += OnFanTimerTick;            

            // Read inside the constructor, before layout has run, when ActualWidth and
            // ActualHeight are still 0; the sizes set in the XAML give the centres.
            double fanCenterX = (fan.Width / 2);
            double fanCenterY = (fan.Height / 2);

            // Every wing turns about the same centre, so adding the same step to each angle turns
            // the fan as one piece.
            fan.wing10.CenterX = fanCenterX;
            fan.wing2125.CenterX = fanCenterX;
            fan.wing3125.CenterX = fanCenterX;

            fan.wing10.CenterY = fanCenterY;
            fan.wing2125.CenterY = fanCenterY;
            fan.wing3125.CenterY = fanCenterY;


            // The three wings start 120 degrees apart, and OnFanTimerTick adds 20 degrees to each
            // one per tick, which keeps the spacing.
            fan.wing10.Angle = 240;
            fan.wing2125.Angle = 120;
            fan.wing3125.Angle = 0;

            double pumpCenterX = (pump.Width / 2);
            double pumpCenterY = (pump.Height / 2);

            pump.bar0.CenterX = pumpCenterX;
            pump.bar0.CenterY = pumpCenterY;

            pump.bar90.CenterX = pumpCenterX;
            pump.bar90.CenterY = pumpCenterY;
            
            pump.bar45.CenterX = pumpCenterX;
            pump.bar45.CenterY = pumpCenterY;
            
            pump.bar135.CenterX = pumpCenterX;
            pump.bar135.CenterY = pumpCenterY;

            // The four bars start 45 degrees apart and are turned together with the fan wings.
            pump.bar0.Angle = 0;
            pump.bar135.Angle = 135;
            pump.bar45.Angle = 45;
            pump.bar90.Angle = 90;


            digitalGauge.Value = digitalTurnOffMessage;
            digitalGauge.ScrollState = ValmeMex.Windows.Controls.Gauge.DigitalCharacterScrollState.Left;

            // Both timers end up disabled whatever was set above, and only the switch handlers
            // enable them again.
            timer.IsEnabled = false;
            fanTimer.IsEnabled = false;
            
            //trurning off system
            flatSwitch.IsChecked = true;

            this.Unloaded += MainControl_Unloaded;
        }

        void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            
            timer.Stop();
            fanTimer.Stop();
        }

        private void OnFanTimerTick(object sender, EventArgs e)
        {

            // IsChecked is a nullable bool, so this branch runs for both false and null; only
            // flatSwitch_Unchecked enables this timer.
            if (flatSwitch.IsChecked != true)
            {
                // At 20 degrees every 50 ms, each part turns 400 degrees per second, and the
                // angles keep growing instead of wrapping at 360.
                fan.wing10.Angle = fan.wing10.Angle + 20;
                fan.wing2125.Angle = fan.wing2125.Angle + 20;
                fan.wing3125.Angle = fan.wing3125.Angle + 20;

                pump.bar0.Angle = pump.bar0.Angle + 20;
                pump.bar135.Angle = pump.bar135.Angle + 20;
                pump.bar45.Angle = pump.bar45.Angle + 20;
                pump.bar90.Angle = pump.bar90.Angle + 20;
            }            
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            psiNeedle.Value = psiValues[index];
            gpmNeedle.Value = gpmValues[index];
            fahrenheitBar.Value = fahrenheitValues[index];

            // Moves one sample every half second, so a full pass through the tables takes ten
            // seconds.
            index++;
            if (index >= count)
            {
                index = 0;
            }
        }

        private void flatSwitch_Checked(object sender, RoutedEventArgs e)
        {
            digitalGauge.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Blink;
            // Setting None before Left makes the Left assignment a real change of value even when
            // Left was already set.
            digitalGauge.ScrollState = ValmeMex.Windows.Controls.Gauge.DigitalCharacterScrollState.None;
            digitalGauge.ScrollState = ValmeMex.Windows.Controls.Gauge.DigitalCharacterScrollState.Left;
            digitalGauge.Value = digitalTurnOffMessage;

            flatSwitchLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.On;

            // In the off state both animations stop and the gauges hold their last values.
            timer.IsEnabled = false;
            fanTimer.IsEnabled = false;

        }

        private void flatSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            digitalGauge.ScrollState = ValmeMex.Windows.Controls.Gauge.DigitalCharacterScrollState.None;
            digitalGauge.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
            digitalGauge.Value = digitalTurnOnMessage;

            flatSwitchLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Blink;

            // The gauge timer keeps whatever state it had, so after indeterminate the gauges go on
            // updating while the fan spins.
            fanTimer.IsEnabled = true;
        }

        private void flatSwitch_Indeterminate(object sender, RoutedEventArgs e)
        {
            digitalGauge.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Blink;
            digitalGauge.ScrollState = ValmeMex.Windows.Controls.Gauge.DigitalCharacterScrollState.None;
            digitalGauge.ScrollState = ValmeMex.Windows.Controls.Gauge.DigitalCharacterScrollState.Left;
            digitalGauge.Value = digitalTurnCenterMessage;

            flatSwitchLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;

            // The gauges run while the fan and pump stay still until the switch reaches unchecked.
            timer.IsEnabled = true;
            fanTimer.IsEnabled = false;
        }       
    }
}
