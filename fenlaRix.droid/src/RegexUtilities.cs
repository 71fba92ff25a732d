using System.Text.RegularExpressions;

namespace fenlaRix.droid
{
    /// <summary>
    /// Checks single tweet tokens. A trailing ':' is allowed on hashtags and profiles, as in
    /// "RT @user:", because the link builder strips it.
    /// </summary>
    public static class RegexUtilities
    {
        public static bool IsUrlValid(string text)
        {
            return Regex.IsMatch(text, @"^(https?://|www\.)\S+$", RegexOptions.IgnoreCase);
        }

        public static bool IsValidHashtag(string text)
        {
            return Regex.IsMatch(text, @"^#\w+:?$");
        }

        public static bool IsValidateProfile(string text)
        {
            return Regex.IsMatch(text, @"^@\w{1,15}:?$");
        }
    }
}
