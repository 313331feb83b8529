// Stand-in for Mono.Android's Android.Content.PM: the activity settings of the manifest (config
// changes, launch mode, screen orientation) and PackageManager. The installed package is the
// program that runs: its version is the entry assembly's.
using System;
using System.Reflection;

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        SensorLandscape = 6,
        SensorPortrait = 7,
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public sealed class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Device = new PackageManager();

        private PackageManager()
        {
        }

        /// <summary>
        /// Only the running program is installed: any other package is not found.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Android.App.Application.Context.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }

            var assembly = Assembly.GetEntryAssembly() ?? typeof(PackageManager).Assembly;
            var informational = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
            var version = assembly.GetName().Version ?? new Version(1, 0);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = informational ?? version.ToString(),
                VersionCode = version.Major,
            };
        }

        /// <summary>
        /// The intent that opens the package's main activity, or null for a package not installed.
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            return packageName == Android.App.Application.Context.PackageName ? new Intent(Intent.ActionMain).SetPackage(packageName) : null;
        }

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string message)
                : base(message)
            {
            }
        }
    }

    public sealed class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }

        public string VersionName { get; internal set; }

        public int VersionCode { get; internal set; }
    }
}
