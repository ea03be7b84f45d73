using System;
using System.Threading;

namespace nortenia.Collections
{
    /// <summary>
    /// Busy counter: Enter counts up, Dispose counts down, Busy while the count is above zero.
    /// </summary>
    public class Monitoring : IDisposable
    {
        int _busyCount;

        public void Enter()
        {
            Interlocked.Increment(ref _busyCount);
        }

        public void Dispose()
        {
            Interlocked.Decrement(ref _busyCount);
        }

        public bool Busy
        {
            get { return _busyCount > 0; }
        }
    }
}
