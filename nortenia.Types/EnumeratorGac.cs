/*
 * Enumerates the names reported by an AssemblyCacheEnum and wraps each one in an
 * AssemblyDescription. The source is created lazily on the first MoveNext, and Reset or Dispose
 * drop it, so the next MoveNext starts a fresh pass.
 */
namespace nortenia.Types
{
    using System.Collections.Generic;

    public class EnumeratorGac : IEnumerator<AssemblyDescription>
    {
        private AssemblyCacheEnum cache;

        private AssemblyDescription _current;

        public EnumeratorGac()
        {
        }

        public AssemblyDescription Current { get { return _current; } }

        object System.Collections.IEnumerator.Current { get { return _current; } }

        public void Dispose()
        {
            this.cache = null;
        }

        public bool MoveNext()
        {
            if (this.cache == null)
            {
                cache = new AssemblyCacheEnum(null);
            }

            var name = cache.GetNextAssembly();

            // A null or empty name ends the enumeration, and Current keeps the last description it
            // held.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            
            _current = new AssemblyDescription(name);
            return true;
         }

        public void Reset()
        {
            cache = null;
        }
    }
}
