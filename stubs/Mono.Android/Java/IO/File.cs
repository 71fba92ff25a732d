// Stand-in for Java's java.io.File: a path on the device's file system, handed on to System.IO.
using System;
using System.IO;

namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            AbsolutePath = System.IO.Path.GetFullPath(pathname);
        }

        public string AbsolutePath { get; }

        public string Name => System.IO.Path.GetFileName(AbsolutePath);

        public bool Exists() => System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);

        /// <summary>Creates the folder and any missing parents; false when nothing was created.</summary>
        public bool Mkdirs()
        {
            if (Exists())
                return false;
            Directory.CreateDirectory(AbsolutePath);
            return true;
        }

        /// <summary>The file's size in bytes, 0 when it does not exist.</summary>
        public long Length() => System.IO.File.Exists(AbsolutePath) ? new FileInfo(AbsolutePath).Length : 0;

        /// <summary>Creates a new empty file named prefix + random part + suffix (".tmp" when null) in directory.</summary>
        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            var path = System.IO.Path.Combine(directory?.AbsolutePath ?? System.IO.Path.GetTempPath(), prefix + Random.Shared.NextInt64(long.MaxValue) + (suffix ?? ".tmp"));
            try
            {
                new FileStream(path, FileMode.CreateNew).Dispose();
            }
            catch (System.IO.IOException e)
            {
                throw new IOException(e.Message);
            }
            return new File(path);
        }
    }
}
