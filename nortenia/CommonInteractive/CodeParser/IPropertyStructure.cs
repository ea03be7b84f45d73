/*
 * Adds property modifier flags and a Type node to the member node contract. The flag set matches
 * the method contract's, except that it has no IsExternal.
 */
using System;
using nortenia.CommonInteractive.CodeParser;

namespace nortenia.CommonInteractive.CodeParser
{
    public interface IPropertyStructure : IMemberStructure
    {
        #region Property IsAbstract
        bool IsAbstract { get; set; }
        #endregion

        #region Property IsFinal
        bool IsFinal { get; set; }
        #endregion

        #region Property IsIndexer
        /// <summary>
        /// Indexers are marked by this flag here, as they are in the field and method contracts.
        /// </summary>
        bool IsIndexer { get; set; }
        #endregion

        #region Property IsNew
        bool IsNew { get; set; }
        #endregion

        #region Property IsOverride
        bool IsOverride { get; set; }
        #endregion

        #region Property IsStatic
        bool IsStatic { get; set; }
        #endregion

        #region Property IsVirtual
        bool IsVirtual { get; set; }
        #endregion

        #region Property Type
        IMemberStructure Type { get; set; }
        #endregion
    }
}
