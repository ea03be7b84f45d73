/*
 * Checks every connection string in an XML configuration file by trying to open it. An attribute
 * counts as a connection string when its value contains "data source", ignoring case. The value is
 * parsed with the builder named by the providerName attribute on the same element, then a
 * connection is opened and closed. Each outcome raises Event, failures are logged and counted in
 * Errors, and the handler's Cancel answer is copied into the parser so the XML walk stops.
 */
using System;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Data.OracleClient;
using System.Data.EntityClient;

namespace nortenia.CommonInteractive.Config.Check
{
  [Guid("8EF7E48F-14C4-4152-9C03-F484DE92F7BC")]
  [Description("find all connexion string and evaluate.")]
  [DisplayName("Check Connection string")]
  public class CheckConnexionString: CheckConfig
  {
    private const string PatternDataSource = @"data source";
    private const string providerNameSqlClient = "System.Data.SqlClient";
    private const string providerNameSqlEntityClient = "System.Data.EntityClient";
    private const string providerNameOracleClient = "System.Data.OracleClient";
    private const string providerNameOdbc = "System.Data.Odbc";
    private const string providerNameOleDb = "System.Data.OleDb";
    /// <summary>
    /// This is a substring match anywhere in the value, so "Data Source=srv;Initial Catalog=db"
    /// qualifies, as would any other attribute containing the phrase.
    /// </summary>
    static Regex TestConnectionString = new Regex(PatternDataSource, RegexOptions.IgnoreCase);


    public override bool Check(string filename)
    {
      var root = GetXElement(filename);

      // Only an attribute test is given, so elements themselves are not tested. The result is true
      // only when no checked attribute failed.
      return parser.Visit(root, item=>CheckAttribute(item));
    }
    AnalyzeXml parser = new AnalyzeXml();
    bool CheckAttribute(XAttribute attr)
    {
      bool found = true;
      string value = attr.Value;
      if (TestConnectionString.IsMatch(value) == false)
        return found;
      var path = GetPath(attr.Parent);
      var providerAttribute = attr.Parent.Attribute("providerName");
      var providerName = providerAttribute != null ? providerAttribute.Value : null;
      // A missing or empty providerName is handled as SqlClient.
      if (string.IsNullOrEmpty(providerName))
        providerName = providerNameSqlClient;
      DbConnection conn = default(DbConnection);
      try
      {
        // EntityClient strings are only parsed by the builder. conn stays null, so no open is
        // attempted and no success event is raised for them.
        if (providerName == providerNameSqlEntityClient)
        {
          var esb = new EntityConnectionStringBuilder(value);
          value = esb.ConnectionString;
        }
        else if (providerName == providerNameSqlClient)
        {
          var scsb = new SqlConnectionStringBuilder(value);
          conn = new SqlConnection(scsb.ConnectionString);
        }
        else if (providerName == providerNameOracleClient)
        {
          var ocsb = new OracleConnectionStringBuilder();
          ocsb.ConnectionString = value;
          conn = new OracleConnection(ocsb.ConnectionString);
        }
        else if (providerName == providerNameOdbc)
        {
          var osb = new OdbcConnectionStringBuilder(value);
          conn = new OdbcConnection(osb.ConnectionString);
        }
        else if (providerName == providerNameOleDb)
        {
          var olesb = new OleDbConnectionStringBuilder(value);
          conn = new OleDbConnection(olesb.ConnectionString);
        }
        else
        {

          // An unknown provider is logged and counted as an error without raising an event.
          Log.WriteLine("Path : " + path + "/[" + attr.Name + "]");
          Log.WriteLine("the provider type is wrong or not implemented");
          found = false;
          Errors++;
          return found;
        }
      }
      catch (Exception ex)
      {
        // Here the builder or the connection constructor rejected the string. Cancel may have been
        // set by the handler, so it is passed to the parser to skip the remaining nodes.
        Event(path, attr.Name.ToString(), ex, value, Status.Exception);
        parser.Cancel = Cancel;
        Log.WriteLine("Path : " + path + "/[" + attr.Name + "]");
        Log.WriteLine("Error on the connection string");
        Log.WriteLine(ex.Message);
        found = false;
        Errors++;
        return found;
      }
      try
      {
        if (conn != null)
        {
          // Opening and then closing is the success test. Any failure to reach or log in to the
          // server lands in the catch below.
          conn.Open();
          conn.Close();
          Event(path, attr.Name.ToString(), null, value, Status.Successfull);
          parser.Cancel = Cancel;
        }
      }
      catch (Exception ex)
      {
        Event(path, attr.Name.ToString(), ex, value, Status.Exception);
        parser.Cancel = Cancel;
        Log.WriteLine("Path : " + path + "/[" + attr.Name + "]");
        Log.WriteLine("Error on the connection string");
        Log.WriteLine(ex.Message);
        found = false;
        Errors++;
      }
      return found;
    }
  }
}
