/*
 * Groups consecutive list items into sections for Android list views. A delegate names each item's
 * section, and each run of equal names becomes one section. The result is three parallel arrays:
 * the start index of each section, its title as a Java string object, and its title as a plain
 * string. ExtractFirstLetter gives a typical section key, the initial of a person's surname.
 */
using Android.App;
using fenlarix.shared.Entities;
using fenlarix.shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Environment;



namespace fenlaRix.droid
{
    public static class ListSectionHeadersUtil
    {
        #region Delegates

        /// <summary>
        /// Receives an item index and returns the name of the section that item belongs to.
        /// </summary>
        public delegate string SectionNameCreator(int i);

        #endregion


        #region Member Functions

        public static void CreateSections(Activity                         activity,
                                          int                              numberOfItems,
                                          SectionNameCreator               sectionNameCreator,
                                          out int[]                        sectionIndices,
                                          out Java.Lang.Object[]           sectionHeaders,
                                          out string[]                     sectionHeaderTitles)
        {
            // Fallback for no items or no delegate: one section at index 0 titled "Section", with
            // an error logged.
            if (numberOfItems <= 0 || sectionNameCreator == null)
            {
                sectionIndices     = new int[1];
                sectionHeaders     = new Java.Lang.Object[] { new Java.Lang.String("Section") };
                sectionHeaderTitles = new string[] { "Section" };

                LogUtil.Error(activity, "CreateSections(): numberOfItems <= 0 || sectionNameCreator == null");
                return;
            }

            List<int> newSectionIndices = new List<int>();

            string currChar = "";

            // Always true after the guard above; item 0 always starts the first section.
            if (numberOfItems >= 1)
            {
                currChar = sectionNameCreator(0);
                newSectionIndices.Add(0);
            }

            // Each name is compared only with the previous section's name, so names that repeat
            // out of order form separate sections. Example: names A, A, B, A give indices [0, 2,
            // 3] and titles A, B, A.
            for (int i = 1; i < numberOfItems; ++i)
            {
                if (sectionNameCreator(i) != currChar)
                {
                    currChar = sectionNameCreator(i);
                    newSectionIndices.Add(i);
                }
            }

            sectionIndices = newSectionIndices.ToArray();

            sectionHeaderTitles = new string[sectionIndices.Length];
            sectionHeaders      = new Java.Lang.Object[sectionIndices.Length];

            for (int i = 0; i < sectionIndices.Length; ++ i)
            {
                // Titles are produced again by calling the delegate at each section's start index,
                // so the delegate must return the same name for the same index.
                sectionHeaderTitles[i] = sectionNameCreator(sectionIndices[i]);
                sectionHeaders[i] = new Java.Lang.String(sectionHeaderTitles[i]);
            }
        }

        /// <summary>
        /// Takes the first character of the last name, else of the first name, else a space, and
        /// uppercases it; for example, a user with only the first name "mary" yields 'M'.
        /// </summary>
        public static char ExtractFirstLetter(IUser person)
        {
            char c = ' ';

            if (! string.IsNullOrEmpty(person.LastName))
            {
                c = person.LastName[0];
            }
            else if (! string.IsNullOrEmpty(person.FirstName))
            {
                c = person.FirstName[0];
            }

            return char.ToUpper(c);
        }

        #endregion
    }
}
