// Stand-in for the device's native COM component OddtSampleCom.dll: the driver info is read from this
// machine; the timer and the reboot only print that they ran.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ExampleLibrary
{
    [Guid("32a9117d-00e7-4cc5-b1ca-6bbf6f53c027")]
    class OddtSampleCom : IOddtSampleInterface, IPowerManagementInterface
    {
        public void GetDriverInfo(string text, StringBuilder outString, int nCapacity)
        {
            string info = Environment.MachineName + ", " + Environment.OSVersion;
            outString.Append(info, 0, Math.Min(info.Length, nCapacity - 1));
        }

        public void StartTimer()
        {
            Console.WriteLine("Timer started");
        }

        public void Reboot()
        {
            Console.WriteLine("Device reboots");
        }
    }
}
