// The settings that point the app at this machine (README.md, "The app"): read from the environment by
// the program, or given by a test. On a phone they come from the device itself.
using System;
using System.IO;

namespace EvdaLor.Host
{
    public sealed class HostSettings
    {
        public const string DefaultApiUrl = "http://127.0.0.1:5180/api/";

        /// <summary>The backend address the app's client posts to (Config.ApiPath). EVDALOR_API_URL.</summary>
        public string ApiUrl { get; set; } = DefaultApiUrl;

        /// <summary>Xamarin.Forms' RuntimePlatform: "Android" or "iOS" (App.cs's iOS branches). EVDALOR_PLATFORM.</summary>
        public string Platform { get; set; } = "Android";

        /// <summary>Phone or Tablet. EVDALOR_IDIOM.</summary>
        public bool IsTablet { get; set; }

        /// <summary>The folder of the database and the downloaded pages. EVDALOR_DATA.</summary>
        public string DataFolder { get; set; } = DefaultDataFolder();

        /// <summary>"id:token" the VK sign-in hands back; null cancels the sign-in. EVDALOR_VK_LOGIN.</summary>
        public string VkLogin { get; set; }

        /// <summary>"id:token" the Facebook sign-in hands back; null cancels the sign-in. EVDALOR_FB_LOGIN.</summary>
        public string FbLogin { get; set; }

        /// <summary>The network the device is on: "wifi" (the default, while the machine is online), "mobile"
        /// or "none". EVDALOR_NETWORK.</summary>
        public string Network { get; set; }

        /// <summary>The device id DeviceInfo reports (MainActivity: the telephony device id).</summary>
        public string DeviceId { get; set; } = "host-" + Environment.MachineName;

        /// <summary>The quiet time after which the main loop counts as idle when nothing else is pending:
        /// longer than the app's own pauses between steps (up to 500 ms, e.g. the start page's after its
        /// widgets), which nothing else shows.</summary>
        public TimeSpan QuietPeriod { get; set; } = TimeSpan.FromMilliseconds(650);

        public bool IsIos => string.Equals(Platform, "iOS", StringComparison.OrdinalIgnoreCase);

        /// <summary>The settings of the environment (EVDALOR_*), defaults where unset.</summary>
        public static HostSettings FromEnvironment()
        {
            var settings = new HostSettings();
            string Get(string name) => string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable(name)) ? null : Environment.GetEnvironmentVariable(name).Trim();

            settings.ApiUrl = Get("EVDALOR_API_URL") ?? settings.ApiUrl;
            var platform = Get("EVDALOR_PLATFORM");
            if (platform != null)
            {
                if (string.Equals(platform, "iOS", StringComparison.OrdinalIgnoreCase))
                    settings.Platform = "iOS";
                else if (string.Equals(platform, "Android", StringComparison.OrdinalIgnoreCase))
                    settings.Platform = "Android";
                else
                    throw new ArgumentException($"EVDALOR_PLATFORM is Android or iOS, not {platform}");
            }
            var idiom = Get("EVDALOR_IDIOM");
            if (idiom != null)
            {
                if (string.Equals(idiom, "Tablet", StringComparison.OrdinalIgnoreCase))
                    settings.IsTablet = true;
                else if (!string.Equals(idiom, "Phone", StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException($"EVDALOR_IDIOM is Phone or Tablet, not {idiom}");
            }
            settings.DataFolder = Get("EVDALOR_DATA") ?? settings.DataFolder;
            settings.Network = Get("EVDALOR_NETWORK")?.ToLowerInvariant();
            settings.VkLogin = Get("EVDALOR_VK_LOGIN");
            settings.FbLogin = Get("EVDALOR_FB_LOGIN");
            return settings;
        }

        /// <summary>~/.evdalor, or a folder under the system temp dir when there is no home.</summary>
        public static string DefaultDataFolder()
        {
            var home = Environment.GetEnvironmentVariable("HOME");
            if (!string.IsNullOrEmpty(home) && Directory.Exists(home))
                return Path.Combine(home, ".evdalor");
            return Path.Combine(Path.GetTempPath(), "evdalor");
        }
    }
}
