// Stand-in for the maker's Garretor.Repositories library: registers entity types and has the store create their tables.
using FreeSql;
using Garretor.Distributed.ID;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Garretor.Repositories
{
    /// <summary>
    /// InitDatabaseAsync hands every type added through CodeFirst.AddEntity, in order, to
    /// SyncStructure and completes synchronously.
    /// </summary>
    public interface IRepository
    {
        CodeFirst CodeFirst { get; }
        Task InitDatabaseAsync();
    }

    public class CodeFirst
    {
        public List<Type> EntityTypes { get; } = new List<Type>();

        public void AddEntity<T>() => EntityTypes.Add(typeof(T));
    }

    public class FreeSqlRepository : IRepository
    {
        private readonly IFreeSql _freeSql;

        public FreeSqlRepository(IFreeSql freeSql, IIDGenerator<long> idGenerator, ILogger<FreeSqlRepository> logger) => _freeSql = freeSql;

        public CodeFirst CodeFirst { get; } = new CodeFirst();

        public Task InitDatabaseAsync()
        {
            _freeSql.SyncStructure(CodeFirst.EntityTypes.ToArray());
            return Task.CompletedTask;
        }
    }
}
