/*
 * Writes to the Android log under the tag "Fenlarix" at debug, warning and error levels. Each
 * message is prefixed with an id for the caller: a string is used as given, any other object gives
 * its runtime type name. The exception overloads append the exception message and stack trace on
 * new lines, then pass the result to the plain overload.
 */
using Android.Util;
using System;



namespace fenlaRix.droid
{
    public static class LogUtil
    {
        #region Constants

        private const string TAG = "Fenlarix";

        #endregion


        #region Member Functions

        public static void Debug(object caller, string message)
        {
            // Passing nameof(...) logs that text; passing this logs the full type name, such as
            // "fenlaRix.droid.AndroidChatHelper".
            string id = (caller is string) ? (string)caller : caller.GetType().ToString();
            Log.Debug(TAG, $"{id}: {message}");
        }

        public static void Debug(object caller, string messagePrefix, Exception exception)
        {
            Debug(caller, messagePrefix + $"\n{exception.Message}\n{exception.StackTrace}");
        }

        public static void Warn(object caller, string message)
        {
            string id = (caller is string) ? (string)caller : caller.GetType().ToString();
            Log.Warn(TAG, $"{id}: {message}");
        }

        public static void Warn(object caller, string messagePrefix, Exception exception)
        {
            Warn(caller, messagePrefix + $"\n{exception.Message}\n{exception.StackTrace}");
        }

        public static void Error(object caller, string message)
        {
            string id = (caller is string) ? (string)caller : caller.GetType().ToString();
            Log.Error(TAG, $"{id}: {message}");
        }

        public static void Error(object caller, string messagePrefix, Exception exception)
        {
            Error(caller, messagePrefix + $"\n{exception.Message}\n{exception.StackTrace}");
        }

        #endregion
    }
}
