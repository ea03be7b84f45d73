using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Globalization;
using nortenia.Configuration;

namespace nortenia.Databases
{
    public static class EntityHelper
    {
        /// <summary>
        /// Crée un objet EntityConnection qui représente la connexion a la source bdd du modèle entité en cours utilisation.
        /// </summary>
        /// <param name="modelname">nom du model e nuitilisation</param>
        /// <param name="connectionString">chaine de connexion a une source de données</param>
        /// <param name="providerName">nom du provider disponible</param>
        /// <returns>Un objet EntityConnection que vous pouvez éventuellement utiliser dans un EntityContext. </returns>
        public static EntityConnection BuidConnection(string modelname, string connectionString, string providerName = "System.Data.SqlClient")
        {
            // Parsing through SqlConnectionStringBuilder throws early on a malformed connection
            // string.
            var sqlBuilder = new SqlConnectionStringBuilder(connectionString);

            var entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = providerName;
            entityBuilder.ProviderConnectionString = sqlBuilder.ToString();
            entityBuilder.Metadata = string.Format(CultureInfo.CurrentCulture, @"res://*/{0}.csdl|res://*/{0}.ssdl|res://*/{0}.msl", modelname);

            // A copy without the password is built only for the console output, so the secret is
            // not written out.
            var logSqlBuilder = new SqlConnectionStringBuilder(sqlBuilder.ToString());
            logSqlBuilder.Remove("Password");
            var logBuilder = new EntityConnectionStringBuilder(entityBuilder.ToString());
            logBuilder.ProviderConnectionString = logSqlBuilder.ToString();
            Console.WriteLine(logBuilder.ToString());
            // Opens and closes a throwaway connection to surface access problems here rather than
            // at first query.
            try
            {
                using (var conn = new EntityConnection(entityBuilder.ToString()))
                {
                    conn.Open();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Database is not accesible. Check your rights access." + ex.Message, ex);
            }
            // A fresh connection is returned unopened; the caller owns it and must dispose it.
            return new EntityConnection(entityBuilder.ToString());
        }
    }
}
