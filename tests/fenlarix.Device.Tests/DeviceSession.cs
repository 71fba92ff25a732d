using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace fenlarix.Device.Tests
{
    /// <summary>
    /// The device console in a child process (the app keeps process-wide singletons), with its own data folder and its
    /// own backend stand-in; commands go in as the README's console takes them, each answer is the screen it prints.
    /// </summary>
    public sealed class DeviceSession : IDisposable
    {
        readonly Process process;

        /// <summary>Starts the device with its own backend, or with the one at <paramref name="backendUrl"/>.</summary>
        public DeviceSession(string backendUrl = null)
        {
            BackendUrl = backendUrl;
            DataFolder = Path.Combine(Path.GetTempPath(), "fenlarix-test-" + Guid.NewGuid());
            var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Device.dll")}\" \"{DataFolder}\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            info.Environment.Remove("FENLARIX_BACKEND_URL");
            info.Environment.Remove("FENLARIX_PROBE_URL");
            if (backendUrl != null)
                info.Environment["FENLARIX_BACKEND_URL"] = info.Environment["FENLARIX_PROBE_URL"] = backendUrl;
            process = Process.Start(info);
            Screen = ReadScreen();
        }

        public string DataFolder { get; }

        /// <summary>The backend the device uses (the console prints the one it starts).</summary>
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
