/*
 * Sorts users by last name, using the first name when the last name is empty. Users with neither
 * name go after every named user. Ties are then broken by first name.
 */
using fenlarix.shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace fenlaRix.droid.Shared.Utilities
{
    public static class LinqUtil
    {
        public class EmptyStringsAreLast : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                // Null and empty count as equal "missing" values, and any non-empty string sorts
                // before them. For example, ("Adams", null) gives -1.
                if (String.IsNullOrEmpty(y) && !String.IsNullOrEmpty(x))
                    return -1;
                if (!String.IsNullOrEmpty(y) && String.IsNullOrEmpty(x))
                    return +1;

                // Reached when both strings are present or both are missing. It uses
                // culture-sensitive ordering.
                return String.Compare(x, y);
            }
        }

        public static List<T> OrderByLastNameFallbackFirstNameThenFirstName<T>(this List<T> list) where T : IUser
        {
            var result = list
                .OrderBy(
                    item =>
                    {
                        if (!String.IsNullOrEmpty(item.LastName))
                            return item.LastName;
                        if (!String.IsNullOrEmpty(item.FirstName))
                            return item.FirstName;
                        // A user with neither name gets a null key, which EmptyStringsAreLast
                        // moves to the end.
                        return null;
                    },
                    new EmptyStringsAreLast()
                )
                .ThenBy(item => item.FirstName)
                .ToList();
            return result;
        }
    }
}
