using System;
using System.Windows;
using Microsoft.Phone.InteropServices;

namespace ExampleLibrary
{
    // the application that the phone starts, before its first page
    public class App : Application
    {
        public App()
        {
            // register the native COM DLL; MainPage reads the status to tell whether it worked
            Resources["OddtComStatus"] = ComBridge.RegisterComDll("OddtSampleCom.dll", Guid.Empty);
        }
    }
}
