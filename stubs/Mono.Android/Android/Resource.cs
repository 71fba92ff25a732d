// Stand-in for Android's android.R: the framework resource ids and attributes the app names, with Android's values.
namespace Android
{
    public sealed partial class Resource
    {
        public sealed partial class Id
        {
            public const int Background = 16908288;
            public const int Home = 16908332;
            public const int List = 16908298;
            public const int Progress = 16908301;
            internal const int SecondaryProgress = 16908303;
        }

        public sealed partial class Attribute
        {
            public const int StateChecked = 16842912;
            public const int StateEnabled = 16842910;
            public const int StateSelected = 16842913;
        }
    }
}
