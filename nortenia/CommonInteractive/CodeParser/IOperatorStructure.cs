/*
 * A member node for an operator that adds only a settable Type node.
 */
using System;
using nortenia.CommonInteractive.CodeParser;

namespace nortenia.CommonInteractive.CodeParser
{
    public interface IOperatorStructure : IMemberStructure
    {
        #region Property Type
        IMemberStructure Type { get; set; }
        #endregion
    }
}
