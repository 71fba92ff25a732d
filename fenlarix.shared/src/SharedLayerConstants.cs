/*
 * Stores the Unix epoch, 1 January 1970 at midnight, with DateTimeKind Unspecified.
 */
using System;

namespace fenlarix.shared
{
    internal static class SharedLayerConstants
    {
        internal static readonly DateTime UnixReferenceDate = new DateTime(1970, 1, 1);
    }
}
