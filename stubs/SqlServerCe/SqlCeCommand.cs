// A stand-in for SQL Server CE's SqlCeCommand: runs its SQL on SQLite through a Mono.Data.Sqlite
// command. [Bracketed] names and @name parameters mean the same in SQLite.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private SqlCeConnection connection;

        internal readonly SqliteCommand Inner;

        private readonly SqlCeParameterCollection parameters;

        public SqlCeCommand()
            : this((string)null, null)
        {
        }

        public SqlCeCommand(string commandText)
            : this(commandText, null)
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
            : this(new SqliteCommand(commandText), connection)
        {
        }

        internal SqlCeCommand(SqliteCommand inner, SqlCeConnection connection)
        {
            Inner = inner;
            parameters = new SqlCeParameterCollection(inner.Parameters);
            Connection = connection;
        }

        public override string CommandText
        {
            get { return Inner.CommandText; }
            set { Inner.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return Inner.CommandTimeout; }
            set { Inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return Inner.CommandType; }
            set { Inner.CommandType = value; }
        }

        public new SqlCeConnection Connection
        {
            get { return connection; }
            set
            {
                connection = value;
                Inner.Connection = value == null ? null : value.Inner;
            }
        }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Inner.Transaction; }
            // Accepts only a SqliteTransaction, the type BeginTransaction gives in this stub; SQL
            // Server CE takes its own SqlCeTransaction here.
            set { Inner.Transaction = (SqliteTransaction)value; }
        }

        public override bool DesignTimeVisible
        {
            get { return Inner.DesignTimeVisible; }
            set { Inner.DesignTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return Inner.UpdatedRowSource; }
            set { Inner.UpdatedRowSource = value; }
        }

        public override void Cancel()
        {
            Inner.Cancel();
        }

        public override void Prepare()
        {
            Inner.Prepare();
        }

        /// <summary>
        /// Gives a Mono.Data.Sqlite parameter, not a SqlCeParameter as SQL Server CE does, so code
        /// casting the result to SqlCeParameter fails here.
        /// </summary>
        protected override DbParameter CreateDbParameter()
        {
            return Inner.CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Inner.ExecuteScalar();
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            // SQL CE runs a command again while its earlier reader is still open; SQLite refuses
            // that on one command object, so each reader gets its own copy of the command.
            return new SqlCeDataReader(((SqliteCommand)Inner.Clone()).ExecuteReader(behavior));
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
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
