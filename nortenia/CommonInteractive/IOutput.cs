/*
 * Writes exceptions, plain messages and messages formatted with params arguments, with or without
 * a line end, and can also write an empty line.
 */
using System;

namespace nortenia.CommonInteractive
{
	public interface IOutput
    {
        void Write(Exception ex);
        void Write(String message);
        void WriteLine(String message);
        void Write(String message, params object[] args);
        void WriteLine(String message, params object[] args);
        void EmptyLine();
   }
}
