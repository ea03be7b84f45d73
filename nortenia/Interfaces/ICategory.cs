/*
 * Declares a settable category name.
 */
namespace nortenia.Interfaces
{
    public interface ICategory
    {
        string CategoryName { get; set; }
    }
}
