// Stand-in for the legacy Q/M SQL Server: typed result sets and the errors it reports, as TdsServer sends them.
namespace LegacyQmServer
{
    using System;
    using System.Collections.Generic;

    public enum SqlType { Int, SmallInt, NVarChar, Money, Bit }

    public sealed class Column
    {
        public string Name;
        public SqlType Type;
        public bool Nullable;
    }

    public sealed class ResultSet
    {
        public readonly List<Column> Columns = new List<Column>();
        public readonly List<object[]> Rows = new List<object[]>();

        public ResultSet Col(string name, SqlType type, bool nullable = false)
        {
            Columns.Add(new Column { Name = name, Type = type, Nullable = nullable });
            return this;
        }

        public void Add(params object[] values) { Rows.Add(values); }
    }

    /// <summary>A server error (number, severity, text) sent as an ERROR token; SqlClient raises it as SqlException.</summary>
    public sealed class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Class;

        public SqlError(int number, byte severity, string message) : base(message)
        {
            Number = number;
            Class = severity;
        }
    }
}
