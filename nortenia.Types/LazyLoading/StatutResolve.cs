namespace nortenia.Types.LazyLoading
{
    /// <summary>
    /// What became of an assembly resolve request.
    /// </summary>
    public enum StatutResolve
    {
        None,
        Success
    }
}
