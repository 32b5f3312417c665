// Stand-in for System.Data.OleDb with the Microsoft.Jet.OLEDB.4.0 provider, which Mono lacks
// (NotImplementedException): the classes and members the analyzer calls, keeping the .mdb cache as
// a SQLite database through Mono's Mono.Data.Sqlite. Compiled as source into the assembly that
// uses it, where it wins over the framework's types of the same names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        private SqliteConnection _Sqlite;

        public string ConnectionString { get; set; }

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetRound));
        }

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return _Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SqliteConnection Sqlite
        {
            get
            {
                if (_Sqlite == null) throw new InvalidOperationException("The connection is not open.");
                return _Sqlite;
            }
        }

        /// <summary>
        /// The file named by "Data Source=" in a Jet connection string, with \ turned into /.
        /// </summary>
        internal static string DataSource(string connectionString)
        {
            Match m = Regex.Match(connectionString ?? "", @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            if (!m.Success) throw new ArgumentException("No Data Source in connection string: " + connectionString);
            return m.Groups[1].Value.Trim().Trim('"').Replace('\\', '/');
        }

        public void Open()
        {
            if (_Sqlite != null) return;
            // Only Data Source is read here; Provider and the other keys are ignored, unlike the
            // OLE DB provider.
            string file = DataSource(ConnectionString);
            if (!System.IO.File.Exists(file)) throw new OleDbException("Could not find file '" + file + "'.");
            _Sqlite = new SqliteConnection("Data Source=" + file + ";Version=3;Default Timeout=30");
            _Sqlite.Open();
            using (SqliteCommand c = _Sqlite.CreateCommand())
            {
                // Jet writes without waiting for the disk; so does the stand-in.
                c.CommandText = "PRAGMA synchronous=OFF; PRAGMA journal_mode=MEMORY;";
                c.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            if (_Sqlite != null)
            {
                _Sqlite.Close();
                _Sqlite.Dispose();
                _Sqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand("", this);
        }

        public DataTable GetSchema(string collectionName)
        {
            return GetSchema(collectionName, new string[4]);
        }

        /// <summary>
        /// "Tables" (restriction 2 = table name, 3 = type) and "Columns" (restriction 2 = table).
        /// </summary>
        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            string table = restrictionValues != null && restrictionValues.Length > 2 ? restrictionValues[2] : null;
            DataTable result = new DataTable(collectionName);
            if (collectionName.Equals("Tables", StringComparison.OrdinalIgnoreCase))
            {
                result.Columns.Add("TABLE_NAME", typeof(string));
                result.Columns.Add("TABLE_TYPE", typeof(string));
                string type = restrictionValues != null && restrictionValues.Length > 3 ? restrictionValues[3] : null;
                // Only plain tables are listed here, so any other type restriction gives no rows;
                // Jet also lists views and system tables.
                if (type != null && !type.Equals("TABLE", StringComparison.OrdinalIgnoreCase)) return result;
                using (SqliteCommand c = Sqlite.CreateCommand())
                {
                    c.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'" + (table != null ? " AND name = @name COLLATE NOCASE" : "") + " ORDER BY name";
                    if (table != null) c.Parameters.AddWithValue("@name", table);
                    using (SqliteDataReader r = c.ExecuteReader())
                        while (r.Read()) result.Rows.Add(r.GetString(0), "TABLE");
                }
            }
            else if (collectionName.Equals("Columns", StringComparison.OrdinalIgnoreCase))
            {
                result.Columns.Add("TABLE_NAME", typeof(string));
                result.Columns.Add("COLUMN_NAME", typeof(string));
                result.Columns.Add("ORDINAL_POSITION", typeof(long));
                // Holds the declared type as text, where the OLE DB provider gives a numeric type
                // code.
                result.Columns.Add("DATA_TYPE", typeof(string));
                List<string> tables = new List<string>();
                foreach (DataRow row in GetSchema("Tables", new string[] { null, null, table, "TABLE" }).Rows)
                    tables.Add((string)row["TABLE_NAME"]);
                foreach (string name in tables)
                {
                    using (SqliteCommand c = Sqlite.CreateCommand())
                    {
                        c.CommandText = "PRAGMA table_info(`" + name.Replace("`", "``") + "`)";
                        using (SqliteDataReader r = c.ExecuteReader())
                            while (r.Read())
                                result.Rows.Add(name, Convert.ToString(r["name"]), Convert.ToInt64(r["cid"]) + 1, Convert.ToString(r["type"]));
                    }
                }
            }
            else
            {
                throw new NotSupportedException("Schema collection " + collectionName);
            }
            return result;
        }
    }

    /// <summary>
    /// Jet's ROUND rounds halves to even (an AVG of two whole numbers often ends in .5); SQLite's
    /// own ROUND rounds them away from zero, so this one takes its place.
    /// </summary>
    [SqliteFunction(Name = "ROUND", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class JetRound : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] == DBNull.Value) return DBNull.Value;
            return Math.Round(Convert.ToDouble(args[0], CultureInfo.InvariantCulture), Convert.ToInt32(args[1], CultureInfo.InvariantCulture));
        }
    }

    public class OleDbException : Exception
    {
        public OleDbException(string message) : base(message) { }
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public class OleDbParameter
    {
        public string ParameterName { get; set; }
        public object Value { get; set; }

        public OleDbParameter() { }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
    }

    public class OleDbParameterCollection : IEnumerable
    {
        private readonly List<OleDbParameter> _Items = new List<OleDbParameter>();

        public int Count { get { return _Items.Count; } }

        public OleDbParameter this[int index] { get { return _Items[index]; } }

        public OleDbParameter Add(OleDbParameter parameter)
        {
            _Items.Add(parameter);
            return parameter;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }

        public void Clear()
        {
            _Items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return _Items.GetEnumerator();
        }
    }

    public class OleDbCommand : IDisposable
    {
        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbCommand() : this("", null) { }

        public OleDbCommand(string cmdText) : this(cmdText, null) { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        /// <summary>
        /// The SQLite command for this Jet statement, its ? parameters bound in order.
        /// </summary>
        private SqliteCommand Prepare()
        {
            if (Connection == null) throw new InvalidOperationException("The command has no connection.");
            int count;
            string sql = JetSql.Translate(CommandText ?? "", out count);
            SqliteCommand c = Connection.Sqlite.CreateCommand();
            c.CommandText = sql;
            for (int i = 0; i < count; i++)
                c.Parameters.AddWithValue("@p" + i, i < Parameters.Count ? JetSql.ToSqliteValue(Parameters[i].Value) : DBNull.Value);
            return c;
        }

        private Exception Fault(Exception e)
        {
            // The statement is appended to the message, which the provider does not do.
            return new OleDbException(e.Message + " [" + CommandText + "]", e);
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand c = Prepare())
            {
                try { return c.ExecuteNonQuery(); }
                catch (SqliteException e) { throw Fault(e); }
            }
        }

        public object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader())
            {
                return r.Read() && r.FieldCount > 0 ? r[0] : null;
            }
        }

        /// <summary>
        /// The rows are read at once, so no SQLite statement stays open behind a reader that
        /// the caller forgets to close.
        /// </summary>
        public OleDbDataReader ExecuteReader()
        {
            using (SqliteCommand c = Prepare())
            {
                try
                {
                    using (SqliteDataReader r = c.ExecuteReader())
                        return new OleDbDataReader(r);
                }
                catch (SqliteException e) { throw Fault(e); }
            }
        }

        public void Dispose() { }
    }

    public class OleDbDataReader : IDisposable, IEnumerable
    {
        private readonly string[] _Names;
        private readonly Type[] _Types;
        private readonly List<object[]> _Rows = new List<object[]>();
        private int _Index = -1;
        private bool _Closed;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            int n = reader.FieldCount;
            _Names = new string[n];
            _Types = new Type[n];
            string[] declared = new string[n];
            for (int i = 0; i < n; i++)
            {
                _Names[i] = reader.GetName(i);
                declared[i] = reader.GetDataTypeName(i);
            }
            while (reader.Read())
            {
                object[] row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    object raw;
                    try { raw = reader.GetValue(i); }
                    catch (FormatException) { raw = reader.GetString(i); }
                    row[i] = JetSql.ToJetValue(raw, declared[i]);
                    // The field type is that of the first non-null value, not of a schema as in
                    // the provider.
                    if (_Types[i] == null && row[i] != DBNull.Value) _Types[i] = row[i].GetType();
                }
                _Rows.Add(row);
            }
            for (int i = 0; i < n; i++)
                if (_Types[i] == null) _Types[i] = TypeOfDeclared(declared[i]);
        }

        private static Type TypeOfDeclared(string declared)
        {
            object sample = JetSql.ToJetValue("0", declared);
            string type = (declared ?? "").ToUpperInvariant();
            if (type.Contains("DATE") || type.Contains("TIME")) return typeof(DateTime);
            return sample.GetType();
        }

        public int FieldCount { get { return _Names.Length; } }
        public int VisibleFieldCount { get { return _Names.Length; } }
        public bool HasRows { get { return _Rows.Count > 0; } }
        public bool IsClosed { get { return _Closed; } }
        /// <summary>
        /// Always -1 here, even after INSERT, UPDATE or DELETE, where the provider gives the rows
        /// changed.
        /// </summary>
        public int RecordsAffected { get { return -1; } }

        public bool Read()
        {
            if (_Closed) throw new InvalidOperationException("The reader is closed.");
            _Index++;
            return _Index < _Rows.Count;
        }

        public object this[int ordinal] { get { return GetValue(ordinal); } }

        public object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public object GetValue(int ordinal)
        {
            if (_Index < 0 || _Index >= _Rows.Count) throw new InvalidOperationException("No current row.");
            return _Rows[_Index][ordinal];
        }

        public string GetName(int ordinal) { return _Names[ordinal]; }
        public Type GetFieldType(int ordinal) { return _Types[ordinal]; }

        public int GetOrdinal(string name)
        {
            for (int i = 0; i < _Names.Length; i++)
                if (string.Equals(_Names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public bool IsDBNull(int ordinal) { return GetValue(ordinal) == DBNull.Value; }
        /// <summary>
        /// These convert, where the provider's getters throw InvalidCastException unless the value
        /// already has that type.
        /// </summary>
        public int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public void Close() { _Closed = true; }
        public void Dispose() { Close(); }

        public IEnumerator GetEnumerator()
        {
            while (Read()) yield return this;
        }

        /// <summary>
        /// Adds the reader's columns and rows to a DataTable.
        /// </summary>
        internal int FillTable(DataTable table)
        {
            for (int i = 0; i < FieldCount; i++)
                if (!table.Columns.Contains(_Names[i])) table.Columns.Add(_Names[i], _Types[i]);
            foreach (object[] row in _Rows)
            {
                DataRow r = table.NewRow();
                for (int i = 0; i < FieldCount; i++) r[_Names[i]] = row[i];
                table.Rows.Add(r);
            }
            return _Rows.Count;
        }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        public OleDbDataAdapter() { }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OleDbConnection(selectConnectionString))
        {
        }

        /// <summary>
        /// Opens a closed connection for the query and closes it again, as a data adapter does.
        /// </summary>
        private int Run(DataTable table)
        {
            OleDbConnection connection = SelectCommand.Connection;
            bool opened = connection.State == ConnectionState.Closed;
            if (opened) connection.Open();
            try
            {
                using (OleDbDataReader r = SelectCommand.ExecuteReader())
                    return r.FillTable(table);
            }
            finally
            {
                if (opened) connection.Close();
            }
        }

        public int Fill(DataSet dataSet)
        {
            return Fill(dataSet, "Table");
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
            return Run(table);
        }

        public int Fill(DataTable dataTable)
        {
            return Run(dataTable);
        }

        public void Dispose() { }
    }
}
