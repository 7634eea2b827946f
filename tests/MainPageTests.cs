using System.Windows;
using System.Windows.Controls;
using Xunit;

namespace ExampleLibrary.Tests
{
    public class MainPageTests
    {
        // starts the app as the phone does
        static MainPage Start()
        {
            Deployment.Current.Parts.Clear();
            new App();
            return new MainPage();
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
