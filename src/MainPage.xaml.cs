using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using OddtAttributes;
using System.Runtime.InteropServices;
using Microsoft.Phone.Tasks;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Windows.Media;

namespace ExampleLibrary
{
    public partial class MainPage : PhoneApplicationPage
    {
        List<OddtMenuItem> oddtMenuItems;

        // old Visual Studio 2008 C# COM interop docs:
        // http://msdn.microsoft.com/en-us/library/f466bk33(v=vs.90).aspx

        // http://msdn.microsoft.com/en-us/library/ff402565(v=vs.92).aspx

        public MainPage()
        {
            InitializeComponent();

            // test if the App resource COM interop registration failed (running on emulator)
            if ((uint)Application.Current.Resources["OddtComStatus"] != 0)
            {
                textBox1.Text = "COM DLL registration failed.  Are you on the emulator?";
                button1.IsEnabled = false;
            }

            oddtMenuItems = new List<OddtMenuItem>();

            // loading all the assemblies of the deployment during application startup
            foreach (System.Windows.AssemblyPart part in Deployment.Current.Parts)
            {
                //load each part & get the list of OddtMenuItem available in each part
                try
                {
                    // Assembly.Load takes a name, so the ".dll" suffix of the part source is
                    // stripped; any part that fails to load or inspect is skipped silently.
                    var assembly = System.Reflection.Assembly.Load(part.Source.Replace(".dll", string.Empty));
                    OddtMenuItem oddtMenuItem = (OddtMenuItem) assembly.GetCustomAttributes(typeof (OddtMenuItem), true).FirstOrDefault();

                    //don't add self
                    if (oddtMenuItem != null && !assembly.Equals(System.Reflection.Assembly.GetExecutingAssembly()))
                        oddtMenuItems.Add(oddtMenuItem);
                }
                catch (Exception)
                {
                }
            }

            //Now that all the components from the DLLS are loaded, sort the components as per Priority and add them to menu item
            PrioritizeMenuItems();

            //set the DataContext of List Box to OddtMenuItem List, which will auto populate the MainListBox
            MainListBox.DataContext = oddtMenuItems;
        }

        private void PrioritizeMenuItems()
        {
            //Sort by Priority: 1st element in the list should be the one which we are going to display first
            oddtMenuItems = oddtMenuItems.OrderBy(oddtMenuItem => oddtMenuItem.Priority).ToList();

            //Sort based on if it is enabled: Even if it is a lower Priority item, if a higher priority item's IsEnable is false,
            //we will display the higher priority item at bottom
            // The second sort must run after the priority sort: LINQ OrderBy is stable, so enabled
            // entries come first while keeping their priority order within each group. Example:
            // priorities 1 (disabled), 2, 3 give 2, 3, 1.
            oddtMenuItems = oddtMenuItems.OrderByDescending(oddtMenuItem => oddtMenuItem.IsEnabled).ToList();
        }

        private void MainListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Navigate to the page which the user selected
            if (MainListBox.SelectedIndex != -1 && MainListBox.Equals(sender))
            {
                // The index into oddtMenuItems matches the list box only because the sorted list
                // itself is the DataContext; reassigning the field without rebinding would
                // desynchronise them.
                OddtMenuItem oddtMenuItem = oddtMenuItems.ElementAt(MainListBox.SelectedIndex);
                if (oddtMenuItem.IsEnabled)
                {
                    NavigationService.Navigate(oddtMenuItem.EntryPage);
                    // Resetting the selection lets the same entry be tapped again later; disabled
                    // entries stay selected and do not navigate.
                    MainListBox.SelectedIndex = -1;
                }
            }
        }


        //button click event to grab the driver info from the COM object
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // label text edit box data more than 1000 characters may cause problems in event logging and other places
            StringBuilder outString = new StringBuilder(2048);

            // The same resource object is cast to both interfaces, so it must implement
            // IOddtSampleInterface and IPowerManagementInterface.
            IOddtSampleInterface oddtCom = (IOddtSampleInterface)Application.Current.Resources["OddtCom"];

            // The capacity passed is the builder's capacity, 2048, so the native side knows how
            // many characters it may write.
            oddtCom.GetDriverInfo(String.Empty, outString, outString.Capacity);

            textBox1.Text = outString.ToString();

            oddtCom.StartTimer();
        }

        //button click event to trigger power cycle
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Show blocks until dismissed, so the reboot starts only after the user acknowledges
            // it.
            MessageBox.Show("Device will reboot");

            try
            {
                IPowerManagementInterface oddtPower = (IPowerManagementInterface)Application.Current.Resources["OddtCom"];

                oddtPower.Reboot();
            }
            catch (Exception ex)
            {
                // Failures of the cast or the reboot call are shown in the text box instead of
                // propagating.
                textBox1.Text = ex.ToString();
            }
        }
    }

    [ComImport]
    [Guid("48DA0374-6840-4107-8E9F-DC877BC14EDD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IPowerManagementInterface
    {
        void Reboot();
    }

	[ComImport]
	[Guid("706C5C2F-F7AF-4adc-A3A5-370722218900")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	interface IOddtSampleInterface
	{
		void GetDriverInfo(string text, StringBuilder outString, int nCapacity);
        void StartTimer();
	}
}
