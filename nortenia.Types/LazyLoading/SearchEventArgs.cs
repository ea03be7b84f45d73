/*
 * Event argument type that carries no data beyond its EventArgs base.
 */
namespace nortenia.Types.LazyLoading
{
    using System;

    public class SearchEventArgs : EventArgs
    {

    }
}
