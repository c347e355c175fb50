/*
 * Runs AddDispenser with the shared GlobalManager and "MainWindow", then prints the database
 * file's full path.
 */
#:project ../src/Garretor.App.csproj
using Garretor.App;
using Garretor.Dispenser;
using Microsoft.Extensions.Configuration;

new AppBuilder(new ConfigurationBuilder().Build()).AddDispenser(GlobalManager.Instance, "MainWindow");
Console.WriteLine(Path.GetFullPath("Datas/Disp.db"));
