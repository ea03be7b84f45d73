using System.Text.RegularExpressions;

namespace nortenia.Helpers {
    /// <summary>
    /// Each check returns false for null and empty strings.
    /// </summary>
    public static  class RegularHelper  {
        public static bool IsEmail(this string email)
        {
            // \z anchors at the very end, so a trailing newline fails where $ would let it match.
            // Null and empty strings both return false.
            return email != null && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+\z");
        }

        public static bool IsUrl(this string url)
        {
            return url != null && Regex.IsMatch(url, @"^[a-zA-Z][a-zA-Z0-9+.-]*://[^\s/?#]+\S*\z");
        }

        public static bool IsHttp(this string url)
        {
            return url != null && Regex.IsMatch(url, @"^https?://[^\s/?#]+\S*\z", RegexOptions.IgnoreCase);
        }




    }
}
