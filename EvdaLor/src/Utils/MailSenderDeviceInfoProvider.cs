/*
 * Builds a support text: the app version line, then the string form of App.DeviceInfo.
 */
using System;
using EvdaLor.Const;

namespace EvdaLor.Utils
{
    internal static class MailSenderDeviceInfoProvider
    {
        public static string GetDeviceInfo()
        {
            return $"Version: {Config.VerisionNoText}\n" + App.DeviceInfo;
        }
    }
}
