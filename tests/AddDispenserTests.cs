/*
 * Each test moves into a new temporary directory and runs AddDispenser on an empty-configuration
 * host. It then checks GlobalManager's main form and the table names in Datas/Disp.db.
 */
using Garretor.App;
using Garretor.Dispenser;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using System.IO;
using Xunit;

#pragma warning disable CS0612
public class TicketEntity
{
    public long Id { get; set; }
}

public class AddDispenserTests
{
    private static IAppBuilder NewHost()
    {
        // Changing the current directory points the relative Datas/Disp.db path at a new, empty
        // folder, so tables made by earlier tests are not seen.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        return new AppBuilder(new ConfigurationBuilder().Build());
    }

    private static string Tables()
    {
        using var connection = new SqliteConnection("Data Source=" + Path.GetFullPath("Datas/Disp.db"));
        connection.Open();
        // The ORDER BY gives a fixed order, such as "DispNumEntity,TicketEntity"; with no tables,
        // group_concat yields NULL and this returns null.
        return new SqliteCommand("SELECT group_concat(name) FROM (SELECT name FROM sqlite_master ORDER BY name)", connection).ExecuteScalar() as string;
    }

    [Fact]
    public void AddDispenserStoresMainWindowAndCreatesRegisteredTables()
    {
        var mainForm = new object();
        IDispBuilder builder = null;
        NewHost().AddDispenser(GlobalManager.Instance, mainForm, b => builder = b, r => r.CodeFirst.AddEntity<TicketEntity>());
        Assert.IsType<DefaultDispBuilder>(builder);
        Assert.Same(mainForm, GlobalManager.Instance.MainForm);
        Assert.Equal("DispNumEntity,TicketEntity", Tables());
    }

    [Fact]
    public void ObsoleteAddDispenserRunsTwiceWithoutMainWindow()
    {
        var host = NewHost();
        host.AddDispenser(GlobalManager.Instance);
        // The second call must not fail on the table that already exists, and it leaves that table
        // listed once.
        host.AddDispenser(GlobalManager.Instance);
        Assert.Null(GlobalManager.Instance.MainForm);
        Assert.Equal("DispNumEntity", Tables());
    }
}
