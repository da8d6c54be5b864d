// Stand-in for UnityEngine's Screen, SystemInfo and Ping: one fixed device; its ping is real.
using System;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in Device"; } }
        public static string operatingSystem { get { return "Android OS 7.0 / API-24 (stand-in)"; } }
        public static string processorType { get { return "ARMv7 VFPv3 NEON"; } }
        public static int systemMemorySize { get { return 2048; } }
        public static string graphicsDeviceName { get { return "Stand-in GPU"; } }
        public static string graphicsDeviceVersion { get { return "OpenGL ES 3.0"; } }
        public static int graphicsMemorySize { get { return 512; } }
    }

    // An ICMP echo through .NET's Ping: done when the reply comes (time in ms, -1 if the host is
    // unreachable); where the machine allows no ping, or none comes back, it never completes.
    public sealed class Ping
    {
        volatile bool done;
        int ms = -1;

        public Ping(string address)
        {
            ip = address;
            System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
            try
            {
                ping.SendPingAsync(address).ContinueWith(t =>
                {
                    ping.Dispose();
                    if (t.IsFaulted || t.Result.Status == IPStatus.TimedOut) return;
                    if (t.Result.Status == IPStatus.Success) ms = (int)t.Result.RoundtripTime;
                    done = true;
                });
            }
            catch (Exception) { ping.Dispose(); }
        }

        public string ip { get; private set; }
        public bool isDone { get { return done; } }
        public int time { get { return done ? ms : -1; } }
    }
}
