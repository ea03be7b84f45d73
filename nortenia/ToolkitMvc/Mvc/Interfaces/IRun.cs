namespace ToolkitMvc.Mvc.Interfaces
{
    /// <summary>
    /// Simple method to return a id in string format (like ! HomeController!)
    /// </summary>
    public interface IRun
    {
        /// <summary>
        /// 'Run' Method
        /// </summary>
        string Run(string param);
    }
}
