/*
 * Lists the SQL Server instances visible on the network and, for a chosen server, the databases
 * that contain an IrisVersion table. GetSqlServers turns each row of the data-source enumeration
 * into a "server\instance" string through GetServerName. GetDatabases builds an sa login from a
 * connection mode and reads every database name from master. It then probes each database for the
 * IrisVersion table on the same open connection. Both methods return their names sorted.
 */
namespace Panels {
    using System;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using System.Collections.Generic;

    public static class DatabaseEnumerator {

        /// <summary>
        /// Captured when the class is first used; it is the culture used to format the probe query
        /// and to convert its count.
        /// </summary>
        private static IFormatProvider cc = System.Threading.Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// Column positions in the table returned by SqlDataSourceEnumerator.GetDataSources.
        /// </summary>
        private const int SERVER_NAME = 0;
        private const int INSTANCE_NAME = 1;
        private const int IS_CLUSTERED = 2;
        private const int VERSION = 3;

        /// <summary>
        /// Returns an array of strings containing those SQL Servers that can be seen 
        /// on the network, sorted alphabetically by server name.
        /// </summary>
        public static string[] GetSqlServers() {
            DataTable dt = SqlDataSourceEnumerator.Instance.GetDataSources();
            List<string> servers = new List<string>(dt.Rows.Count);

            foreach (DataRow r in dt.Rows) {
                // A row with an empty server name throws here, so one bad row aborts the whole
                // listing.
                string serverName = GetServerName(r);
                servers.Add(serverName);
            }

            servers.Sort();
            return servers.ToArray();
        }

        /// <summary>
        /// Returns an array of strings containing the names of the IRIS databases for a
        /// given server, sorted alphabetically.
        /// </summary>
        public static string[] GetDatabases(string server, int connectionMode, string password) {
            string pwd = string.Empty;

            // Mode 0 gives an empty password, mode 1 a fixed one and mode 2 the caller's. Any
            // other value throws before a connection is attempted.
            switch (connectionMode) {
                case 0:
                    // No authentication
                    pwd = string.Empty;
                    break;
                case 1:
                    // IRIS authentication
                    pwd = "<IRIS_SA_PASSWORD>";
                    break;
                case 2:
                    // SQL authentication
                    pwd = password;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("The value '" + connectionMode + "' was not a valid connectionMode.");
            }

            // Logs in as sa against master without pooling. The password and data source are
            // filled in afterwards, with null treated as empty.
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder("pooling=false;user id=sa;persist security info=False;initial catalog=master;");
            csb.Password = pwd ?? string.Empty;
            csb.DataSource = server ?? string.Empty;
            string connString = csb.ConnectionString;

            SqlConnection conn = new SqlConnection(connString);
            List<string> dbs = new List<string>();
            
            try {
                conn.Open();
                if (conn.State != ConnectionState.Open) {
                    throw new System.Data.DataException("Could not connect to server '" + server + "'.");
                }
                else {
                    // All names are gathered and the reader is closed before probing, because the
                    // same connection then runs the per-database queries.
                    List<string> allDbList = new List<string>();
                    string sql = "SELECT name from sysdatabases ORDER BY name";
                    SqlCommand cmd = new SqlCommand(sql, conn);

                    // First, accumulate all db names
                    using (SqlDataReader reader = cmd.ExecuteReader()) {
                        while (reader.Read()) { 
                           string db = reader.GetString(0);
                           allDbList.Add(db);
                        }
                    }

                    // Now, see if it's an IRIS db               
                    string chkSql = "SELECT COUNT(*) FROM [{0}].sys.tables WHERE name='IrisVersion'";
                    SqlCommand chkCmd = null;

                    foreach (string db in allDbList) {
                        // IrisVersion table = Iris system tables
                        try {
                            // Doubling "]" keeps a name such as a]b inside the brackets as [a]]b].
                            chkCmd = new SqlCommand(string.Format(cc, chkSql, db.Replace("]", "]]")), conn);
                            object obj = chkCmd.ExecuteScalar();
                            // A count of 0 gives false and any nonzero count gives true.
                            bool b = Convert.ToBoolean(obj, cc);

                            if (b) {
                                dbs.Add(db);
                            }
                        }
                        catch (SqlException) {
                        }
                    }
                }
            }
            finally {
                // Closes the connection only if it reached the open state.
                if (conn != null && conn.State == ConnectionState.Open) {
                    conn.Close();
                }
            }

            dbs.Sort();
            return dbs.ToArray();
        }

        private static string GetServerName(DataRow row) {
            // DBNull, null and empty text all count as a missing server name.
            if (row.IsNull(SERVER_NAME) || row[SERVER_NAME] == null || string.IsNullOrEmpty(row[SERVER_NAME].ToString())) {
                throw new NoNullAllowedException("A null value was found for the server name.");
            }

            // Create the Server\instance name
            string serverName = row[SERVER_NAME].ToString();
            if (!row.IsNull(INSTANCE_NAME) && row[INSTANCE_NAME] != null &&
                !string.IsNullOrEmpty(row[INSTANCE_NAME].ToString())) {
                // For example, server HOST and instance SQLEXPRESS give HOST\SQLEXPRESS. A default
                // instance keeps the bare server name.
                serverName = serverName + @"\" + row[INSTANCE_NAME];
            }

            return serverName;
        }
    }
}
