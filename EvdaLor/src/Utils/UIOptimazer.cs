/*
 * Decides whether shadows are drawn, turning them off on a fixed set of older iPad models listed
 * by model name.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace EvdaLor.Utils
{
    public static class UIOptimazer
    {
        /// <summary>
        /// Uses the default case-sensitive string comparer, so spelling variants such as WiFi and
        /// Wifi are listed separately.
        /// </summary>
        private static readonly HashSet<string> NoShaddow;

        static UIOptimazer()
        {
            NoShaddow = new HashSet<string>();

            // iOS ipad
            NoShaddow.Add("iPad");
            NoShaddow.Add("iPad 2 WiFi");
            NoShaddow.Add("iPad 2 GSM");
            NoShaddow.Add("iPad 2 CDMA");
            NoShaddow.Add("iPad 2 Wifi");
            NoShaddow.Add("iPad 3 WiFi");
            NoShaddow.Add("iPad 3 Wi-Fi + Cellular (VZ)");
            NoShaddow.Add("iPad 3 Wi-Fi + Cellular");
            NoShaddow.Add("iPad 4 Wifi");
            NoShaddow.Add("iPad 4 Wi-Fi + Cellular");
            NoShaddow.Add("iPad 4 Wi-Fi + Cellular (MM)");
            NoShaddow.Add("iPad mini Wifi");
            NoShaddow.Add("iPad mini Wi-Fi + Cellular");
            NoShaddow.Add("iPad mini Wi-Fi + Cellular (MM)");
            NoShaddow.Add("iPad mini 2 Wifi");
            NoShaddow.Add("iPad mini 2 Wi-Fi + Cellular");
            NoShaddow.Add("iPad mini 2 Wi-Fi + Cellular (TD-LTE)");
        }

        /// <summary>
        /// True on every non-iOS platform; on iOS false only when App.DeviceInfo.Model matches a
        /// listed name exactly.
        /// </summary>
        public static bool NeedShowHaddow()
        {
            if (App.DeviceInfo.OS != TargetPlatform.iOS)
            {
                return true;
            }

            return !NoShaddow.Contains(App.DeviceInfo.Model);
        }
    }
}
