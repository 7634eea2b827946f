// Stand-in for the phone's shell: deploys the parts beside the program, starts App, opens MainPage,
// and taps what the command line names ("button1", "MainListBox=N"), printing the page each time;
// "--emulator" starts it as the emulator.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.InteropServices;

namespace ExampleLibrary
{
    static class PhoneHost
    {
        static void Main(string[] args)
        {
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                Deployment.Current.Parts.Add(new AssemblyPart { Source = Path.GetFileName(file) });
            }
            ComBridge.IsEmulator = args.Contains("--emulator");
            new App();
            MainPage page = new MainPage();
            Print(page);
            foreach (string argument in args.Where(argument => argument != "--emulator"))
            {
                Console.WriteLine("> " + argument);
                string[] tap = argument.Split('=');
                if (tap.Length > 1)
                {
                    ((ListBox)page.FindName(tap[0])).SelectedIndex = int.Parse(tap[1]);
                }
                else
                {
                    ((Button)page.FindName(argument)).OnClick();
                }
                Print(page);
            }
        }

        static void Print(MainPage page)
        {
            foreach (FieldInfo field in typeof(MainPage).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.GetValue(page) is Control control)
                {
                    Console.WriteLine(field.Name + ": " + control);
                }
            }
        }
    }
}
