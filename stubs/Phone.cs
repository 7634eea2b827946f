// Stand-in for the phone's Silverlight runtime (System.Windows, Microsoft.Phone): only the types and
// members that the app and the start call. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Navigation;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        /// <summary>
        /// On the phone Resources is a ResourceDictionary; in this stub it is a plain Hashtable.
        /// </summary>
        public Hashtable Resources { get; } = new Hashtable();
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        // the parts of the app, which the start lists
        public List<AssemblyPart> Parts { get; } = new List<AssemblyPart>();
    }

    public class AssemblyPart
    {
        public string Source { get; set; }
    }

    public static class MessageBox
    {
        /// <summary>
        /// The real MessageBox shows a modal dialog; this stub only writes the text to the console
        /// and returns at once.
        /// </summary>
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class FrameworkElement
    {
        public object DataContext { get; set; }

        /// <summary>
        /// The real FindName searches the element's XAML namescope; this stub instead reads a
        /// non-public instance field of that name by reflection, giving null when there is none.
        /// </summary>
        public object FindName(string name)
        {
            return GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(this);
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class TextBlock : Control
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class TextBox : TextBlock
    {
    }

    public class Button : Control
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        // the start's tap; a disabled button takes none
        public void OnClick()
        {
            if (IsEnabled && Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }

        public override string ToString()
        {
            return Content + (IsEnabled ? "" : " (disabled)");
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    // its items are its DataContext
    public class ListBox : Control
    {
        int selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                if (value != selectedIndex)
                {
                    selectedIndex = value;
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
                }
            }
        }

        public override string ToString()
        {
            return string.Join(", ", ((IEnumerable)DataContext).Cast<object>()) + " (selected " + selectedIndex + ")";
        }
    }

    public class Grid : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class Page : FrameworkElement
    {
        public NavigationService NavigationService { get; } = new NavigationService();
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
    }
}

namespace System.Windows.Navigation
{
    // opens nothing: it keeps and prints where it was sent
    public class NavigationService
    {
        public Uri Source { get; private set; }

        public void Navigate(Uri source)
        {
            Source = source;
            Console.WriteLine("Navigate to " + source);
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : System.Windows.Controls.Page
    {
    }
}

namespace Microsoft.Phone.InteropServices
{
    public static class ComBridge
    {
        // whether the phone is the emulator, where no native DLL registers; the start or a test sets it
        public static bool IsEmulator;

        public static uint RegisterComDll(string componentDllName, Guid classId)
        {
            return IsEmulator ? 0x80004005 : 0;
        }
    }
}

namespace Microsoft.Phone.Tasks
{
}

namespace System.Windows.Documents
{
}

namespace System.Windows.Threading
{
}

namespace System.Windows.Media
{
}
