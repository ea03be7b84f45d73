/*
 * Declares Load from a file name, a default name, and a GenerateSection that returns nothing.
 */
using System;

namespace nortenia.CommonInteractive.Config
{
    public interface IGenerate : IBase
    {
        void Load(String filename);
        String DefaultName { get; set; }
        void GenerateSection();
    }
}
