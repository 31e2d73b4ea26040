// Stand-in for Oracle's client (Oracle.DataAccess.Client), with only the members ITDB calls.
// Each call is handed on to PostgreSQL through Npgsql; the server is started by stubs/oracle-xe.sh.
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

namespace Oracle.DataAccess.Client
{
    /// <summary>
    /// An Oracle session. Its statements run in one transaction that ends when the connection
    /// closes, so a LOCK TABLE holds until then.
    /// </summary>
    public class OracleConnection
    {
        // Open sessions stay referenced until closed, as the server keeps them.
        private static readonly HashSet<OracleConnection> open = new HashSet<OracleConnection>();
        internal NpgsqlConnection npgsql;
        internal NpgsqlTransaction transaction;
        internal NpgsqlDataReader reader;

        public string ConnectionString { get; set; }

        /// <summary>
        /// Takes host, port and service from "Data Source=(DESCRIPTION=...(HOST=h)(PORT=p)...
        /// (SERVICE_NAME=s))" or "Data Source=h:p/s", and User Id and Password beside it.
        /// </summary>
        private string NpgsqlConnectionString()
        {
            string source = Find(@"Data Source\s*=\s*(.*?)\s*;\s*User Id", "");
            string host = Find(@"HOST\s*=\s*([^)\s]+)", Find(@"^([^:/(]+)", "127.0.0.1", source), source);
            string port = Find(@"PORT\s*=\s*(\d+)", Find(@"^[^:/(]+:(\d+)", "1521", source), source);
            string service = Find(@"SERVICE_NAME\s*=\s*([^)\s]+)", Find(@"/([^/]+)$", "XE", source), source);
            return new NpgsqlConnectionStringBuilder
            {
                Host = host,
                Port = int.Parse(port),
                Database = service,
                Username = Find(@"User Id\s*=\s*([^;]*)", ""),
                Password = Find(@"Password\s*=\s*([^;]*)", "")
            }.ConnectionString;
        }

        private string Find(string pattern, string otherwise, string text = null)
        {
            Match m = Regex.Match(text ?? ConnectionString ?? "", pattern, RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : otherwise;
        }

        public void Open()
        {
            npgsql = new NpgsqlConnection(NpgsqlConnectionString());
            npgsql.Open();
            transaction = npgsql.BeginTransaction();
            lock (open) open.Add(this);
        }

        public void Close()
        {
            if (npgsql == null)
                return;
            reader?.Dispose();
            transaction?.Commit();
            npgsql.Close();
            npgsql = null;
            lock (open) open.Remove(this);
        }
    }

    public class OracleCommand
    {
        private readonly string text;
        private readonly OracleConnection connection;

        public OracleCommand(string text, OracleConnection connection)
        {
            this.text = text;
            this.connection = connection;
        }

        public CommandType CommandType { get; set; }

        public OracleDataReader ExecuteReader()
        {
            connection.reader?.Dispose();
            var command = new NpgsqlCommand(text, connection.npgsql, connection.transaction);
            connection.reader = command.ExecuteReader();
            return new OracleDataReader(connection.reader);
        }
    }

    public class OracleDataReader
    {
        private readonly NpgsqlDataReader reader;

        internal OracleDataReader(NpgsqlDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read() => reader.Read();

        public string GetString(int i) => reader.GetString(i);

        public object GetOracleValue(int i) => reader.GetValue(i);
    }
}
