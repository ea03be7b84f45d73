/*
 * Extension methods on an already opened SqlConnection that run a command and map the result rows
 * to objects or dictionaries, return an affected-row count, or return one scalar. Each method
 * first checks the connection state. It then builds a SqlCommand from CmdSql, taken as either a
 * stored procedure name or raw SQL, attaches the caller's parameters, and disposes the command
 * when done. The two row readers are iterators, so their query only runs when the sequence is
 * enumerated, and the connection must stay open until enumeration ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace nortenia.Helpers
{
    public static class SqlHelper
    {
        /// <summary>
        /// Maps each row to a new T by setting, for every column, the public property of T with the
        /// same name. Every column name must therefore match a property whose type accepts that
        /// column's value, since GetProperty returns null when no property matches. Because of
        /// yield, the open-state check and the query only run on the first MoveNext. The reader and
        /// command are disposed when enumeration finishes or the enumerator is disposed.
        /// </summary>
        public static IEnumerable<T> GetDb<T>(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters) where T: new()
        {
            var type = typeof(T);
            if (conn.State != ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");
            using (SqlCommand cmd = new SqlCommand(CmdSql, conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                if (parameters != null)
                    cmd.Parameters.AddRange(parameters.ToArray());
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        T item = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = reader.GetName(i);
                            object value = reader.IsDBNull(i) ? null : reader[i];
                            PropertyInfo info = type.GetProperty(name);
                            // A NULL column gives null, so a value-typed property gets its default.
                            info.SetValue(item, value, null);
                        }
                        yield return item;
                    }
            }
        }

        /// <summary>
        /// Runs CmdSql as raw SQL text and returns ExecuteNonQuery's count of affected rows, which
        /// is -1 for statements that affect none.
        /// </summary>
        public static int ExecuteQuery(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters)
        {
            if (conn.State != ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");
            using (SqlCommand cmd = new SqlCommand(CmdSql, conn))
            {
                cmd.CommandType = CommandType.Text;

                if (parameters != null)
                    cmd.Parameters.AddRange(parameters.ToArray());

                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same as ExecuteQuery, except that CmdSql is taken as a stored procedure name.
        /// </summary>
        public static int ExecuteProcStock(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters)
        {
            if (conn.State != ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");
            using (SqlCommand cmd = new SqlCommand(CmdSql, conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                if (parameters != null)
                    cmd.Parameters.AddRange(parameters.ToArray());

                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Untyped counterpart of GetDb&lt;T&gt; that turns each row into a dictionary keyed by
        /// column name, and is lazy in the same way. Unlike the typed overload, NULL columns stay
        /// as DBNull.Value here. Two columns with the same name make Add throw.
        /// </summary>
        public static IEnumerable<Dictionary<string, object>> GetDb(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters)
        {
            if (conn.State != ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");
            using (SqlCommand cmd = new SqlCommand(CmdSql, conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                if (parameters != null)
                    cmd.Parameters.AddRange(parameters.ToArray());
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        Dictionary<string, object> item = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = reader.GetName(i);
                            object value = reader[i];
                            item.Add(name, value);
                        }
                        yield return item;
                    }
            }
        }

        /// <summary>
        /// A null scalar or a NULL column value becomes default(T).
        /// </summary>
        public static T GetDbScalarStoredProcedure<T>(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters)
        {
            if (conn.State != ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");
            using (SqlCommand cmd = new SqlCommand(CmdSql, conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                if (parameters != null)
                    cmd.Parameters.AddRange(parameters.ToArray());
                var result = cmd.ExecuteScalar();
                // The cast unboxes, so a non-null result must be exactly of type T: an int result
                // read as long throws InvalidCastException.
                return (T)(Equals(result, null) || result is DBNull ? default(T) : result);
            }
        }
    }
}
