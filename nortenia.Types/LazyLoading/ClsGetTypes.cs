/*
 * ResolveWorker scopes a ResolveAssembly handler to a block of work: it attaches the handler on
 * construction and detaches it on Dispose. ClsGetTypes wraps each reflection request in such a
 * scope. RefreshFiles walks the static Directories list, adds a Directory entry per path to an
 * stLDirectories table and refreshes its files. It merges the ListExceptions thrown along the way
 * into one, raised at the end.
 */
namespace nortenia.Types.LazyLoading
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Collections;

    public class ResolveWorker : IDisposable
    {
        private ResolveAssembly resolver;

        public ResolveWorker(ResolveAssembly resolver)
        {
            this.resolver = resolver;
            resolver.Start();
        }

        public void Dispose()
        {
            // Start and Stop share one flag per resolver, so with nested workers on the same
            // resolver the inner Dispose detaches the handler for the outer block as well.
            this.resolver.Stop();
        }
    }

    [Serializable]
    public class ClsGetTypes : IGetTypes, IDisposable
    {

        public ResolveAssembly Resolver { get; private set; }

        public ClsGetTypes()
        {
            Resolver = new ResolveAssembly();
        }

        #region IGetTypes Members

        public void Dispose()
        {
            Resolver.Stop();
        }

        /// <summary>
        /// Iterator: the resolver is attached when enumeration begins and detached when it ends or
        /// the enumerator is disposed, not when the method is called.
        /// </summary>
        public IEnumerable<Type> GetTypes(System.Reflection.Assembly assembly)
        {
            
            using (new ResolveWorker(Resolver))
            {
                foreach (var type in assembly.GetTypes())
                {
                    yield return type;
                }
            }
        }
        
        public Type GetType(string type)
        {
            using (new ResolveWorker(Resolver))
            {
                return Type.GetType(type);
            }
        }

        /// <summary>
        /// Runs the callback with the resolver attached, so the handler can answer assembly loads
        /// the callback triggers.
        /// </summary>
        public T GetObject<T>(Func<T> act)
        {
            using (new ResolveWorker(Resolver))
            {
                return act.Invoke();
            }
        }

        public void ExecuteObject(Action act)
        {
            using (new ResolveWorker(Resolver))
            {
                act.Invoke();
            }
        }
        #endregion
         
        /// <summary>
        /// A null table is replaced by a new one bound to this instance, and each path not yet
        /// present is added before its files are refreshed.
        /// </summary>
        public stLDirectories RefreshFiles(stLDirectories dirs)
        {
            ListException exception = null;
            using (new ResolveWorker(Resolver))
            {
                if (dirs == null)
                {
                    dirs = new stLDirectories(this);
                }

                foreach (DirectoryInfo item in Directories)
                {
                    if (!dirs.ContainsKey(item.FullName))
                    {
                        dirs.Add(item);
                    }
                    try
                    {
                        // A BadImageFormatException from one directory is ignored and the loop
                        // continues; ListExceptions are merged, e.g. two failing directories give
                        // one exception holding both lists.
                        dirs[item.FullName].RefrehFile();
                    }

                     
                    catch (BadImageFormatException)
                    {
                    }

                    catch (ListException ex)
                    {
                        // The first ListException caught serves as the accumulator, and later ones
                        // are appended to it.
                        if (exception == null)
                        {
                            exception = ex;
                        }
                        else
                        {
                            foreach (var exc in ex)
                            {
                                exception.Add(exc);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                }
            }

            // Thrown only after the resolver is detached and every directory has been processed;
            // the caller then does not receive the table.
            if (exception != null)
            {
                throw exception;
            }

            return dirs;
            
        }
        /// <summary>
        /// Static, so all instances and every ResolveAssembly share one search list; RefreshFiles
        /// enumerates it, so it must be set first.
        /// </summary>
        public static TableCollection<DirectoryInfo, string> Directories { get; set; }
    }
}
