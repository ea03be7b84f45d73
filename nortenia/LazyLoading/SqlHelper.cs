/*
 * Runs a stored procedure or a text command on an already open SqlConnection and returns rows, an
 * affected-row count or a single value. Each method checks the connection state, builds a
 * SqlCommand with the chosen CommandType and adds the caller's parameters to it. Both row readers
 * are iterators, so nothing runs, not even the open check, until enumeration starts. The
 * connection must stay open until the sequence is finished or disposed, and that also closes the
 * reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Reflection;

namespace nortenia.LazyLoading
{
    public static class SqlHelper
    {
        /// <summary>
        /// Execute une procedure stockee et retourne chaque ligne
        /// dans une instance de T
        /// (chaque colonne est affectee a la propriete du meme nom)
        /// </summary>
        /// <param name="conn">une connexion ouverte</param>
        /// <param name="CmdSql">le nom de la procedure stockee</param>
        /// <param name="parameters">vides ou params SqlParameter[] param </param>
        /// <returns>IEnumerable of class T</returns>
        public static IEnumerable<T> GetDb<T>(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters) where T : new()
        {
            Type cl = typeof(T);

            if (conn.State != System.Data.ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");

            using (SqlCommand Cmd = new SqlCommand(CmdSql, conn))
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // params yields an empty array when no parameters are given; this check covers a
                // caller passing null explicitly.
                if (parameters != null)
                {
                    Cmd.Parameters.AddRange(parameters.ToArray());
                }

                using (SqlDataReader Reader = Cmd.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        // One fresh instance per row, built by the parameterless constructor that
                        // the new() constraint requires.
                        T row = new T();

                        for (int i = 0; i < Reader.FieldCount; i++)
                        {
                            string name = Reader.GetName(i);
                            // A NULL column gives null, so a value-typed property gets its default.
                            object value = Reader.IsDBNull(i) ? null : Reader[i];
                            // GetProperty matches the column name case-sensitively against public
                            // properties; a column with no such property leaves prop null, and the
                            // call below throws. Values are not converted, so a bigint column
                            // needs a long property, not an int.
                            PropertyInfo prop = cl.GetProperty(name);
                            prop.SetValue(row, value, null);
                        }
                       
                        // Rows are yielded while the reader stays open, so no other command can
                        // run on this connection mid-enumeration unless multiple active result
                        // sets are enabled.
                        yield return row;

                    }
                }
            }
        }

        public static int ExecuteQuery(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters)
        {
            if (conn.State != System.Data.ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");

            using (SqlCommand Cmd = new SqlCommand(CmdSql, conn))
            {
                // Text means CmdSql is the SQL itself, not a stored-procedure name as in the other
                // methods.
                Cmd.CommandType = System.Data.CommandType.Text;

                if (parameters != null)
                {
                    Cmd.Parameters.AddRange(parameters.ToArray());
                }

                // ExecuteNonQuery returns the rows affected by INSERT, UPDATE and DELETE, and -1
                // for other statements or when SET NOCOUNT ON is in effect.
                return Cmd.ExecuteNonQuery();

            }
        }

        public static int ExecuteProcStock(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters)
        {
            if (conn.State != System.Data.ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");

            using (SqlCommand Cmd = new SqlCommand(CmdSql, conn))
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;

                if (parameters != null)
                {
                    Cmd.Parameters.AddRange(parameters.ToArray());
                }

                return Cmd.ExecuteNonQuery();

            }
        }

        public static IEnumerable<Dictionary<string, object>> GetDb(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters)
        {
            if (conn.State != System.Data.ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");

            using (SqlCommand Cmd = new SqlCommand(CmdSql, conn))
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;

                if (parameters != null)
                {
                    Cmd.Parameters.AddRange(parameters.ToArray());
                }

                using (SqlDataReader Reader = Cmd.ExecuteReader())
                {
                    while (Reader.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>();

                        for (int i = 0; i < Reader.FieldCount; i++)
                        {
                            string name = Reader.GetName(i);
                            // Unlike the typed reader, a NULL column stays as DBNull.Value here
                            // instead of becoming null.
                            object value = Reader[i];
                            // Add throws on a second column with the same name, so every column in
                            // the result needs a distinct name; keys compare case-sensitively.
                            row.Add(name, value);
                        }
                        yield return row;

                    }
                }
            }
        }

        /// <summary>
        /// Recupere une valeur pour un champs d'une table integer bigint ...
        ///  UPDATE Table_1
        //SET   Column_1 = @Variable_1 
        //      OUTPUT INSERTED.Column_1 INTO @MyTableVar
        //  http://technet.microsoft.com/fr-fr/library/ms177564.aspx
        /// </summary>
        public static T GetDbScalarStoredProcedure<T>(this SqlConnection conn, string CmdSql, params SqlParameter[] parameters)
        {
            if (conn.State != System.Data.ConnectionState.Open)
                throw new Exception("la Connexion n'est pas ouverte.");

            using (SqlCommand Cmd = new SqlCommand(CmdSql, conn))
            {
                Cmd.CommandType = System.Data.CommandType.StoredProcedure;

                if (parameters != null)
                {
                    Cmd.Parameters.AddRange(parameters.ToArray());
                }
                // ExecuteScalar gives the first column of the first row, null when there are no
                // rows, and DBNull for a SQL NULL; both map to default(T).
                object value = Cmd.ExecuteScalar();
                // The cast unboxes without conversion, so T must be the column's exact CLR type:
                // an int column read as long throws InvalidCastException.
                T result = (value == null || value is DBNull) ? default(T) : (T)value;
                return result;

            }
        }

    }
}
