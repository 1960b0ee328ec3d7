// A stand-in for SQL Server CE's SqlCeCommandBuilder: Mono.Data.Sqlite's command builder derives
// the INSERT, UPDATE and DELETE statements from the adapter's SELECT (which must return the
// primary key).
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommandBuilder
    {
        private readonly SqlCeDataAdapter adapter;

        private readonly SqliteCommandBuilder inner = new SqliteCommandBuilder();

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
        {
            this.adapter = adapter;
            inner.DataAdapter = new SqliteDataAdapter(adapter.SelectCommand.Inner);
            // SQL CE's builder also serves the adapter's deleted rows, which callers leave to it.
            adapter.DeleteCommand = new SqlCeCommand(inner.GetDeleteCommand(), adapter.SelectCommand.Connection);
        }

        public SqlCeCommand GetInsertCommand()
        {
            return new SqlCeCommand(inner.GetInsertCommand(), adapter.SelectCommand.Connection);
        }

        public SqlCeCommand GetUpdateCommand()
        {
            return new SqlCeCommand(inner.GetUpdateCommand(), adapter.SelectCommand.Connection);
        }
    }
}
