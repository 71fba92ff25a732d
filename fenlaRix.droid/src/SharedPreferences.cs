/*
 * Names the private preferences file used for agenda data. ClearPreferences removes every key in
 * that file and writes the change to disk in the background through Apply.
 */
using System.Runtime.CompilerServices;
using Android.Content;
using fenlarix.shared.Entities;

namespace fenlaRix.droid
{
    public static class SharedPreferences
    {
        public static string PrefFileName_Agenda = "PRODUCT_AGENDA";

        public static string ItemName = "AGENDA";

        public static void ClearPreferences(Context context)
        {
            var preferences = context.GetSharedPreferences(PrefFileName_Agenda, FileCreationMode.Private);
            ISharedPreferencesEditor editor = preferences.Edit();
            editor.Clear();
            editor.Apply();
        }
    }
}
