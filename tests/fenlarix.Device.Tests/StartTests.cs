/*
 * A fresh DeviceSession starts on the event list filled from the backend and leaves the app's
 * key-pair file under keystore in its data folder.
 */
using System.IO;
using Xunit;

namespace fenlarix.Device.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheEventListOfTheBackend()
        {
            using var device = new DeviceSession();

            Assert.Contains("== EventListActivity", device.Screen);
            Assert.Contains("\"Sample Conference 2026\"", device.Screen);
            Assert.Contains("\"Partner Summit 2026\"", device.Screen);
            // App.OnCreate set the app's cryptography, which made its key pair.
            Assert.True(File.Exists(Path.Combine(device.DataFolder, "keystore", "fenlarix_encryption.pem")));
        }
    }
}
