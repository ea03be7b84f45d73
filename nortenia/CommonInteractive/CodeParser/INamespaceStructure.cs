/*
 * A member node that can also report its namespace as text.
 */
using System;
using nortenia.CommonInteractive.CodeParser;

namespace nortenia.CommonInteractive.CodeParser
{
    public interface INamespaceStructure : IMemberStructure
    {
        #region Method GetNamespace
          String GetNamespace();
        #endregion
    }
}
