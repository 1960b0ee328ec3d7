using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace libCore.DataSources
{
    /// <summary>
    /// access parser
    /// </summary>
    public class AccessParser : IDisposable
    {
        private OleDbConnection connection = null;
        /// <summary>
        /// connection object
        /// </summary>
        public OleDbConnection Connection
        {
            get { return connection; }
        }

        private DataSet _targetDataSet = null;
        /// <summary>
        /// target dataSet
        /// </summary>
        public DataSet TargetDataSet
        {
            get { return _targetDataSet; }
            set { _targetDataSet = value; }
        }


        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="target">target dataSet</param>
        public AccessParser(DataSet target)
        {
            _targetDataSet = target;
        }

        /// <summary>
        /// constructor
        /// </summary>
        public AccessParser()
        {

        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="connectionString">connection string</param>
        public AccessParser(string connectionString)
        {
            CreateConnection(connectionString);
        }

        /// <summary>
        /// create connection
        /// </summary>
        /// <param name="connectionString">connection string</param>
        public void CreateConnection(string connectionString)
        {
            // A new connection always replaces the old one, which is closed and disposed first.
            if (connection != null)
                CleanConnection();

            connection = new OleDbConnection(connectionString);
        }

        /// <summary>
        /// remove table from target
        /// </summary>
        /// <param name="table">table to remove</param>
        /// <remarks>after remove all update to access are lost</remarks>
        public void RemoveTable(DataTable table)
        {
            // Only the in-memory table goes; the database is untouched.
            _targetDataSet.Tables.Remove(table);
        }

        /// <summary>
        /// get data from access database to dataTable
        /// </summary>
        /// <param name="tableName">name of table to get</param>
        /// <returns>data table</returns>
        public DataTable CreateDataTable(string tableName)
        {
            if (connection == null)
                throw new Exception(" connection is not initialized ");

            // Null, not an exception, means the table is not in the database.
            if (!CheckTableExists(tableName))
                return null;

            // Brackets inside the name are doubled so it stays one quoted identifier.
            OleDbCommand cm = new OleDbCommand(string.Format("SELECT * FROM [{0}]", tableName.Replace("]", "]]")), connection);
            connection.Open();
            // The reader is closed together with the connection; Fill below opens and closes the
            // connection itself.
            OleDbDataReader r = cm.ExecuteReader();
            connection.Close();
            DataTable dt;
            dt = new DataTable(tableName);
            OleDbDataAdapter da = new OleDbDataAdapter(cm);
            da.Fill(dt);
            // Adding throws if the DataSet already holds a table of this name, or if no target
            // DataSet was set.
            _targetDataSet.Tables.Add(dt);

            return dt;
        }

        /// <summary>
        /// update set from database
        /// </summary>
        /// <param name="table">updated table</param>
        public void Update(DataTable table)
        {
            try
            {
                // Commands are built from the database table's schema against this connection.
                OleDbCommandBuilder builder = new OleDbCommandBuilder(new OleDbDataAdapter(string.Format("SELECT * FROM [{0}]", table.TableName.Replace("]", "]]")), connection));
                OleDbDataAdapter adapter = new OleDbDataAdapter();
                adapter.UpdateCommand = builder.GetUpdateCommand();
                adapter.DeleteCommand = builder.GetDeleteCommand();
                adapter.InsertCommand = builder.GetInsertCommand();
                connection.Open();
                adapter.Update(table);
            }
            catch(Exception)
            {
                // Failures go on to the caller, so unsaved changes are not taken as saved.
                throw;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// heck if table exists
        /// </summary>
        /// <param name="tableName">name of table</param>
        /// <returns>true if table exists</returns>
        private bool CheckTableExists(string tableName)
        {
            this.connection.Open();
            // Restriction order is catalog, schema, table name, type; only user tables of type
            // "TABLE" count.
            DataTable dt = this.connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new Object[] { null, null, tableName, "TABLE" });
            this.connection.Close();
            return (dt.Rows.Count > 0);
        }

        /// <summary>
        /// clean data in connection
        /// </summary>
        private void CleanConnection()
        {
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
                connection = null;
            }
        }


        #region IDisposable Members

        public void Dispose()
        {
            // The field is not cleared, unlike CleanConnection, so the object keeps a disposed
            // connection.
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
            }
        }

        #endregion
    }
}
