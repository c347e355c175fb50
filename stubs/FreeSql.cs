// Stand-in for the FreeSql ORM (not served here): builds a store that makes tables through Microsoft.Data.Sqlite.
using Microsoft.Data.Sqlite;
using System;
using System.Linq;

namespace FreeSql
{
    /// <summary>
    /// Builds a store that ignores DataType and always uses SQLite, unlike FreeSql; SyncStructure
    /// creates missing tables with untyped, keyless columns, where FreeSql types them.
    /// </summary>
    public enum DataType
    {
        Sqlite
    }

    public interface IFreeSql
    {
        void SyncStructure(params Type[] entityTypes);
    }

    public class FreeSqlBuilder
    {
        private string _connectionString = "";

        public FreeSqlBuilder UseConnectionString(DataType dataType, string connectionString)
        {
            _connectionString = connectionString;
            return this;
        }

        public IFreeSql Build() => new SqliteFreeSql(_connectionString);

        private class SqliteFreeSql : IFreeSql
        {
            private readonly string _connectionString;

            public SqliteFreeSql(string connectionString) => _connectionString = connectionString;

            public void SyncStructure(params Type[] entityTypes)
            {
                using var connection = new SqliteConnection(_connectionString);
                connection.Open();
                foreach (var type in entityTypes)
                {
                    var columns = string.Join(", ", type.GetProperties().Select(p => $"\"{p.Name}\""));
                    using var command = connection.CreateCommand();
                    command.CommandText = $"CREATE TABLE IF NOT EXISTS \"{type.Name}\" ({columns})";
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
