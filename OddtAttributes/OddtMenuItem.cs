using System;

namespace OddtAttributes
{
    // marks a test library for the main menu: its title, the page that opens it, its place in the menu and whether it can be opened
    [AttributeUsage(AttributeTargets.Assembly)]
    public class OddtMenuItem : Attribute
    {
        public OddtMenuItem(string title, string entryPage, int priority, bool isEnabled)
        {
            Title = title;
            EntryPage = new Uri(entryPage, UriKind.Relative);
            Priority = priority;
            IsEnabled = isEnabled;
        }

        public string Title { get; private set; }

        public Uri EntryPage { get; private set; }

        public int Priority { get; private set; }

        public bool IsEnabled { get; private set; }

        // the menu's list box shows each item by ToString
        public override string ToString()
        {
            return Title;
        }
    }
}
