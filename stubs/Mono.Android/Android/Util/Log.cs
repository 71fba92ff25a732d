// Stand-in for Android's Log: appends "<level>/<tag>: <message>" lines to <data folder>/logcat.txt.
using System;
using System.IO;

namespace Android.Util
{
    public static partial class Log
    {
        static readonly object Gate = new object();

        public static int Debug(string tag, string msg) => Write('D', tag, msg);

        public static int Warn(string tag, string msg) => Write('W', tag, msg);

        public static int Error(string tag, string msg) => Write('E', tag, msg);

        internal static int Write(char level, string tag, string msg)
        {
            var line = $"{DateTime.Now:HH:mm:ss.fff} {level}/{tag}: {msg}{Environment.NewLine}";
            lock (Gate)
            {
                Directory.CreateDirectory(Content.Context.DataFolder);
                // Lines go to a text file in the data folder here, unlike Android, which writes
                // them to the system log buffer.
                File.AppendAllText(Path.Combine(Content.Context.DataFolder, "logcat.txt"), line);
            }
            return line.Length;
        }
    }
}
