namespace nortenia.Editor.Configuration
{
    /// <summary>
    /// Settings of the running editor.
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// True once the control has been started to edit a file.
        /// </summary>
        public static bool ModeEdit { get; set; }
    }
}
