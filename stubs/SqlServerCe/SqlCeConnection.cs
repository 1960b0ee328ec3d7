// A stand-in for SQL Server CE's SqlCeConnection: opens the file named by Data Source as an
// SQLite database through Mono.Data.Sqlite. The ssce: options of the connection string are dropped.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = "";

        internal readonly SqliteConnection Inner = new SqliteConnection();

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                // SQL CE does not make a missing database on Open, so neither does this.
                DbConnectionStringBuilder sqlite = new DbConnectionStringBuilder();
                foreach (string part in connectionString.Split(';'))
                {
                    int eq = part.IndexOf('=');
                    if (eq < 0)
                    {
                        continue;
                    }
                    string key = part.Substring(0, eq).Trim();
                    if (key.Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    {
                        // Every key other than Data Source is dropped, so a password in the string
                        // is not applied to the file.
                        sqlite["Data Source"] = part.Substring(eq + 1).Trim();
                    }
                }
                sqlite["FailIfMissing"] = "True";
                Inner.ConnectionString = sqlite.ConnectionString;
            }
        }

        public override string Database
        {
            get { return Inner.Database; }
        }

        public override string DataSource
        {
            get { return Inner.DataSource; }
        }

        public override string ServerVersion
        {
            // Reports the SQLite library's version, not a SQL Server CE version.
            get { return Inner.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return Inner.State; }
        }

        public override void Open()
        {
            Inner.Open();
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand((string)null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // Gives Mono.Data.Sqlite's transaction object rather than a SqlCeTransaction as SQL
            // Server CE does.
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
