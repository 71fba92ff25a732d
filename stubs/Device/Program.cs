// The device console: starts the app on the Android stand-in, then reads one command a line from stdin and prints the screen after each.
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;

static class Program
{
    const string Usage = "commands: click <key> | row [<list>] <n> | swipe <n> left|right | type <key> <text> | search <text> | button <text> | back | home | menu <id> | page <n> | navigate <url>"
        + " | intent <uri or action> [key=value|key=\"value\" ...] | notification <id> | network on|off | wait [<ms>] | screen | quit";

    /// <summary>Args: the device data folder (else the DEVICE_DATA setting, else a folder in the temp folder).</summary>
    static int Main(string[] args)
    {
        Device.DataFolder = Path.GetFullPath(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("DEVICE_DATA") ?? Path.Combine(Path.GetTempPath(), "fenlarix-device"));
        if (Environment.GetEnvironmentVariable("FENLARIX_BACKEND_URL") == null)
            StartBackend();
        // Feature switches the app's code leaves off (e.g. IntroSlidesAndRegistrationEnabled) that this run turns on.
        foreach (var name in (Environment.GetEnvironmentVariable("FENLARIX_SWITCHES") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            typeof(fenlarix.shared.AppThemeProperties.CurrentConference).GetField(name).SetValue(null, true);
        Device.Start(Assembly.Load("fenlaRix.droid"));
        Print(null, Device.WaitIdle());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var parts = line.Trim().Split(' ', 2);
            string command = parts[0], arg = parts.Length > 1 ? parts[1].Trim() : "";
            if (command == "quit") break;
            if (command == "") continue;
            string error = null;
            int wait = 30000;
            try
            {
                wait = Do(command, arg);
            }
            catch (Exception e)
            {
                error = (e as TargetInvocationException)?.InnerException?.Message ?? e.Message;
            }
            Print(error, wait == 0 || Device.WaitIdle(wait));
        }
        return 0;
    }

    /// <summary>Without a backend setting, the backend stand-in runs in this process on a free loopback port; its chat service keeps its data in the device's data folder.</summary>
    static void StartBackend()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Backend.BackendServer.Start(port, out _, Path.Combine(Device.DataFolder, "pubsub.json"));
        Environment.SetEnvironmentVariable("FENLARIX_BACKEND_URL", "http://127.0.0.1:" + port + "/");
        Environment.SetEnvironmentVariable("FENLARIX_PROBE_URL", "http://127.0.0.1:" + port + "/");
        Console.WriteLine("backend stand-in on http://127.0.0.1:" + port + "/");
    }

    /// <summary>Runs the command; returns how long to wait for the app to settle (0: not at all).</summary>
    static int Do(string command, string arg)
    {
        var words = arg.Split(' ', 2);
        switch (command)
        {
            case "click": Device.Click(arg); break;
            case "row":
                if (words.Length == 2) Device.ClickRow(words[0], int.Parse(words[1]));
                else Device.ClickRow(int.Parse(arg));
                break;
            case "swipe": Device.SwipeRow(int.Parse(words[0]), words.Length > 1 && words[1] == "left"); break;
            case "type": Device.Type(words[0], words.Length > 1 ? words[1] : ""); break;
            case "search": Device.Search(arg); break;
            case "button": Device.DialogButton(arg); break;
            case "back": Device.Back(); break;
            case "home": Device.Home(); break;
            case "menu": Device.Menu(int.Parse(arg)); break;
            case "page": Device.Page(int.Parse(arg)); break;
            case "navigate": Device.Navigate(arg); break;
            case "intent": Device.Deliver(ParseIntent(arg)); break;
            case "notification": Device.OpenNotification(int.Parse(arg)); break;
            case "network": Device.Network = arg == "on"; break;
            case "wait": return arg == "" ? 30000 : int.Parse(arg);
            case "screen": return 0;
            default: throw new ArgumentException(Usage);
        }
        return 30000;
    }

    /// <summary>A URI (scheme:...) becomes a VIEW intent on it, anything else is the action; key=value pairs become string extras.</summary>
    static Intent ParseIntent(string arg)
    {
        var words = arg.Split(' ', 2);
        var intent = words[0].Contains(':') ? new Intent(Intent.ActionView, Android.Net.Uri.Parse(words[0])) : new Intent(words[0]);
        if (words.Length > 1)
            foreach (Match m in Regex.Matches(words[1], @"([\w.]+)=(?:""([^""]*)""|(\S*))"))
                intent.PutExtra(m.Groups[1].Value, m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
        return intent;
    }

    /// <summary>One screen: "--- screen" (and whether the app is still busy), an error if the command failed, the screen, "---".</summary>
    static void Print(string error, bool idle)
    {
        Console.WriteLine(idle ? "--- screen" : "--- screen (app still busy)");
        if (error != null) Console.WriteLine("error: " + error);
        Console.Write(Device.Screen());
        Console.WriteLine("---");
    }
}
