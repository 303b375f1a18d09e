/*
 * Runs a pedestrian-crossing countdown and a traffic-light switch demo on gauge controls. A 500 ms
 * DispatcherTimer decrements one counter, which both feeds the digital display and picks one of
 * three LED phases: walking, blinking at zero, then standing. The three-state switch's handlers
 * light red, green or blinking yellow. A slider handler sets the roll direction of the
 * rolling-digit pieces from how the value's magnitude changed.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;

namespace TorbeFen.ProductSamples.GaugeSamples.Gallery.NewFeatures
{
    /// <summary>
    /// Summary description for MainControl.
    /// </summary>
    public partial class MainControl : UserControl
    {
        private DispatcherTimer timer;
        public MainControl()
        {
            InitializeComponent();
            // Activate timer
            timer = new DispatcherTimer();
            // At 500 ms per tick, the walking phase lasts 29 ticks (14.5 s) as the counter goes
            // from 29 down to 1.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.Tick += new EventHandler(OnTimerTick);
            timer.IsEnabled = true;
            // These states are the same ones trafficLightSwitch_Checked sets, matching the switch
            // being checked below.
            trafficLightGreenLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
            trafficLightYellowLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
            trafficLightRedLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.On;
            trafficLightSwitch.IsChecked = true;
            // The display shows 30 before the first tick, and that tick shows 29.
            trafficLightDigitalDisplay.Value = digitalDisplay;
            // The crossing starts in the walking phase, the same LED states OnTimerTick sets while
            // the counter is above zero.
            walkingManLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.On;
            standingManLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;

            // clean the timer
            this.Unloaded += new System.Windows.RoutedEventHandler(MainControl_Unloaded);
        }

        void MainControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Stopping on unload freezes the countdown in whatever phase it reached.
            timer.Stop();
        }

        /// <summary>
        /// The counter is only ever decreased, never reset, so the phases run once: walking above
        /// 0, blinking from 0 to -9, standing from -10 on.
        /// </summary>
        int digitalDisplay = 30;
        private void OnTimerTick(Object sender, EventArgs e)
        {
            // The decrement comes before the test, so the tick that takes the counter from 1 to 0
            // already enters the blinking phase.
            digitalDisplay--;
            if (digitalDisplay > 0)
            {
                walkingManLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.On;
                standingManLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
                trafficLightDigitalDisplay.Value = digitalDisplay;
            }
            else
            {
                // Ten ticks (5 s) with the display at 0 and the walking LED and display in the
                // blinking state before switching to standing.
                if (digitalDisplay > -10)
                {
                    trafficLightDigitalDisplay.Value = 0;
                    walkingManLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Blink;
                    standingManLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
                    trafficLightDigitalDisplay.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Blink;
                }
                else
                {
                    // This branch is first reached when the counter hits -10, 40 ticks (20 s)
                    // after start. Every later tick sets these same states again.
                    walkingManLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
                    standingManLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.On;
                    // The display's value stays at 0; only its LED state changes, from blinking to
                    // off.
                    trafficLightDigitalDisplay.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
                }
            }
        }

        private void valueSlider_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // Compares magnitudes, not signed values, so a move away from zero in either direction
            // rolls Increase and any move toward zero (or no change in magnitude) rolls
            // Decrease: the digits roll the short way, forward as the magnitude grows.
            if (Math.Abs(e.NewValue) > Math.Abs(e.OldValue))
            {
                // Example: moving from -2 to -7 raises the magnitude from 2 to 7, so all three
                // pieces roll Increase even though the value fell.
                analogPanel.RollingMethod = ValmeMex.Windows.Controls.Gauge.RollingAnalogCharacterRollingMethod.Increase;
                analogCharIndex0.RollingMethod = ValmeMex.Windows.Controls.Gauge.RollingAnalogCharacterRollingMethod.Increase;
                analogCharIndex1.RollingMethod = ValmeMex.Windows.Controls.Gauge.RollingAnalogCharacterRollingMethod.Increase;
            }
            else
            {
                // Example: moving from 4 to -4 leaves the magnitude at 4, so this branch sets
                // Decrease.
                analogPanel.RollingMethod = ValmeMex.Windows.Controls.Gauge.RollingAnalogCharacterRollingMethod.Decrease;
                analogCharIndex0.RollingMethod = ValmeMex.Windows.Controls.Gauge.RollingAnalogCharacterRollingMethod.Decrease;
                analogCharIndex1.RollingMethod = ValmeMex.Windows.Controls.Gauge.RollingAnalogCharacterRollingMethod.Decrease;
            }
        }

        private void trafficLightSwitch_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // A checked switch lights only red.
            trafficLightRedLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.On;
            trafficLightYellowLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
            trafficLightGreenLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
        }

        private void trafficLightSwitch_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // An unchecked switch lights only green.
            trafficLightRedLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
            trafficLightYellowLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
            trafficLightGreenLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.On;
        }

        /// <summary>
        /// Third switch state: only yellow, blinking, with red and green off.
        /// </summary>
        private void trafficLightSwitch_Indeterminate(object sender, System.Windows.RoutedEventArgs e)
        {
            trafficLightRedLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
            trafficLightYellowLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Blink;
            trafficLightGreenLed.LedState = ValmeMex.Windows.Controls.Gauge.LedState.Off;
        }
    }
}
