/*
 * Holds an instance of TO created at construction; TO needs a public parameterless constructor.
 */
using System;

namespace nortenia.Factories
{
    [Serializable]
    public class Rangement<TI, T, TO>
    {
        public TO instance;

        public Rangement()
        {
            instance = Activator.CreateInstance<TO>();
        }
    }
}
