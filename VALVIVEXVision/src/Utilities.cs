using System;
using System.Diagnostics;
using Microsoft.VisualBasic.Devices;

namespace VALVIVEX.VALVIVEXVision
{
    public static class Utilities
    {
        public static void DebugMsg(string message)
        {
            Trace.WriteLine(message);
        }

        /// <summary>
        /// Orders version labels such as "4.0B.363" &lt; "4.6.11226" &lt; "5.0.100". Each
        /// dot-separated part weighs a millionth of the part before it; a letter after a part's
        /// digits puts it after the same digits alone ("4.0" &lt; "4.0B" &lt; "4.1").
        /// </summary>
        public static double CalcVersionValue(string versionLabel)
        {
            double value = 0;
            double weight = 1;
            foreach (string part in versionLabel.Split('.'))
            {
                int digits = 0;
                while (digits < part.Length && char.IsDigit(part[digits]))
                {
                    digits++;
                }

                double partValue = digits > 0 ? double.Parse(part.Substring(0, digits)) : 0;
                if (digits < part.Length && char.IsLetter(part[digits]))
                {
                    partValue += (char.ToUpperInvariant(part[digits]) - 'A' + 1) / 27.0;
                }

                value += partValue * weight;
                weight /= 1000000;
            }
            return value;
        }

        public static uint GetSystemTotalPhysicalRamInKbytes()
        {
            return (uint)(new ComputerInfo().TotalPhysicalMemory / 1024);
        }

        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
