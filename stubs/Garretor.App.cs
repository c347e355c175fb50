// Stand-in for the host application's builder: hands back the configuration it was given.
using Microsoft.Extensions.Configuration;

namespace Garretor.App
{
    public interface IAppBuilder
    {
        IConfiguration GetConfiguration();
    }

    public class AppBuilder : IAppBuilder
    {
        private readonly IConfiguration _configuration;

        public AppBuilder(IConfiguration configuration) => _configuration = configuration;

        public IConfiguration GetConfiguration() => _configuration;
    }
}
