/*
 * Holds one shared set of dispenser services (configuration, settings, FreeSql store, repository
 * and main form), all filled in by SettingManager. The setters are private, so only SettingManager
 * changes them, and each call overwrites all five, including a null mainForm.
 */
using FreeSql;
using Garretor.Repositories;
using Microsoft.Extensions.Configuration;
using System.Threading.Tasks;

namespace Garretor.Dispenser
{
    public interface IGlobalManager
    {
        Task SettingManager(IConfiguration configuration, DispConfig dispConfig, IFreeSql freeSql, IRepository repository, object? mainForm);
    }

    public class GlobalManager : IGlobalManager
    {
        /// <summary>
        /// There is a single shared instance, so every caller reads what the latest SettingManager
        /// call stored.
        /// </summary>
        public static GlobalManager Instance { get; } = new GlobalManager();

        public IConfiguration? Configuration { get; private set; }
        public DispConfig? DispConfig { get; private set; }
        public IFreeSql? FreeSql { get; private set; }
        public IRepository Repository { get; private set; } = null!;
        public object? MainForm { get; private set; }

        public Task SettingManager(IConfiguration configuration, DispConfig dispConfig, IFreeSql freeSql, IRepository repository, object? mainForm)
        {
            Configuration = configuration;
            DispConfig = dispConfig;
            FreeSql = freeSql;
            Repository = repository;
            MainForm = mainForm;
            return Task.CompletedTask;
        }
    }
}
