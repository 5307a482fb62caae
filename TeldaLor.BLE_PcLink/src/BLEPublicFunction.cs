/*
 * Scans the machine's network interfaces and reports true as soon as one has "bluetooth" in its
 * description.
 */
using System;

namespace TeldaLor.BLE_PcLink.Connection
{
    public class BLEPublicFunction
    {
        public BLEPublicFunction()
        {
        }

        public Boolean BluetoothIsOpen()
        {

            System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            for (int Index = 0; Index < adapters.Length; Index++)
            {
                // Lowercasing first makes the match case-insensitive, so "Bluetooth Device"
                // counts, whatever the interface's operational status.
                if (adapters[Index].Description.ToLower().Contains("bluetooth"))
                {
                    return (true);
                }
            }            
            // Reached when the list is empty or nothing matches.
            return (false);

        }   //BluetoothIsOpen


    }   //Of Class
}   //Of Namespace
