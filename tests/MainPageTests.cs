using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows;
using System.Windows.Controls;
using OddtAttributes;
using Xunit;

namespace ExampleLibrary.Tests
{
    public class MainPageTests
    {
        // test libraries, which Assembly.Load finds through the handler below
        static readonly Assembly[] Libraries = { Library("Lib1", 1, false), Library("Lib2", 2, true), Library("Lib3", 3, true) };

        static MainPageTests()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => Libraries.FirstOrDefault(library => library.GetName().Name == args.Name.Split(',')[0]);
        }

        static Assembly Library(string title, int priority, bool isEnabled)
        {
            AssemblyBuilder library = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName(title), AssemblyBuilderAccess.Run);
            library.SetCustomAttribute(new CustomAttributeBuilder(typeof(OddtMenuItem).GetConstructors()[0], new object[] { title, "/" + title + ".xaml", priority, isEnabled }));
            return library;
        }

        // starts the app as the phone does, with these parts deployed
        static MainPage Start(params string[] parts)
        {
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
            ListBox menu = (ListBox)Start("Lib3", "Missing", "Lib1", "ExampleLibrary", "Lib2").FindName("MainListBox");
            Assert.Equal(new[] { "Lib2", "Lib3", "Lib1" }, ((IEnumerable<OddtMenuItem>)menu.DataContext).Select(item => item.Title));
        }

        [Fact]
        public void TapOpensAnEnabledEntryOnly()
        {
            MainPage page = Start("Lib1", "Lib2");
            ListBox menu = (ListBox)page.FindName("MainListBox");
            menu.SelectedIndex = 1;
            Assert.Null(page.NavigationService.Source);
            Assert.Equal(1, menu.SelectedIndex);
            menu.SelectedIndex = 0;
            Assert.Equal("/Lib2.xaml", page.NavigationService.Source.ToString());
            Assert.Equal(-1, menu.SelectedIndex);
        }

        [Fact]
        public void RebootWithoutComObjectShowsTheFailure()
        {
            MainPage page = Start();
            ((Button)page.FindName("button2")).OnClick();
            Assert.Contains("NullReferenceException", ((TextBox)page.FindName("textBox1")).Text);
        }
    }
}
