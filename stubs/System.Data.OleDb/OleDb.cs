// Stand-in for the Access database engine's OLE DB provider (System.Data.OleDb with
// Microsoft.Ace.OLEDB.12.0), which does not run here. It holds only the members that the data
// layer calls and hands its SQL to SQLite through Microsoft.Data.Sqlite.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private readonly string file;
        internal readonly SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            file = new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"].ToString();
            sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false }.ToString());
        }

        /// <summary>
        /// A database file that does not exist yet is made from the schema script beside it,
        /// of the same name with .sql.
        /// </summary>
        public void Open()
        {
            string schema = File.Exists(file) ? null : File.ReadAllText(Path.ChangeExtension(file, ".sql"));
            sqlite.Open();
            if (schema != null)
            {
                using (SqliteCommand command = new SqliteCommand(schema, sqlite))
                    command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            sqlite.Dispose();
        }
    }

    public class OleDbCommand
    {
        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        /// <summary>
        /// Access joins text with +, SQLite with ||; the data layer's SQL uses + for nothing else.
        /// </summary>
        internal SqliteCommand ToSqlite()
        {
            SqliteCommand command = new SqliteCommand(CommandText.Replace("+", "||"), Connection.sqlite);
            foreach (OleDbParameter parameter in Parameters.items)
                command.Parameters.AddWithValue(parameter.name, parameter.Value ?? DBNull.Value);
            return command;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
                return command.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(ToSqlite().ExecuteReader(behavior));
        }
    }

    public class OleDbParameter
    {
        internal readonly string name;

        public OleDbParameter(string name, object value)
        {
            this.name = name;
            Value = value;
        }

        public object Value { get; set; }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter this[string name]
        {
            get { return items.Find(parameter => parameter.name == name); }
        }

        public OleDbParameter Add(OleDbParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            return Add(new OleDbParameter(name, value));
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Close()
        {
            reader.Close();
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>
        /// Opens the connection itself, as OLE DB's adapter does; the caller's using closes it.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            SelectCommand.Connection.Open();
            using (SqliteDataReader reader = SelectCommand.ToSqlite().ExecuteReader())
                dataTable.Load(reader);
            return dataTable.Rows.Count;
        }
    }
}
