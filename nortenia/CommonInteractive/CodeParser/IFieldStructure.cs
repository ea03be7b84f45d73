/*
 * Extends the member node contract with settable modifier flags for a field, and with a Type that
 * is itself a member node rather than a System.Type.
 */
using System;
using nortenia.CommonInteractive.CodeParser;

namespace nortenia.CommonInteractive.CodeParser
{
    public interface IFieldStructure : IMemberStructure
    {
        #region Property IsConstant
        bool IsConstant { get; set; }
        #endregion

        #region Property IsIndexer
        bool IsIndexer { get; set; }
        #endregion

        #region Property IsReadonly
        bool IsReadonly { get; set; }
        #endregion

        #region Property IsStatic
        bool IsStatic { get; set; }
        #endregion

        #region Property IsVolatile
        bool IsVolatile { get; set; }
        #endregion

        #region Property Type
        /// <summary>
        /// The field's type is another member node, so it carries its own name, key and collection
        /// of child nodes.
        /// </summary>
        IMemberStructure Type { get; set; }
        #endregion
    }
}
