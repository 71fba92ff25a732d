// Stand-in for Java's javax.crypto.CipherOutputStream: passes what is written through a Cipher into a stream.
using System;
using System.IO;

namespace Javax.Crypto
{
    public partial class CipherOutputStream : Java.Lang.Object, IDisposable
    {
        readonly Stream _os;
        readonly Cipher _cipher;
        bool _closed;

        public CipherOutputStream(Stream os, Cipher c)
        {
            _os = os;
            _cipher = c;
        }

        public void Write(byte[] b) => _cipher.Update(b, 0, b.Length);

        /// <summary>Finishes the cipher, writes its last output and closes the underlying stream.</summary>
        public void Close()
        {
            if (_closed)
                return;
            _closed = true;
            var output = _cipher.DoFinal();
            _os.Write(output, 0, output.Length);
            _os.Close();
        }

        public new void Dispose() => Close();
    }
}
