namespace nortenia.Helpers
{
    /// <summary>
    /// Context log message
    /// </summary>
    public enum ContextLog
    {
        /// <summary>
        /// Information
        /// </summary>
        Information,
        /// <summary>
        /// Verbose
        /// </summary>
        Verbose,
        /// <summary>
        /// Warning
        /// </summary>
        Warning,
        /// <summary>
        /// Debug
        /// </summary>
        Debug,
        /// <summary>
        /// Error
        /// </summary>
        Error
    }
}
