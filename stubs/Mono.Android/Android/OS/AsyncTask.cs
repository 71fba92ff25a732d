// Stand-in for Android's AsyncTask: DoInBackground on a worker thread, then OnPostExecute on the UI looper.
namespace Android.OS
{
    public abstract partial class AsyncTask : Java.Lang.Object
    {
        public bool IsCancelled => false;

        protected abstract Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params);

        protected virtual void OnPostExecute(Java.Lang.Object result)
        {
        }

        /// <summary>
        /// A second call runs the task again, where Android throws IllegalStateException for a task
        /// already run or running.
        /// </summary>
        public AsyncTask Execute(params Java.Lang.Object[] @params)
        {
            var context = Looper.MainLooper.Context;
            context.OperationStarted();
            Looper.LooperContext.Background(() =>
            {
                Java.Lang.Object result = null;
                try { result = DoInBackground(@params); }
                finally { Looper.MainLooper.Post(() => { try { OnPostExecute(result); } finally { context.OperationCompleted(); } }); }
            });
            return this;
        }
    }
}
