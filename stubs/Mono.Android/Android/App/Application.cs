// Stand-in for Android's Application: the app's process-wide context.
namespace Android.App
{
    public partial class Application : Content.Context
    {
        static Content.Context context;

        public Application()
        {
            context = this;
        }

        /// <summary>The running app's Application; a plain one when no app was started.</summary>
        public static Content.Context Context => context ?? new Application();
    }
}
