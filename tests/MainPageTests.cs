/*
 * Builds three menu libraries in memory and lets Assembly.Load find them by name. Each test then
 * starts App and MainPage through Start, and inspects or taps the page's controls through
 * FindName. The part list, the emulator flag and Application.Current are static, so every test
 * must go through Start first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.InteropServices;
using OddtAttributes;
using Xunit;

namespace ExampleLibrary.Tests
{
    public class MainPageTests
    {
        // test libraries, which Assembly.Load finds through the handler below
        static readonly Assembly[] Libraries = { Library("Lib1", 1, false), Library("Lib2", 2, true), Library("Lib3", 3, true) };

        /// <summary>
        /// Compares only the simple name before the first comma; an unknown name, such as the part
        /// Missing, gets null and is left to fail.
        /// </summary>
        static MainPageTests()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => Libraries.FirstOrDefault(library => library.GetName().Name == args.Name.Split(',')[0]);
        }

        static Assembly Library(string title, int priority, bool isEnabled)
        {
            AssemblyBuilder library = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName(title), AssemblyBuilderAccess.Run);
            // For example, Library("Lib2", 2, true) gives title Lib2, entry page /Lib2.xaml,
            // priority 2 and enabled.
            library.SetCustomAttribute(new CustomAttributeBuilder(typeof(OddtMenuItem).GetConstructors()[0], new object[] { title, "/" + title + ".xaml", priority, isEnabled }));
            return library;
        }

        // starts the app as the phone or the emulator does, with these parts deployed
        static MainPage Start(bool emulator, params string[] parts)
        {
            ComBridge.IsEmulator = emulator;
            // The list is a shared singleton, so parts added by earlier tests must be removed
            // first.
            Deployment.Current.Parts.Clear();
            foreach (string part in parts)
            {
                Deployment.Current.Parts.Add(new AssemblyPart { Source = part + ".dll" });
            }
            new App();
            return new MainPage();
        }

        [Fact]
        public void MenuListsLoadedLibrariesButSelfEnabledFirstByPriority()
        {
            ListBox menu = (ListBox)Start(false, "Lib3", "Missing", "Lib1", "ExampleLibrary", "Lib2").FindName("MainListBox");
            // Lib2 and Lib3 are enabled with priorities 2 and 3, and Lib1 is disabled, giving
            // Lib2, Lib3, Lib1; Missing and ExampleLibrary stay out.
            Assert.Equal(new[] { "Lib2", "Lib3", "Lib1" }, ((IEnumerable<OddtMenuItem>)menu.DataContext).Select(item => item.Title));
        }

        [Fact]
        public void TapOpensAnEnabledEntryOnly()
        {
            MainPage page = Start(false, "Lib1", "Lib2");
            ListBox menu = (ListBox)page.FindName("MainListBox");
            // The menu is Lib2 then the disabled Lib1, so index 1 must neither navigate nor reset
            // the selection.
            menu.SelectedIndex = 1;
            Assert.Null(page.NavigationService.Source);
            Assert.Equal(1, menu.SelectedIndex);
            // Resetting to -1 after navigating means picking the same entry again changes the
            // index and fires SelectionChanged once more.
            menu.SelectedIndex = 0;
            Assert.Equal("/Lib2.xaml", page.NavigationService.Source.ToString());
            Assert.Equal(-1, menu.SelectedIndex);
        }

        // taps the button and returns what the app printed meanwhile
        static string Tap(MainPage page, string button)
        {
            StringWriter output = new StringWriter();
            // The stub message box and COM component print to the console, so this writer captures
            // their output.
            Console.SetOut(output);
            ((Button)page.FindName(button)).OnClick();
            return output.ToString();
        }

        [Fact]
        public void GetInfoShowsDriverInfoAndStartsTimer()
        {
            MainPage page = Start(false);
            Assert.Contains("Timer started", Tap(page, "button1"));
            Assert.StartsWith(Environment.MachineName, ((TextBox)page.FindName("textBox1")).Text);
        }

        [Fact]
        public void RebootShowsMessageThenReboots()
        {
            // The message box text must come before the reboot's own output.
            Assert.Matches("^Device will reboot\\s+Device reboots", Tap(Start(false), "button2"));
        }

        [Fact]
        public void EmulatorDisablesGetInfoAndShowsRebootFailure()
        {
            MainPage page = Start(true);
            TextBox textBox1 = (TextBox)page.FindName("textBox1");
            // RegisterComDll fails on the emulator, so App stores no COM object.
            Assert.StartsWith("COM DLL registration failed", textBox1.Text);
            Tap(page, "button1");
            Assert.StartsWith("COM DLL registration failed", textBox1.Text);
            Tap(page, "button2");
            Assert.Contains("NullReferenceException", textBox1.Text);
        }
    }
}
