using System;
using System.IO;
using Xunit;

// One class: the tests share Launcher's static state.
public class Tests {
    static string Temp( string config ) {
        string d = Path.GetTempPath() + Guid.NewGuid() + "/", f = d + "config/torrinix.toml";
        Directory.CreateDirectory( d + "config" );
        File.WriteAllText( f, config );
        Launcher.Config = new TomlFile( f );
        return Launcher.Dir = d;
    }

    [Fact]
    public void TomlRules() {
        string d = Temp( "# mod\na = \"x y\"\nb = 3 # c\n" );
        TomlFile t = Launcher.Config;
        Assert.Equal( new[] { "x y", "3", null }, new[] { t.Get( "a" ), t.Get( "b" ), t.Get( "c" ) } );
        t.Set( "a", "1" );
        t.Set( "c", "2" );
        t.Set( "d", "3" );
        t.Save();
        Assert.Equal( "# mod\r\na = 1\r\nb = 3 # c\r\n\r\n# Added by torrinix-launcher\r\nc = 2\r\nd = 3\r\n", File.ReadAllText( t.Path ) );
        Assert.Equal( "3", new TomlFile( t.Path ).Get( "d" ) );
        t = new TomlFile( d + "new/x.toml" );
        Assert.Null( t.Get( "a" ) );
        t.Save();
        Assert.True( File.Exists( t.Path ) );
    }

    [Fact]
    public void StartLoadsConfig() {
        Temp( "quality = \"high\"\nfullscreen = maybe\nkeys.use = \"F\"\n" );
        new MainForm();
        Assert.Equal( 1, Launcher.Opts[0].Index );
        Assert.Equal( 2, Launcher.Opts[1].Index );
        Assert.True( Launcher.Opts[1].InFile );
        Assert.Equal( "F", Launcher.Binds[1].Value );
        Assert.Equal( "Space", Launcher.Binds[0].Value );
    }
}
