// Plain stand-in for the Silverlight runtime and plug-in (the host): only what the application and the grid call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class FrameworkElement
    {
        internal readonly Dictionary<string, FrameworkElement> names = new Dictionary<string, FrameworkElement>();

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            FrameworkElement element;
            return names.TryGetValue(name, out element) ? element : null;
        }

        // Raises Loaded; an element with children passes the load on to them after.
        public virtual void Load()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(path.Substring(path.IndexOf(";component/") + 11)))
            {
                foreach (XElement child in XElement.Load(stream).Elements())
                {
                    // Only elements are built, and attributes other than x:Name, event hookups
                    // included, are ignored, whereas Silverlight's LoadComponent applies them to
                    // the created objects.
                    Build(child, component, component as FrameworkElement);
                }
            }
        }

        private static void Build(XElement xml, object parent, FrameworkElement root)
        {
            // A property element such as Application.Resources is empty here and sets nothing.
            if (xml.Name.LocalName.Contains('.'))
            {
                return;
            }
            string clrNamespace = xml.Name.NamespaceName == "http://schemas.telerik.com/2008/xaml/presentation" ? "Telerik.Windows.Controls" : "System.Windows.Controls";
            FrameworkElement element = (FrameworkElement)Activator.CreateInstance(root.GetType().Assembly.GetType(clrNamespace + "." + xml.Name.LocalName, true));
            string name = (string)xml.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml"));
            if (name != null)
            {
                root.names[name] = element;
            }
            if (parent is UserControl)
            {
                ((UserControl)parent).Content = element;
            }
            else
            {
                ((Grid)parent).Children.Add(element);
            }
            foreach (XElement child in xml.Elements())
            {
                Build(child, element, root);
            }
        }

        // The plug-in's part: every event it raises runs through here.
        public void RunHandler(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }

        public void Start()
        {
            RunHandler(() =>
            {
                Startup?.Invoke(this, new StartupEventArgs());
                RootVisual.Load();
            });
        }

        public void Stop()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Deployment
    {
        public static readonly Deployment Current = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        public void BeginInvoke(Action action)
        {
            // The action runs at once on the calling thread, whereas Silverlight's BeginInvoke
            // queues it to run later on the UI thread.
            action();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static readonly HtmlWindow Window = new HtmlWindow();
    }

    // The hosting page: a script handed to it is written to standard error.
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            // The script is only printed and null returned, whereas in a browser the page
            // evaluates it and returns its result.
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }

        public override void Load()
        {
            base.Load();
            Content?.Load();
        }
    }

    public class Grid : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

        public override void Load()
        {
            base.Load();
            Children.ForEach(child => child.Load());
        }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public class Binding
    {
        public Binding()
        {
        }

        public Binding(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }

        // The row itself when there is no path, else that property of it.
        public object SourceValue(object row)
        {
            // Only one property name is resolved here, whereas Silverlight bindings also follow
            // dotted paths such as A.B.
            return Path == null ? row : row.GetType().GetProperty(Path).GetValue(row);
        }

        public object ShownValue(object row)
        {
            object value = SourceValue(row);
            // The target type passed is always object, whereas Silverlight passes the type of the
            // bound target property.
            return Converter == null ? value : Converter.Convert(value, typeof(object), ConverterParameter, CultureInfo.CurrentCulture);
        }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}

namespace System.Windows.Documents
{
}
