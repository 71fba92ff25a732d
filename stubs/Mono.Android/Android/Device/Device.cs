// Stand-in for the Android device: starts the app, runs the activity manager's back stack, shows the text screen and takes input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// The device API used by the console and the tests. Every call runs on the UI thread; input calls return once
    /// the input is handled, and <see cref="WaitIdle"/> waits for the work it started.
    /// </summary>
    public static partial class Device
    {
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static readonly SortedDictionary<int, Notification> Notifications = new SortedDictionary<int, Notification>();
        internal static string Package = "app";
        internal static string VersionName = "1.0";
        internal static string Toast;
        static System.Type[] _types = new System.Type[0];
        static Exception _crash;

        /// <summary>The folder holding the device's storage: shared_prefs/, files/, personal/ (HOME and .NET's Personal folder), the key store. Set before <see cref="Start"/>.</summary>
        public static string DataFolder
        {
            get => Context.DataFolder;
            set => Context.DataFolder = value;
        }

        /// <summary>Whether the device has a network.</summary>
        public static bool Network
        {
            get => Net.ConnectivityManager.Online;
            set => Net.ConnectivityManager.Online = value;
        }

        /// <summary>
        /// Starts the app: its [Application] class is created and OnCreate run, then the MainLauncher activity is
        /// started. The package name and version come from the AndroidManifest.xml beside the program, if there.
        /// </summary>
        public static void Start(Assembly app)
        {
            _types = app.GetTypes().Concat(typeof(Device).Assembly.GetTypes()).Where(t => t.IsClass && !t.IsAbstract).ToArray();
            var personal = Directory.CreateDirectory(Path.Combine(DataFolder, "personal")).FullName;
            System.Environment.SetEnvironmentVariable("HOME", personal);
            System.Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", personal);
            var manifest = new[] { "AndroidManifest.xml", "Properties/AndroidManifest.xml" }.Select(f => Path.Combine(AppContext.BaseDirectory, f)).FirstOrDefault(File.Exists);
            if (manifest != null)
            {
                var root = XElement.Load(manifest);
                Package = (string)root.Attribute("package") ?? Package;
                VersionName = (string)root.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")) ?? VersionName;
            }
            else Package = app.GetName().Name.ToLowerInvariant();
            Run(() =>
            {
                var appType = _types.FirstOrDefault(t => typeof(Application).IsAssignableFrom(t) && t.IsDefined(typeof(ApplicationAttribute), false));
                var application = appType == null ? new Application() : (Application)Create(appType);
                application.OnCreate();
                var launcher = _types.First(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                Launch(null, new Intent(application, launcher) { Action = Intent.ActionMain }, -1);
            });
        }

        /// <summary>
        /// Waits until the UI looper has no work due, no background work runs, no app HTTP request is open (the chat's long
        /// poll aside) and no app work (async void methods, services, AsyncTasks) is pending, or what is pending has been
        /// quiet for 2 s (it waits on a timer); false on timeout.
        /// </summary>
        /// <remarks>
        /// Then a layout pass runs (lists get their rows, pagers their pages, as Android lays out the screen); if that started work, it waits again.
        /// </remarks>
        public static bool WaitIdle(int timeoutMillis = 30000)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (Looper.MainLooper.WaitIdle((int)Math.Max(0, timeoutMillis - clock.ElapsedMilliseconds)))
            {
                long steps = Looper.MainLooper.Steps;
                Run(() => Roots(true).SelectMany(View.Walk).Count());
                if (Looper.MainLooper.Steps == steps + 1) return true;
            }
            return false;
        }

        /// <summary>The screen as text: the top activity and its views, its open dialogs, an in-app banner, the last toast, notifications and a crash.</summary>
        public static string Screen() => Run(() =>
        {
            var sb = new StringBuilder();
            var top = Top;
            if (top == null) sb.AppendLine("(home screen)");
            else if (top is OtherApp other)
            {
                sb.Append("opened: ").AppendLine(other.Opened);
                top.ContentView?.Render(sb, "");
            }
            else
            {
                var label = top.GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
                sb.Append("== ").Append(top.GetType().Name).AppendLine(label == null ? " ==" : $" ({label}) ==");
                if (top.ContentView != null && top.ContentView.Shows) top.ContentView.Render(sb, "");
            }
            foreach (var dialog in Shown()) dialog.Render(sb);
            if (Banner() is string banner) sb.Append("banner: ").AppendLine(banner);
            if (Toast != null) sb.Append("toast: ").AppendLine(Toast);
            foreach (var n in Notifications) sb.AppendLine($"notification {n.Key}: {n.Value.Title}: {n.Value.Text}");
            if (_crash != null) sb.Append("crash: ").AppendLine(_crash.GetType().Name + ": " + _crash.Message);
            return sb.ToString();
        });

        /// <summary>Taps a visible view by id name or text (in the open dialog if there is one; there a button text too).</summary>
        public static void Click(string key) => Input(() =>
        {
            var dialog = Shown().LastOrDefault();
            if (Roots().Any(root => View.Tap(root, key)) || dialog != null && dialog.PickButton(key)) return;
            throw new InvalidOperationException("Nothing to click: " + key);
        });

        /// <summary>Taps row n (from 0) of the first visible list.</summary>
        public static void ClickRow(int n) => Input(() => Row(Roots().SelectMany(View.Walk).FirstOrDefault(IsList), n));

        /// <summary>Taps row n (from 0) of the list found by id name.</summary>
        public static void ClickRow(string listKey, int n) => Input(() => Row(Roots().Select(r => View.Find(r, listKey)).FirstOrDefault(v => v != null), n));

        /// <summary>Swipes row n (from 0) of the first visible recycler view away to the left or the right.</summary>
        public static void SwipeRow(int n, bool left) => Input(() =>
        {
            var list = Roots().SelectMany(View.Walk).OfType<Support.V7.Widget.RecyclerView>().FirstOrDefault() ?? throw new InvalidOperationException("No recycler view");
            if (!list.SwipeRow(n, left ? Support.V7.Widget.Helper.ItemTouchHelper.Left : Support.V7.Widget.Helper.ItemTouchHelper.Right)) throw new InvalidOperationException("Row " + n + " does not swipe");
        });

        /// <summary>Types the text into the edit view found by id name or text.</summary>
        public static void Type(string key, string text) => Input(() =>
        {
            var view = Roots().Select(r => View.Find(r, key)).FirstOrDefault(v => v != null);
            if (view == null || !view.Type(text)) throw new InvalidOperationException("Nothing to type into: " + key);
        });

        /// <summary>Submits the query in the first visible search view.</summary>
        public static void Search(string text) => Input(() =>
        {
            var search = Roots().SelectMany(View.Walk).OfType<Widget.SearchView>().FirstOrDefault() ?? throw new InvalidOperationException("No search view");
            search.SetQuery(text, true);
        });

        /// <summary>Picks the button with the text in the open dialog.</summary>
        public static void DialogButton(string text) => Input(() =>
        {
            if (Shown().LastOrDefault()?.PickButton(text) != true) throw new InvalidOperationException("No dialog button: " + text);
        });

        /// <summary>The back key: cancels the open dialog, else the top activity's OnBackPressed.</summary>
        public static void Back() => Input(() =>
        {
            var dialog = Shown().LastOrDefault();
            if (dialog != null)
            {
                if (dialog.Cancelable) dialog.Cancel();
            }
            else Top?.OnBackPressed();
        });

        /// <summary>The action bar's home (up) item.</summary>
        public static void Home() => Menu(Resource.Id.Home);

        /// <summary>Picks the options-menu item with the id.</summary>
        public static void Menu(int itemId) => Input(() => Top?.OnOptionsItemSelected(new SimpleMenuItem(itemId)));

        /// <summary>Turns the first visible view pager to the page (from 0).</summary>
        public static void Page(int index) => Input(() =>
        {
            var pager = Roots().SelectMany(View.Walk).OfType<Support.V4.View.ViewPager>().FirstOrDefault() ?? throw new InvalidOperationException("No view pager");
            pager.CurrentItem = index;
        });

        /// <summary>The page in the first visible web view navigates to the URL (a link or a form followed there).</summary>
        public static void Navigate(string url) => Input(() =>
            (Roots().SelectMany(View.Walk).OfType<Webkit.WebView>().FirstOrDefault() ?? throw new InvalidOperationException("No web view")).Navigate(url));

        /// <summary>
        /// Delivers an intent from outside the app (a push, a deep link): to the receivers whose filter takes it,
        /// else to the activity it names or whose filter takes it.
        /// </summary>
        public static void Deliver(Intent intent) => Input(() =>
        {
            var receivers = _types.Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && (intent.Target == t || Matches(t, intent))).ToList();
            foreach (var r in receivers) ((BroadcastReceiver)Create(r)).OnReceive(Application.Context, intent);
            if (receivers.Count > 0) return;
            if (Resolve(intent) == null) throw new InvalidOperationException("Nothing on the device handles " + Describe(intent));
            Launch(null, intent, -1);
        });

        /// <summary>Taps notification id: it goes away (auto cancel) and its intents start.</summary>
        public static void OpenNotification(int id) => Input(() =>
        {
            if (!Notifications.TryGetValue(id, out var n)) throw new InvalidOperationException("No notification " + id);
            if (n.AutoCancel) Notifications.Remove(id);
            if (n.ContentIntent != null) StartTask(n.ContentIntent.Intents);
        });

        internal static Activity Top => Stack.LastOrDefault();

        internal static void Post(Action action) => Looper.MainLooper.Post(action);

        static T Run<T>(Func<T> function) => Looper.MainLooper.Invoke(function);

        static void Run(Action action) => Run(() => { action(); return 0; });

        static void Input(Action action) => Run(() =>
        {
            Toast = null;
            _crash = null;
            action();
        });

        /// <summary>An uncaught exception on the UI thread or in background work: logged, written to stderr and shown on the screen.</summary>
        internal static void Crash(Exception e)
        {
            _crash = e;
            Util.Log.Write('E', "AndroidRuntime", "FATAL EXCEPTION: " + e);
            Console.Error.WriteLine("FATAL EXCEPTION: " + e);
        }

        /// <summary>The open dialogs of the top activity (and those not owned by an activity).</summary>
        static IEnumerable<Dialog> Shown() => Dialogs.Where(d => d.Context == Top || !(d.Context is Activity)).ToList();

        /// <summary>Where input goes: the open dialog's views if a dialog is open, else the top activity's content (all of them: what the screen shows).</summary>
        static IEnumerable<View> Roots(bool all = false)
        {
            var dialog = Shown().LastOrDefault();
            var content = new[] { Top?.ContentView }.Where(v => v != null);
            return dialog == null ? content : all ? content.Concat(Shown().SelectMany(d => d.Views())) : dialog.Views();
        }

        static MethodInfo RowMethod(View v) => v?.GetType().GetMethod("ClickRow", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(int) }, null);

        static bool IsList(View v) => RowMethod(v) != null;

        static void Row(View list, int n)
        {
            if (RowMethod(list)?.Invoke(list, new object[] { n }) as bool? != true) throw new InvalidOperationException("No row " + n);
        }

        static object Create(System.Type type)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var plain = type.GetConstructor(all, null, System.Type.EmptyTypes, null);
            if (plain != null) return plain.Invoke(null);
            var jni = type.GetConstructors(all).First(c => c.GetParameters().Length == 2 && c.GetParameters()[0].ParameterType == typeof(IntPtr));
            return jni.Invoke(new[] { IntPtr.Zero, Activator.CreateInstance(jni.GetParameters()[1].ParameterType) });
        }

        static bool Matches(System.Type type, Intent intent) => intent.Action != null && type.GetCustomAttributes<IntentFilterAttribute>(false)
            .Any(f => f.Actions.Contains(intent.Action) && (f.DataScheme == null || f.DataScheme == intent.Data?.Scheme));

        /// <summary>The app component whose Java class name (as Java.Lang.Class gives it) or full name is given.</summary>
        internal static System.Type FindComponent(string className) => _types.FirstOrDefault(t => Java.Lang.Class.FromType(t).Name == className || t.FullName == className);

        /// <summary>The activity type an intent starts in the app: the named one or the one whose filter takes it.</summary>
        static System.Type ActivityFor(Intent intent) => intent.Target ?? _types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && Matches(t, intent));

        /// <summary>Intents the device's other apps handle: mail, camera, file picker, chooser; and viewing web pages, videos, files, mail and phone links.</summary>
        static readonly string[] OtherApps = { Intent.ActionSend, Intent.ActionGetContent, Intent.ActionChooser, Provider.MediaStore.ActionImageCapture, Provider.MediaStore.ActionVideoCapture };
        static readonly string[] Viewable = { "http", "https", "rtsp", "file", "content", "mailto", "tel" };

        /// <summary>The component that would handle the intent; null when nothing on the device does.</summary>
        internal static ComponentName Resolve(Intent intent)
        {
            var type = ActivityFor(intent);
            if (type != null) return new ComponentName(Package, Java.Lang.Class.FromType(type).Name);
            bool other = OtherApps.Contains(intent.Action) || intent.Action == Intent.ActionView && (intent.Data == null ? intent.Type != null : Viewable.Contains(intent.Data.Scheme));
            return other ? new ComponentName("com.android.other", intent.Action) : null;
        }

        /// <summary>Starts the activity for the intent after the current work; throws at once when nothing handles it, as Android does.</summary>
        internal static void StartActivity(Context from, Intent intent, int requestCode)
        {
            if (Resolve(intent) == null) throw new InvalidOperationException("No Activity found to handle " + Describe(intent));
            Post(() => Launch(from as Activity, intent, requestCode));
        }

        internal static ComponentName StartService(Intent intent)
        {
            var type = intent.Target ?? _types.FirstOrDefault(t => typeof(Service).IsAssignableFrom(t) && Matches(t, intent));
            if (!(type != null && Create(type) is IntentService service)) return null;
            Looper.LooperContext.Background(() => service.OnHandleIntent(intent));
            return new ComponentName(Package, Java.Lang.Class.FromType(type).Name);
        }

        /// <summary>The back stack gets the new activity on top: the old top pauses, the new one is created and resumed, then the old one stops.</summary>
        static void Launch(Activity caller, Intent intent, int requestCode)
        {
            var type = ActivityFor(intent);
            Activity next = type != null ? (Activity)Create(type) : new OtherApp(Describe(intent));
            next.Intent = intent;
            next.ResultTo = requestCode >= 0 ? caller : null;
            next.RequestCode = requestCode;
            var cleared = new List<Activity>();
            if (type != null && (intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                int i = Stack.FindLastIndex(a => a.GetType() == type);
                if (i >= 0) cleared = Stack.Skip(i).Reverse().ToList();
            }
            var leaving = Top;
            if (leaving != null) Pause(leaving);
            foreach (var a in cleared) Stack.Remove(a);
            Stack.Add(next);
            Show(next);
            foreach (var a in cleared) Destroy(a);
            if (leaving != null && !cleared.Contains(leaving) && leaving != Top)
            {
                Stop(leaving);
                if (leaving.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) leaving.Finish();
            }
            if (intent.Action == Provider.MediaStore.ActionImageCapture) OpenCamera(next, intent);
        }

        /// <summary>The camera app: its shutter writes a placeholder photo to the requested output and answers OK; back answers "canceled".</summary>
        static void OpenCamera(Activity camera, Intent intent)
        {
            var shutter = new Widget.Button(camera) { Text = "Take picture" };
            shutter.Click += (s, e) =>
            {
                var output = intent.GetParcelableExtra(Provider.MediaStore.ExtraOutput) as Net.Uri;
                var path = Support.V4.Content.FileProvider.PathOf(output) ?? (output?.Scheme == "file" ? output.Path : null);
                if (path != null)
                    using (var file = File.Create(path))
                        Graphics.Bitmap.CreateBitmap(1280, 960, Graphics.Bitmap.Config.Argb8888).Compress(Graphics.Bitmap.CompressFormat.Jpeg, 90, file);
                camera.SetResult(Result.Ok);
                camera.Finish();
            };
            camera.SetContentView(shutter);
        }

        /// <summary>Brings the activity to the front: created, started and resumed as needed; a pending result arrives before OnResume.</summary>
        static void Show(Activity a)
        {
            if (a.State == Activity.States.New)
            {
                a.State = Activity.States.Created;
                a.OnCreate(null);
                if (a.IsFinishing)
                {
                    SendResult(a);
                    Destroy(a);
                    if (Top != null) Show(Top);
                    return;
                }
                a.State = Activity.States.Started;
                a.OnStart();
            }
            else if (a.State == Activity.States.Stopped)
            {
                a.OnRestart();
                a.State = Activity.States.Started;
                a.OnStart();
            }
            var result = a.PendingResult;
            a.PendingResult = null;
            result?.Invoke();
            if (a.State != Activity.States.Resumed)
            {
                a.State = Activity.States.Resumed;
                a.OnResume();
            }
        }

        static void Pause(Activity a)
        {
            if (a.State != Activity.States.Resumed) return;
            a.State = Activity.States.Paused;
            a.OnPause();
        }

        static void Stop(Activity a)
        {
            Pause(a);
            if (a.State != Activity.States.Paused && a.State != Activity.States.Started) return;
            a.State = Activity.States.Stopped;
            a.OnStop();
        }

        static void Destroy(Activity a)
        {
            if (a.State == Activity.States.Destroyed) return;
            Stop(a);
            Stack.Remove(a);
            a.IsFinishing = true;
            a.State = Activity.States.Destroyed;
            a.OnDestroy();
            Dialogs.RemoveAll(d => d.Context == a);
            Support.Design.Widget.Snackbar.Detached(a);
        }

        /// <summary>Removes a finished activity after the current work: its result goes to the caller, the one below it comes back.</summary>
        internal static void Finish(Activity a) => Post(() =>
        {
            if (a.State == Activity.States.Destroyed || !Stack.Contains(a)) return;
            bool wasTop = a == Top;
            Pause(a);
            Stack.Remove(a);
            SendResult(a);
            if (wasTop && Top != null) Show(Top);
            Destroy(a);
        });

        /// <summary>A finished activity's result goes to the one that started it for a result, before that one resumes.</summary>
        static void SendResult(Activity a)
        {
            var to = a.ResultTo;
            a.ResultTo = null;
            if (to == null || to.State == Activity.States.Destroyed) return;
            int code = a.RequestCode;
            var result = a.ResultCode;
            var data = a.ResultData;
            to.PendingResult = () => to.OnActivityResult(code, result, data);
            if (to.State == Activity.States.Resumed) Show(to);
        }

        /// <summary>A task stack (from a notification) replaces the back stack; only its top activity is created now, the others when shown.</summary>
        static void StartTask(Intent[] intents)
        {
            foreach (var a in Stack.AsEnumerable().Reverse().ToList()) Destroy(a);
            foreach (var intent in intents)
            {
                var activity = (Activity)Create(ActivityFor(intent));
                activity.Intent = intent;
                Stack.Add(activity);
            }
            if (Top != null) Show(Top);
        }

        static string Describe(Intent intent)
        {
            if (intent.Action == Intent.ActionChooser && intent.GetParcelableExtra(Intent.ExtraIntent) is Intent inner) return Describe(inner);
            if (intent.Data != null) return intent.Data.ToString();
            var mail = intent.GetStringArrayExtra(Intent.ExtraEmail);
            if (mail != null) return "mailto:" + string.Join(",", mail) + "?subject=" + intent.GetStringExtra(Intent.ExtraSubject);
            return intent.Action + (intent.Type == null ? "" : " " + intent.Type);
        }

        /// <summary>Another app on the device (browser, mail, phone, camera...): the screen shows what it opened; back returns with "canceled".</summary>
        internal sealed class OtherApp : Activity
        {
            internal OtherApp(string opened)
            {
                Opened = opened;
            }

            internal string Opened { get; }
        }
    }
}
