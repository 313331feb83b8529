// Stand-in for Mono.Android's Android.OS: Bundle, Parcel and the Parcelable peers, Build, StatFs,
// Environment, Process and IBinder, as the bindings and the Android head call them. The device is
// this machine: Build names it, StatFs reads its real free disk space (DriveInfo), the external
// storage is the user's home folder, and killing this process ends the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public string GetString(string key)
        {
            return strings.TryGetValue(key, out var value) ? value : null;
        }

        public void PutString(string key, string value)
        {
            strings[key] = value;
        }
    }

    public sealed class Parcel : Java.Lang.Object
    {
    }

    public interface IParcelable : IJavaObject
    {
    }

    public interface IParcelableCreator : IJavaObject
    {
    }

    public enum ParcelableWriteFlags
    {
    }

    public interface IBinder : IJavaObject
    {
    }

    public enum BuildVersionCodes
    {
        Honeycomb = 11,
        JellyBeanMr1 = 17,
        JellyBeanMr2 = 18,
        KitkatWatch = 20,
        Lollipop = 21,
    }

    public static class Build
    {
        public static string Manufacturer
        {
            get { return "Linux"; }
        }

        public static string Model
        {
            get { return System.Environment.MachineName; }
        }

        public static string Serial
        {
            get { return "unknown"; }
        }

        public static class VERSION
        {
            public static string Release
            {
                get { return System.Environment.OSVersion.Version.ToString(); }
            }

            public static BuildVersionCodes SdkInt
            {
                get { return BuildVersionCodes.Lollipop; }
            }
        }
    }

    /// <summary>
    /// The file system that holds a path (an empty one is the working folder): the machine's drive
    /// with the longest root that the path lies under, counted in blocks of one byte.
    /// </summary>
    public sealed class StatFs : Java.Lang.Object
    {
        private readonly DriveInfo drive;

        public StatFs(string path)
        {
            var full = Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path);
            drive = DriveInfo.GetDrives()
                .Where(d => d.IsReady && full.StartsWith(d.RootDirectory.FullName, StringComparison.Ordinal))
                .OrderByDescending(d => d.RootDirectory.FullName.Length)
                .FirstOrDefault() ?? new DriveInfo(Path.GetPathRoot(full));
        }

        public long BlockSizeLong
        {
            get { return 1; }
        }

        public long AvailableBlocksLong
        {
            get { return drive.AvailableFreeSpace; }
        }

        public long FreeBlocksLong
        {
            get { return drive.TotalFreeSpace; }
        }

        [Obsolete("deprecated")]
        public int BlockSize
        {
            get { return 1; }
        }

        [Obsolete("deprecated")]
        public int AvailableBlocks
        {
            get { return (int)Math.Min(int.MaxValue, drive.AvailableFreeSpace); }
        }

        [Obsolete("deprecated")]
        public int FreeBlocks
        {
            get { return (int)Math.Min(int.MaxValue, drive.TotalFreeSpace); }
        }
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory
        {
            get { return new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile)); }
        }
    }

    public static class Process
    {
        public static int MyPid()
        {
            return System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
            {
                System.Environment.Exit(0);
            }
        }
    }

    public sealed class Looper : Java.Lang.Object
    {
        private Looper()
        {
        }

        public static Looper MainLooper { get; } = new Looper();
    }

    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper)
        {
        }

        public bool Post(Action r)
        {
            return Android.Views.View.Schedule(r, 0);
        }
    }
}
