using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// One class: the tests share Launcher's static state.
public class Tests {
    static string Temp( string config ) {
        string d = Path.GetTempPath() + Guid.NewGuid() + "/";
        Directory.CreateDirectory( d + "config" );
        File.WriteAllText( d + "config/torrinix.toml", config );
        Launcher.Config = new TomlFile( d + "config/torrinix.toml" );
        return Launcher.Dir = d;
    }

    static MainForm Press( params Keys[] keys ) {
        MainForm f = new MainForm();
        foreach ( Keys k in keys )
            f.Press( k );
        return f;
    }

    [Fact]
    public void TomlRules() {
        string d = Temp( "# c\na = \"x y\"\nb = 3 # c\n" );
        TomlFile t = Launcher.Config;
        Assert.Equal( new[] { "x y", "3", null }, new[] { t.Get( "a" ), t.Get( "b" ), t.Get( "c" ) } );
        t.Set( "a", "1" );
        t.Set( "c", "2" );
        t.Set( "d", "3" );
        t.Save();
        Assert.Equal( "# c\r\na = 1\r\nb = 3 # c\r\n\r\n# Added by torrinix-launcher\r\nc = 2\r\nd = 3\r\n", File.ReadAllText( t.Path ) );
        Assert.Equal( "3", new TomlFile( t.Path ).Get( "d" ) );
        t = new TomlFile( d + "new/x.toml" );
        t.Save();
        Assert.Equal( "\r\n", File.ReadAllText( t.Path ) );
    }

    [Fact]
    public void StartLoadsConfig() {
        Temp( "quality = \"high\"\nfullscreen = maybe\nkeys.use = \"F\"\n" );
        Press();
        Assert.Equal( 1, Launcher.Opts[0].Index );
        Assert.Equal( 2, Launcher.Opts[1].Index );
        Assert.True( Launcher.Opts[1].InFile );
        Assert.Equal( new[] { "Space", "F" }, new[] { Launcher.Binds[0].Value, Launcher.Binds[1].Value } );
    }

    [Fact]
    public void KeysChangeRows() {
        Temp( "" );
        MainForm f = Press( Keys.Down, Keys.Right, Keys.Down, Keys.Down, Keys.Enter, Keys.F, Keys.Down, Keys.Enter, Keys.Escape );
        Assert.Equal( 0, Launcher.Opts[0].Index );
        Assert.Equal( new[] { "F", "E" }, new[] { Launcher.Binds[0].Value, Launcher.Binds[1].Value } );
        Assert.False( f.IsDisposed );
    }

    [Fact]
    public void PlaySavesAndStartsGame() {
        string d = Temp( "# v\nfullscreen = true # windowed is slower\nquality = \"low\"\n" ), log = d + "game.log";
        File.Copy( AppDomain.CurrentDomain.BaseDirectory + "/../../../../stubs/Torrinix.exe", d + "Torrinix.exe" );
        Assert.True( Press( Keys.Down, Keys.Down, Keys.Right, Keys.Up, Keys.Up, Keys.Enter ).IsDisposed );
        string want = "# v\r\nfullscreen = true # windowed is slower\r\nquality = \"medium\"\r\n\r\n# Added by torrinix-launcher\r\nkeys.jump = \"Space\"\r\nkeys.use = \"E\"\r\n";
        for ( int i = 0; i < 50 && !( File.Exists( log ) && File.ReadAllText( log ) == want ); i++ )
            System.Threading.Thread.Sleep( 100 );
        Assert.Equal( want, File.ReadAllText( log ) );
    }
}
