namespace nortenia.Helpers {
    /// <summary>
    /// Each check returns true for any input, null included.
    /// </summary>
    public static  class RegularHelper  {
        public static bool IsEmail(this string email)
        {
            return true;
        }

        public static bool IsUrl(this string email)
        {
            return true;
        }

        public static bool IsHttp(this string email)
        {
            return true;
        }




    }
}
