using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// One device at a time: the console waits for the app by time, which a loaded machine stretches.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fenlarix.Device.Tests
{
    /// <summary>
    /// The device console in a child process (the app keeps process-wide singletons), with its own data folder and its
    /// own backend stand-in; commands go in as the README's console takes them, each answer is the screen it prints.
    /// </summary>
    public sealed class DeviceSession : IDisposable
    {
        readonly Process process;

        /// <param name="settings">Environment settings of the run, as NAME=value.</param>
        public DeviceSession(params string[] settings)
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "fenlarix-test-" + Guid.NewGuid());
            var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Device.dll")}\" \"{DataFolder}\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            info.Environment.Remove("FENLARIX_BACKEND_URL");
            info.Environment.Remove("FENLARIX_PROBE_URL");
            foreach (var pair in settings.Select(s => s.Split('=', 2)))
                info.Environment[pair[0]] = pair[1];
            if (info.Environment.TryGetValue("FENLARIX_BACKEND_URL", out var url))
                BackendUrl = url;
            process = Process.Start(info);
            Screen = ReadScreen();
        }

        /// <summary>A device on the backend of another (its <see cref="BackendUrl"/>).</summary>
        public static DeviceSession OnBackend(string url) => new DeviceSession("FENLARIX_BACKEND_URL=" + url, "FENLARIX_PROBE_URL=" + url);

        /// <summary>A new device that has downloaded Sample Conference 2026, on the screen behind the tile given (else on its event home).</summary>
        public static DeviceSession WithSampleConference(string tile = null)
        {
            var device = new DeviceSession();
            device.DownloadSampleConference();
            if (tile != null) device.Do("click " + tile);
            return device;
        }

        /// <summary>Downloads Sample Conference 2026 from the event list; returns its event home.</summary>
        public string DownloadSampleConference()
        {
            Do("row 1");
            Do("button Herunterladen");
            return Do("click Weiter");
        }

        public string DataFolder { get; }

        /// <summary>The address of the session's backend stand-in.</summary>
        public string BackendUrl { get; private set; }

        /// <summary>The last screen the device printed.</summary>
        public string Screen { get; private set; }

        /// <summary>Sends one console command and returns the screen printed after it.</summary>
        public string Do(string command)
        {
            process.StandardInput.WriteLine(command);
            return Screen = ReadScreen();
        }

        string ReadScreen()
        {
            var screen = new StringBuilder();
            bool inScreen = false;
            for (string line; (line = process.StandardOutput.ReadLine()) != null;)
            {
                if (line.StartsWith("backend stand-in on ")) BackendUrl = line.Substring(20);
                else if (line.StartsWith("--- screen")) inScreen = true;
                else if (inScreen && line == "---") return screen.ToString();
                else if (inScreen) screen.AppendLine(line);
            }
            throw new Xunit.Sdk.XunitException("the device stopped:\n" + screen);
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.StandardInput.WriteLine("quit");
                if (!process.WaitForExit(10000)) process.Kill(true);
            }
            process.Dispose();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
