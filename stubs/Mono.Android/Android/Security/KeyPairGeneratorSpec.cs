// Stand-in for Android's KeyPairGeneratorSpec: alias, subject, serial number and validity of a new AndroidKeyStore key pair.
using System;
using Android.Content;
using Java.Math;
using Java.Security.Spec;
using Javax.Security.Auth.X500;

namespace Android.Security
{
    public sealed partial class KeyPairGeneratorSpec : Java.Lang.Object, IAlgorithmParameterSpec
    {
        internal string Alias { get; private set; }
        internal X500Principal Subject { get; private set; }
        internal BigInteger SerialNumber { get; private set; }
        internal DateTime StartDate { get; private set; }
        internal DateTime EndDate { get; private set; }

        public sealed partial class Builder : Java.Lang.Object
        {
            readonly KeyPairGeneratorSpec _spec = new KeyPairGeneratorSpec();

            public Builder(Context context)
            {
            }

            public Builder SetAlias(string alias) { _spec.Alias = alias; return this; }

            public Builder SetSubject(X500Principal subject) { _spec.Subject = subject; return this; }

            public Builder SetSerialNumber(BigInteger serialNumber) { _spec.SerialNumber = serialNumber; return this; }

            public Builder SetStartDate(DateTime startDate) { _spec.StartDate = startDate; return this; }

            public Builder SetEndDate(DateTime endDate) { _spec.EndDate = endDate; return this; }

            /// <summary>
            /// Unlike Android, Build checks nothing (a missing alias, subject, serial or date is
            /// not rejected) and returns the same spec each call.
            /// </summary>
            public KeyPairGeneratorSpec Build() => _spec;
        }
    }
}
