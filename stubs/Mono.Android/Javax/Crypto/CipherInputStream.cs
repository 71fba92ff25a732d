// Stand-in for Java's javax.crypto.CipherInputStream: reads a stream through a Cipher.
using System;
using System.IO;

namespace Javax.Crypto
{
    public partial class CipherInputStream : Java.Lang.Object, IDisposable
    {
        readonly Stream _is;
        readonly Cipher _cipher;
        byte[] _output;
        int _position;

        public CipherInputStream(Stream @is, Cipher c)
        {
            _is = @is;
            _cipher = c;
        }

        /// <summary>The next byte of the cipher's output, or -1 at the end. The first call reads and processes the whole underlying stream.</summary>
        public int Read()
        {
            if (_output == null)
            {
                var input = new MemoryStream();
                _is.CopyTo(input);
                _cipher.Update(input.GetBuffer(), 0, (int)input.Length);
                _output = _cipher.DoFinal();
            }
            return _position < _output.Length ? _output[_position++] : -1;
        }

        public new void Dispose() => _is.Close();
    }
}
