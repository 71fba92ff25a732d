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
        int _operations;
        long _lastActivity;
        long _steps;

        /// <summary>How long pending app work must stay quiet (no UI work, no HTTP traffic) to count as waiting on a timer.</summary>
        const int Settle = 2000;

        internal SynchronizationContext Context { get; }

        Looper()
        {
            Context = new LooperContext(this, false);
            _http = new HttpWatch(this);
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

        /// <summary>Counts app work still running (async void methods, background tasks), so the device can wait for it.</summary>
        internal void OperationStarted()
        {
            Interlocked.Increment(ref _operations);
            Interlocked.Increment(ref _steps);
            Touch();
        }

        internal void OperationCompleted()
        {
            Interlocked.Decrement(ref _operations);
            Touch();
            lock (_gate) Monitor.PulseAll(_gate);
        }

        /// <summary>
        /// Waits until no work is due or runs, and no counted operation is pending, or those pending have been quiet for
        /// <see cref="Settle"/> ms with no young HTTP request open (they wait on timers, such as a 30 s progress timeout); false on timeout.
        /// </summary>
        internal bool WaitIdle(int timeoutMillis)
        {
            var end = _clock.ElapsedMilliseconds + timeoutMillis;
            lock (_gate)
            {
                while (true)
                {
                    long now = _clock.ElapsedMilliseconds;
                    bool quiet = now - Volatile.Read(ref _lastActivity) >= Settle && _http.Quiet(now);
                    if (!_busy && (_queue.Count == 0 || _queue[0].Due > now) && (Volatile.Read(ref _operations) == 0 || quiet)) return true;
                    if (now >= end) return false;
                    Monitor.Wait(_gate, (int)Math.Min(50, end - now));
                }
            }
        }

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            while (true)
            {
                Action work;
                lock (_gate)
                {
                    _busy = false;
                    Monitor.PulseAll(_gate);
                    while (_queue.Count == 0 || _queue[0].Due > _clock.ElapsedMilliseconds)
                        Monitor.Wait(_gate, _queue.Count == 0 ? Timeout.Infinite : (int)Math.Max(1, _queue[0].Due - _clock.ElapsedMilliseconds));
                    work = _queue[0].Work;
                    _queue.RemoveAt(0);
                    _busy = true;
                }
                try { work(); }
                catch (Exception e) { Android.App.Device.Crash(e); }
                Interlocked.Increment(ref _steps);
                Touch();
            }
        }

        /// <summary>Counts the app's HTTP requests in flight (HttpClient's events), so waiting for a response is not taken for quiet.</summary>
        sealed class HttpWatch : System.Diagnostics.Tracing.EventListener
        {
            readonly Looper _looper;
            int _open;
            long _last;

            internal HttpWatch(Looper looper)
            {
                _looper = looper;
            }

            /// <summary>No request open, or the last HTTP event is 10 s old (a long poll).</summary>
            internal bool Quiet(long now) => Volatile.Read(ref _open) <= 0 || now - Volatile.Read(ref _last) >= 10000;

            protected override void OnEventSourceCreated(System.Diagnostics.Tracing.EventSource source)
            {
                if (source.Name == "System.Net.Http") EnableEvents(source, System.Diagnostics.Tracing.EventLevel.Informational);
            }

            protected override void OnEventWritten(System.Diagnostics.Tracing.EventWrittenEventArgs e)
            {
                if (_looper == null) return;
                if (e.EventName == "RequestStart") Interlocked.Increment(ref _open);
                else if (e.EventName == "RequestStop") Interlocked.Decrement(ref _open);
                Volatile.Write(ref _last, _looper._clock.ElapsedMilliseconds);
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

            internal LooperContext(Looper looper, bool background)
            {
                _looper = looper;
                _background = background;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                if (!_background)
                {
                    _looper.Post(() => d(state));
                    return;
                }
                _looper.OperationStarted();
                ThreadPool.QueueUserWorkItem(_ => RunInBackground(() => d(state)));
            }

            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override void OperationStarted() => _looper.OperationStarted();

            public override void OperationCompleted() => _looper.OperationCompleted();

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
                    _looper.OperationCompleted();
                }
            }

            /// <summary>Runs work on a worker thread as counted app work (services, AsyncTask).</summary>
            internal static void Background(Action work)
            {
                new LooperContext(MainLooper, true).Post(_ => work(), null);
            }
        }
    }
}
