using System.Windows;
using Microsoft.Phone.InteropServices;
using OddtAttributes;

// the menu entry of this app itself, which its own menu leaves out
[assembly: OddtMenuItem("Example library", "/MainPage.xaml", 0, true)]

namespace ExampleLibrary
{
    // the application that the phone starts, before its first page
    public class App : Application
    {
        public App()
        {
            // register the native COM DLL; MainPage reads the status to tell whether it worked
            uint status = ComBridge.RegisterComDll("OddtSampleCom.dll", typeof(OddtSampleCom).GUID);
            Resources["OddtComStatus"] = status;
            if (status == 0)
            {
                Resources["OddtCom"] = new OddtSampleCom();
            }
        }
    }
}
