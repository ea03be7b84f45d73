using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using nortenia.Factories.Facades;
using nortenia.Helpers;

namespace nortenia.TraceLog
{
    public class TraceListenerDb : TraceListener
    {
        /// <summary>
        /// Instruction SQL utilisé pour la création de la table log dans la base cible
        /// </summary>
        public static string SqlCmdTableCreate =
            "CREATE TABLE [dbo].[TraceLogs]" +
            "(" +
            "[Id] [bigint] IDENTITY(1,1) NOT NULL, " +
            "[MessageLog] [ntext] NULL, " +
            "[ErrorLog] [datetime] NOT NULL," +
          " CONSTRAINT [PK_LogHistory] PRIMARY KEY CLUSTERED " +
            "(" +
            "[Id] ASC" +
            ")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]" +
            ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";

        /// <summary>
        /// Instruction SQL utilisé pour l'ajout des traces dans la table log dans la base cible
        /// </summary>
        public static string SqlCmd =
            "INSERT INTO [MyHome].[dbo].[TraceLogs]" +
            "([MessageLog], [ErrorLog]) VALUES (@texterror ,GETDATE())";

        public override void Write(string message)
        {
            Log(message);
        }

        public override void WriteLine(string message)
        {
            Log(message);
        }

        /// <summary>
        /// Write and WriteLine both insert one row per call, opening a "trace" context connection
        /// each time.
        /// </summary>
        private static void Log(string message)
        {
            // The registered IDbConnection for context "trace" must be a SqlConnection or the cast
            // throws.
            var connection = (SqlConnection) Factory.Delegate.GetInstanceForContext<IDbConnection>("trace");
            connection.Open();
            try
            {
                SqlHelper.ExecuteQuery(connection, SqlCmd, new SqlParameter("texterror", message));
            }
            finally
            {
                // Closed even when the insert throws, so the connection goes back to the pool.
                connection.Close();
            }
        }
    }
}
