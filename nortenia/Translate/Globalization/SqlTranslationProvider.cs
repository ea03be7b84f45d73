/*
 * Translates through a database, keeping an in-memory CultureList as a cache. Initialize must run
 * first, because it builds the entity connection that every load and Set opens. Get reads the
 * cache and, on a miss, loads from the store as much as the Cache setting selects. It then
 * re-reads the cache, and hands any remaining miss to StrategyDebug. Set writes through a stored
 * procedure and caches the row that the procedure returns.
 */
using nortenia.Configuration.Globalization;
using nortenia.Databases;
using nortenia.Translate;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.Objects;
using System.Linq;
using System.Web;

namespace nortenia.Translate.Globalization
{
    public class SqlTranslationProvider : TranslationProvider
    {
        /// <summary>
        /// The cache stays null until the first load or Set creates it, and Get skips the cache
        /// read while it is null.
        /// </summary>
        private CultureList _translations;
        /// <summary>
        /// The connection is assigned only in Initialize, and each TranslateEntities instance below
        /// is built on it.
        /// </summary>
        private System.Data.EntityClient.EntityConnection _conn;

        public SqlTranslationProvider()
        {
            ContextTranslation contextTranslation = new ContextTranslation();
            // The provider's DefaultContext is set to the context named "Common".
            contextTranslation.Context = "Common";
            DefaultContext = contextTranslation;
        }

        public override string Get(ContextTranslation context)
        {
            // MissingTranslation marks a miss; a stored value equal to it is treated as missing as
            // well.
            string translation = MissingTranslation;
            if (_translations != null)
                translation = _translations.Get(context.Culture, context.Context, context.Key, MissingTranslation);
            if (translation == MissingTranslation)
            {
                // For example, with Cache set to Context and "title" in "Common" not yet cached,
                // every "Common" row for all cultures is loaded, and the cache is then queried
                // again for the requested culture.
                switch (Cache)
                {
                    case nortenia.Configuration.Globalization.EnumCacheTranslation.NoCache:
                        translation = LoadSingle(context);
                        break;

                    case nortenia.Configuration.Globalization.EnumCacheTranslation.Culture:
                        translation = LoadCulture(context);
                        break;

                    case nortenia.Configuration.Globalization.EnumCacheTranslation.Context:
                        translation = LoadContext(context);
                        break;

                    // All loads the requested context through the same procedure that Context
                    // uses.
                    case nortenia.Configuration.Globalization.EnumCacheTranslation.All:
                        translation = LoadAll(context);
                        break;

                    // A Cache value outside the enum leaves the result missing, without querying
                    // the store.
                    default:
                        translation = MissingTranslation;
                        break;
                }
            }
            if (translation != MissingTranslation)
                return translation;
            // A translation that is still missing after the load is resolved by StrategyDebug,
            // with null parameters.
            return StrategyDebug(context, null);
        }

        private string LoadAll(ContextTranslation context)
        {
            if (_translations == null)
                _translations = new CultureList();
            using (TranslateEntities translateEntities = new TranslateEntities(_conn))
                _translations.Add(translateEntities.TranslateGetContext(context.Context).ToList());
            return _translations.Get(context.Culture, context.Context, context.Key, MissingTranslation);
        }

        private string LoadSingle(ContextTranslation context)
        {
            if (_translations == null)
                _translations = new CultureList();
            using (TranslateEntities translateEntities = new TranslateEntities(_conn))
            {
                // Only the first row is used, and it is cached under the culture, context and key
                // that the row itself carries.
                TranslateGet_Result translateGetResult = translateEntities.TranslateGet(context.Key, context.Context, context.Culture.ToString()).FirstOrDefault();
                if (translateGetResult == null)
                    return MissingTranslation;
                _translations.Set(translateGetResult.Culture, translateGetResult.Context, translateGetResult.Clef, translateGetResult.Value);
                return translateGetResult.Value;
            }
        }

        private string LoadContext(ContextTranslation context)
        {
            if (_translations == null)
                _translations = new CultureList();
            using (TranslateEntities translateEntities = new TranslateEntities(_conn))
            {
                // This loads the rows of the requested context for every culture.
                var list = translateEntities.TranslateGetContext(context.Context).ToList();
                _translations.Add(list);
            }
            return _translations.Get(context.Culture, context.Context, context.Key, MissingTranslation);
        }

        private string LoadCulture(ContextTranslation context)
        {
            if (_translations == null)
                _translations = new CultureList();
            using (TranslateEntities translateEntities = new TranslateEntities(_conn))
            {
                // This loads every context of the requested culture, so later misses in any
                // context of that culture are answered from the cache.
                var list = translateEntities.TranslateGetCulture(context.Culture.ToString()).ToList();
                _translations.Add(list);
            }
            return _translations.Get(context.Culture, context.Context, context.Key, MissingTranslation);
        }

        public override void Set(ContextTranslation context, string value)
        {
            if (_translations == null)
                _translations = new CultureList();
            using (TranslateEntities translateEntities = new TranslateEntities(_conn))
            {
                // The row returned by TranslateSet is cached, so the cache holds what the store
                // returned rather than the value that was passed in.
                TranslateGet_Result translateGetResult = translateEntities.TranslateSet(context.Key, context.Context, context.Culture.ToString(), value).FirstOrDefault();
                _translations.Add(translateGetResult);
            }
        }

        public override void Initialize(NameValueCollection config)
        {
            base.Initialize(config);
            // The config entry "connectionStringName" names a connectionStrings entry; its string
            // is both kept in ConnectionString and used to build the SqlClient entity connection.
            // An unknown name makes the indexer return null, and the ConnectionString access then
            // throws NullReferenceException.
            _conn = EntityHelper.BuidConnection("datas", this.ConnectionString = ConfigurationManager.ConnectionStrings[config["connectionStringName"]].ConnectionString, "System.Data.SqlClient");
        }

        public override void Close(bool save)
        {
        }

        /// <summary>
        /// This holds the raw connection string that Initialize read.
        /// </summary>
        public string ConnectionString { get; set; }
    }
}
