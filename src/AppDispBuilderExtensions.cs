/*
 * Wires the dispenser into an app builder: it binds the DispConfig section, opens a SQLite
 * database under a Datas folder in the current working directory, builds a FreeSql repository that
 * registers DispNumEntity, and hands all of these to the global manager. Both AddDispenser
 * overloads run the same sequence and wait synchronously on each async step, and the obsolete one
 * passes no main form. The caller's builder and repository callbacks run after the manager is set
 * up and before the database is initialised.
 */
using FreeSql;
using Garretor.Dispenser;
using Garretor.Dispenser.Entities;
using Garretor.Distributed.ID;
using Garretor.Logging;
using Garretor.Repositories;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using System;
using System.IO;

namespace Garretor.App
{
    public static class AppDispBuilderExtensions
    {
        [Obsolete]
        public static IAppBuilder AddDispenser(this IAppBuilder appBuilder, IGlobalManager globalManager, Action<IDispBuilder>? options = null, Action<IRepository>? repositoryOptions = null)
        {
            IConfiguration configuration = appBuilder.GetConfiguration();

            DispConfig dispConfig = GetDispConfig(appBuilder, configuration);
            IFreeSql freeSql = GetFreeSql(appBuilder, configuration);
            IRepository repository = GetDispRepository(appBuilder, freeSql);

            // Blocks until the manager holds the configuration, database and repository, so the
            // callbacks and database initialisation below start only after this completes.
            globalManager.SettingManager(configuration, dispConfig, freeSql, repository, null).Wait();

            IDispBuilder dispBuilder = new DefaultDispBuilder();
            options?.Invoke(dispBuilder);
            repositoryOptions?.Invoke(repository);

            // Initialises the database through the repository held by GlobalManager.Instance, not
            // the local variable, after the repository callback has run.
            GlobalManager.Instance.Repository.InitDatabaseAsync().Wait();

            return appBuilder;
        }

        public static IAppBuilder AddDispenser(this IAppBuilder appBuilder, IGlobalManager globalManager, object mainForm, Action<IDispBuilder>? options = null, Action<IRepository>? repositoryOptions = null)
        {

            IConfiguration configuration = appBuilder.GetConfiguration();

            DispConfig dispConfig = GetDispConfig(appBuilder, configuration);
            IFreeSql freeSql = GetFreeSql(appBuilder, configuration);
            IRepository repository = GetDispRepository(appBuilder, freeSql);

            globalManager.SettingManager(configuration, dispConfig, freeSql, repository, mainForm).Wait();

            IDispBuilder dispBuilder = new DefaultDispBuilder();
            options?.Invoke(dispBuilder);
            repositoryOptions?.Invoke(repository);

            GlobalManager.Instance.Repository.InitDatabaseAsync().Wait();

            return appBuilder;
        }

        public static DispConfig GetDispConfig(this IAppBuilder appBuilder, IConfiguration configuration)
        {
            var dispConfig = new DispConfig();
            // Keys missing from the section leave the DispConfig defaults in place, because
            // binding fills only the properties it finds.
            configuration.Bind("DispConfig", dispConfig);
            return dispConfig;
        }

        public static IFreeSql GetFreeSql(this IAppBuilder appBuilder, IConfiguration configuration)
        {
            var dbPath = Path.Combine(Directory.GetCurrentDirectory(), "Datas", "Disp.db");
            // Creates the Datas folder on first run, since SQLite creates a missing database file
            // but not a missing directory.
            if (!Directory.Exists(Path.GetDirectoryName(dbPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(dbPath)!);
            }

            // 初始化 FreeSql
            return new FreeSqlBuilder()
                .UseConnectionString(DataType.Sqlite, "Data Source=" + dbPath)
                .Build();
        }

        public static IRepository GetDispRepository(this IAppBuilder appBuilder, IFreeSql freeSql)
        {
            // 初始化 Repository
            IIDGenerator<long> idGenerator = new SnowFlakeIDGenerator(0, 0, 1, 2, 41, 1612227600000L);
            var logger = LoggerFactory.Instance.CreateLogger<FreeSqlRepository>();
            IRepository repository = new FreeSqlRepository(freeSql, idGenerator, logger);

            // Registers the entity for code-first table handling before the repository is
            // returned.
            repository.CodeFirst.AddEntity<DispNumEntity>();

            return repository;
        }
    }
}
