// Stand-in for the members of System.Data.OracleClient that PVDBUtility calls, for machines with no
// Oracle client. An Oracle service is a SQLite file, <SERVICE>.db, in the folder named by
// ORACLE_STANDIN_DATA (the stand-in Oracle home's dbca creates them); the work is handed on to
// Mono.Data.Sqlite. The project's Oracle SQL runs as written, adapted in Adapt() and the functions
// below. User names and passwords are not checked.
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : IDisposable
    {
        private readonly string service;
        internal SqliteConnection Sqlite;

        static OracleConnection()
        {
            SqliteFunction.RegisterFunction(typeof(Nvl));
            SqliteFunction.RegisterFunction(typeof(Decode));
            SqliteFunction.RegisterFunction(typeof(ToDate));
        }

        /// <summary>Takes Server=&lt;host:port/SERVICE&gt; or Server=&lt;SERVICE&gt;.</summary>
        public OracleConnection(string connectionString)
        {
            Match server = Regex.Match(connectionString, @"Server=([^;]*)", RegexOptions.IgnoreCase);
            string descriptor = server.Groups[1].Value.Trim();
            service = descriptor.Substring(descriptor.LastIndexOf('/') + 1).ToUpperInvariant();
        }

        public void Open()
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("ORACLE_STANDIN_DATA") ?? ".", service + ".db");
            if (service.Length == 0 || !File.Exists(file))
            {
                throw new InvalidOperationException("ORA-12514: TNS:listener does not currently know of service requested in connect descriptor");
            }
            Sqlite = new SqliteConnection("Data Source=" + file);
            Sqlite.Open();
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class OracleCommand : IDisposable
    {
        private readonly SqliteCommand command;

        public OracleCommand(string sql, OracleConnection connection)
        {
            command = new SqliteCommand(Adapt(sql), connection.Sqlite);
            Parameters = new OracleParameterCollection(command);
        }

        public OracleParameterCollection Parameters { get; private set; }

        public OracleDataReader ExecuteReader()
        {
            return new OracleDataReader(command.ExecuteReader());
        }

        /// <summary>The first column of the first row; null when there is no row.</summary>
        public object ExecuteOracleScalar()
        {
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                return reader.Read() ? reader[0] : null;
            }
        }

        public void Dispose()
        {
            command.Dispose();
        }

        /// <summary>Oracle allows # in names and keeps its dictionary in the sys schema.</summary>
        private static string Adapt(string sql)
        {
            sql = Regex.Replace(sql, @"\bsys\.", "", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\b(\w+#)", "\"$1\"");
        }
    }

    public sealed class OracleParameterCollection
    {
        private readonly SqliteCommand command;

        internal OracleParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        /// <summary>Binds :name, as SQLite names it with its prefix.</summary>
        public void AddWithValue(string name, object value)
        {
            command.Parameters.AddWithValue(":" + name, value);
        }
    }

    public sealed class OracleDataReader
    {
        private readonly SqliteDataReader reader;

        internal OracleDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }
    }

    [SqliteFunction(Name = "nvl", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class Nvl : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            return args[0] is DBNull ? args[1] : args[0];
        }
    }

    /// <summary>decode(value, search1, result1, ..., [default]), where NULL matches NULL.</summary>
    [SqliteFunction(Name = "decode", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class Decode : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                if (Equals(args[0], args[i])) return args[i + 1];
            }
            return args.Length % 2 == 0 ? args[args.Length - 1] : DBNull.Value;
        }
    }

    /// <summary>to_date(text, format) as sortable text, for the format elements DD, MM, YYYY, HH24, MI, SS.</summary>
    [SqliteFunction(Name = "to_date", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class ToDate : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] is DBNull) return DBNull.Value;
            string format = args[1].ToString().ToUpperInvariant().Replace("YYYY", "yyyy").Replace("DD", "dd").Replace("HH24", "HH").Replace("MI", "mm").Replace("SS", "ss");
            return DateTime.ParseExact(args[0].ToString(), format, CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
