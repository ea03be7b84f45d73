/*
 * Adds the settable flags of a parameter (in, optional, out, params, this) and its Type node to
 * the member node contract.
 */
using System;
using nortenia.CommonInteractive.CodeParser;

namespace nortenia.CommonInteractive.CodeParser
{
    public interface IParameterStructure : IMemberStructure
    {
        #region Property IsIn
        bool IsIn { get; set; }
        #endregion

        #region Property IsOptional
        bool IsOptional { get; set; }
        #endregion

        #region Property IsOut
        bool IsOut { get; set; }
        #endregion

        #region Property IsParams
        bool IsParams { get; set; }
        #endregion

        #region Property IsThis
        bool IsThis { get; set; }
        #endregion

        #region Property Type
        /// <summary>
        /// The parameter's type is a member node, like the parameter itself.
        /// </summary>
        IMemberStructure Type { get; set; }
        #endregion
    }
}
