/*
 * Sends a telemetry event for every loaded Window and every clicked Button, using one client made
 * by the factory passed to the constructor. StartAsync installs class-level handlers, which apply
 * to all instances in the process. Events already marked handled are still reported. Button clicks
 * are labelled "owner: name": name is the first non-blank of the button's Name, its string
 * Content, the type of its enclosing UserControl, or its own type.
 */
using Framework;
using Framework.Extensions;
using Framework.Telemetry;
using Microsoft.ApplicationInsights;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Framework.Windows.Wpf
{
    public class WpfTelemetryExtension : Extension
    {
        protected TelemetryClient TelemetryClient { get; }

        public WpfTelemetryExtension(TelemetryClientFactory TelemetryFactory)
        {
            TelemetryClient = TelemetryFactory.CreateClient();
        }

        protected override Task StartAsync()
        {
            EventManager.RegisterClassHandler(typeof(Window), FrameworkElement.LoadedEvent, new RoutedEventHandler(Window_Loaded), handledEventsToo: true);
            EventManager.RegisterClassHandler(typeof(Button), ButtonBase.ClickEvent, new RoutedEventHandler(Button_Click), handledEventsToo: true);
            return Task.CompletedTask;
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var name = sender.GetType().FullName;
            // Reports the runtime type's full name, so derived window classes are told apart.
            TelemetryClient.TrackEvent(name);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var name = "";
            var owner = "";

            if (name.IsBlank())
            {
                if (sender is ButtonBase element)
                    name = element.Name;
            }

            //Get Name for Framework UI Button controls (they dont set Name because their data model overloads it)
            if (name.IsBlank())
            {
                if (sender is ButtonBase button && button.Content is string content)
                    name = content ?? "";
            }

            if (name.IsBlank())
            {
                if (sender is ButtonBase cbutton)
                    if (cbutton.ParentOfType<UserControl>() is UserControl parent)
                        name = parent.GetType().FullName;
            }

            if (name.IsBlank())
                if (sender is object o)
                    name = o.GetType().FullName;


            // With no containing window, owner stays blank and the event reads ": name".
            if (owner.IsBlank())
                if (sender is DependencyObject element)
                    if (Window.GetWindow(element) is Window window)
                        owner = window.GetType().FullName;

            // For example, a button with no Name and Content "Save" inside window type
            // App.MainWindow yields "App.MainWindow: Save".
            var combinedName = $"{owner}: {name}";
            TelemetryClient.TrackEvent(combinedName);
        }
    }
}
