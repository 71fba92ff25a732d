// Stand-in for Android's Looper: the one UI thread, running posted work in order under a SynchronizationContext.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
    public partial class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();

        readonly object _gate = new object();
        readonly List<(long Due, Action Work)> _queue = new List<(long, Action)>();
        readonly Stopwatch _clock = Stopwatch.StartNew();
        readonly HttpWatch _http;
        Thread _thread;
        bool _busy;
        LooperContext _ui;
        List<LooperContext> _recent;
        long _lastActivity;
        long _steps;

        /// <summary>How long pending app work must stay quiet (no UI work, no HTTP traffic) to count as waiting on a timer.</summary>
        const int Settle = 2000;

        /// <summary>The UI thread's context for the work started from now on: a new one each time the device is idle, so the work started before (then waiting on a timer) is told apart.</summary>
        internal SynchronizationContext Context => _ui;

        Looper()
        {
            _http = new HttpWatch(this);
            Renew();
        }

        /// <summary>New contexts (the UI thread's, then those of background work started) for the work from now on.</summary>
        void Renew()
        {
            _ui = new LooperContext(this, false);
            _recent = new List<LooperContext> { _ui };
        }

        void Touch() => Volatile.Write(ref _lastActivity, _clock.ElapsedMilliseconds);

        /// <summary>Counts the work done (messages run, operations started), so the device can tell whether a step caused more.</summary>
        internal long Steps => Interlocked.Read(ref _steps);

        internal bool IsCurrent => Thread.CurrentThread == _thread;

        /// <summary>Queues work after everything due before it; starts the UI thread on first use.</summary>
        internal void Post(Action work, long delayMillis = 0)
        {
            lock (_gate)
            {
                long due = _clock.ElapsedMilliseconds + Math.Max(0, delayMillis);
                int i = _queue.Count;
                while (i > 0 && _queue[i - 1].Due > due) i--;
                _queue.Insert(i, (due, work));
                if (_thread == null)
                {
                    _thread = new Thread(Loop) { IsBackground = true, Name = "main" };
                    _thread.Start();
                }
                Monitor.PulseAll(_gate);
            }
        }

        /// <summary>Runs the function on the UI thread and waits for it; exceptions reach the caller.</summary>
        internal T Invoke<T>(Func<T> function)
        {
            if (IsCurrent) return function();
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() => { try { result = function(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        /// <summary>App work (async void methods, background tasks) started under one of the looper's contexts, which counts it.</summary>
        void OperationStarted()
        {
            Interlocked.Increment(ref _steps);
            Touch();
        }

        void OperationCompleted()
        {
            Touch();
            lock (_gate) Monitor.PulseAll(_gate);
        }

        /// <summary>
        /// Waits until no work is due or runs on the UI thread, none runs or waits on the thread pool, no app HTTP request is
        /// open (the chat service's long poll aside), and no operation started since the last idle point is pending, or those
        /// pending have been quiet for <see cref="Settle"/> ms (they wait on a timer, such as a 30 s progress timeout); false on timeout.
        /// Work posted for later (a delayed post, a timer) is not work in progress: operations still pending at an idle point
        /// do not hold the device again.
        /// </summary>
        internal bool WaitIdle(int timeoutMillis)
        {
            var end = _clock.ElapsedMilliseconds + timeoutMillis;
            lock (_gate)
            {
                while (true)
                {
                    long now = _clock.ElapsedMilliseconds;
                    bool quiet = _recent.TrueForAll(c => c.Pending == 0) || now - Volatile.Read(ref _lastActivity) >= Settle;
                    if (!_busy && (_queue.Count == 0 || _queue[0].Due > now) && quiet && _http.Idle && PoolIdle())
                    {
                        Renew();
                        return true;
                    }
                    if (now >= end) return false;
                    Monitor.Wait(_gate, (int)Math.Min(50, end - now));
                }
            }
        }

        /// <summary>No thread-pool thread runs work and none is queued (background tasks, their continuations, the in-process backend).</summary>
        static bool PoolIdle()
        {
            ThreadPool.GetAvailableThreads(out int available, out _);
            ThreadPool.GetMaxThreads(out int max, out _);
            return available == max && ThreadPool.PendingWorkItemCount == 0;
        }

        void Loop()
        {
            while (true)
            {
                Action work;
                LooperContext context;
                lock (_gate)
                {
                    _busy = false;
                    Monitor.PulseAll(_gate);
                    while (_queue.Count == 0 || _queue[0].Due > _clock.ElapsedMilliseconds)
                        Monitor.Wait(_gate, _queue.Count == 0 ? Timeout.Infinite : (int)Math.Max(1, _queue[0].Due - _clock.ElapsedMilliseconds));
                    work = _queue[0].Work;
                    _queue.RemoveAt(0);
                    context = _ui;
                    _busy = true;
                }
                SynchronizationContext.SetSynchronizationContext(context);
                try { work(); }
                catch (Exception e) { Android.App.Device.Crash(e); }
                Interlocked.Increment(ref _steps);
                Touch();
            }
        }

        /// <summary>Counts the app's HTTP requests in flight (HttpClient's events), so waiting for a response is not taken for quiet; the chat service's long poll (its subscribe call) is not counted.</summary>
        sealed class HttpWatch : System.Diagnostics.Tracing.EventListener
        {
            /// <summary>Whether the request of this flow is a long poll: HttpClient writes its start and stop events in one async method.</summary>
            static readonly AsyncLocal<bool> LongPoll = new AsyncLocal<bool>();
            readonly Looper _looper;
            int _open;

            internal HttpWatch(Looper looper)
            {
                _looper = looper;
            }

            internal bool Idle => Volatile.Read(ref _open) <= 0;

            protected override void OnEventSourceCreated(System.Diagnostics.Tracing.EventSource source)
            {
                if (source.Name == "System.Net.Http") EnableEvents(source, System.Diagnostics.Tracing.EventLevel.Informational);
            }

            protected override void OnEventWritten(System.Diagnostics.Tracing.EventWrittenEventArgs e)
            {
                if (_looper == null) return;
                if (e.EventName == "RequestStart")
                {
                    LongPoll.Value = e.Payload[e.PayloadNames.IndexOf("pathAndQuery")] is string path && path.Contains("/subscribe?");
                    if (!LongPoll.Value) Interlocked.Increment(ref _open);
                }
                else if (e.EventName == "RequestStop" && !LongPoll.Value) Interlocked.Decrement(ref _open);
                _looper.Touch();
            }
        }

        /// <summary>
        /// The UI thread's context (posts to the looper) or, for background work, a context that runs on the thread pool;
        /// both count async void methods as pending work.
        /// </summary>
        internal sealed class LooperContext : SynchronizationContext
        {
            readonly Looper _looper;
            readonly bool _background;
            int _pending;

            internal LooperContext(Looper looper, bool background)
            {
                _looper = looper;
                _background = background;
            }

            /// <summary>The operations started under this context and not completed yet.</summary>
            internal int Pending => Volatile.Read(ref _pending);

            public override void Post(SendOrPostCallback d, object state)
            {
                if (!_background)
                {
                    _looper.Post(() => d(state));
                    return;
                }
                OperationStarted();
                ThreadPool.QueueUserWorkItem(_ => RunInBackground(() => d(state)));
            }

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override void OperationStarted()
            {
                Interlocked.Increment(ref _pending);
                _looper.OperationStarted();
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref _pending);
                _looper.OperationCompleted();
            }

            public override SynchronizationContext CreateCopy() => this;

            void RunInBackground(Action work)
            {
                var previous = Current;
                SetSynchronizationContext(this);
                try { work(); }
                catch (Exception e) { Android.App.Device.Crash(e); }
                finally
                {
                    SetSynchronizationContext(previous);
                    OperationCompleted();
                }
            }

            /// <summary>Runs work on a worker thread as counted app work (services, AsyncTask).</summary>
            internal static void Background(Action work)
            {
                var context = new LooperContext(MainLooper, true);
                lock (MainLooper._gate) MainLooper._recent.Add(context);
                context.Post(_ => work(), null);
            }
        }
    }
}
