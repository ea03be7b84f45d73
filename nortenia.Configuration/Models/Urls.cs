namespace nortenia.Configuration.Models
{
    using System.Collections.Generic;


    /// <summary>
    /// Help links of a property.
    /// </summary>
    public class Urls : List<string>
    {
    }
}
