/*
 * Checks a named file for a Boolean result, reports an error count and raises events carrying
 * CheckConfigEventArgs.
 */
using System;

namespace nortenia.CommonInteractive.Config
{
    public interface ICheckConfig
    {
        Boolean Check(String filename);

        int Errors { get; }

        event EventHandler<CheckConfigEventArgs> Events;
    }
}
