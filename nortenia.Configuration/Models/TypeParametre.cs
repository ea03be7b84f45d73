namespace nortenia.Configuration.Models
{
    /// <summary>
    /// What an editor action passes to the method it runs.
    /// </summary>
    public enum TypeParametre
    {
        None,
        Invalid,
        Object,
        String,
        Item,
        Section,
        New,
        ConfigurationElement,
        /// <summary>
        /// The element section that the action belongs to.
        /// </summary>
        fieldElement
    }
}
