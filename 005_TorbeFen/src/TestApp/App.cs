/*
 * Starts a WPF application on an STA thread; InitializeComponent must set the relative startup
 * window URI before Run begins the dispatcher loop.
 */
namespace TestApp
{
    using System;
    using System.Diagnostics;
    using System.Windows;

    public class App : System.Windows.Application
    {
        [DebuggerNonUserCode()]
        public void InitializeComponent()
        {
            StartupUri = new System.Uri("SampleBrowser/Window1.xaml", UriKind.Relative);
        }

        [DebuggerNonUserCode()]
        [STAThread()]
        public static void Main()
        {
            TestApp.App app = new TestApp.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
