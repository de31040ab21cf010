/*
 * xUnit tests that point the launcher at a fresh temp directory holding a config file, then drive
 * MainForm with simulated key presses or stubbed gamepad polls. Launcher.Config and Launcher.Dir
 * are static, so every test calls Temp before building a form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class Tests {
    static string Temp( string config ) {
        // A GUID keeps each test's directory separate, with the config at config/torrinix.toml.
        string d = Path.GetTempPath() + Guid.NewGuid() + "/", f = d + "config/torrinix.toml";
        Directory.CreateDirectory( d + "config" );
        File.WriteAllText( f, config );
        Launcher.Config = new TomlFile( f );
        // The returned path ends in a slash, so callers append file names directly.
        return Launcher.Dir = d;
    }

    static string Press( params Keys[] keys ) {
        MainForm f = new MainForm();
        foreach ( Keys k in keys ) f.Press( k );
        // Gives the indexes of the first two options, the values of the first two binds, and
        // whether the form closed, e.g. "1 2 Space F False".
        return String.Join( " ", Launcher.Opts[0].Index, Launcher.Opts[1].Index, Launcher.Binds[0].Value, Launcher.Binds[1].Value, f.IsDisposed );
    }

    static int Hold( string pad ) {
        // Writes a pad state file in the working directory and points XINPUT_STUB at it, so
        // Pad.Poll reads that state.
        File.WriteAllText( "pad", pad );
        Environment.SetEnvironmentVariable( "XINPUT_STUB", "pad" );
        return Pad.Poll();
    }

    [Fact]
    public void TomlRules() {
        TomlFile t = new TomlFile( Temp( "" ) + "new/x.toml" );
        // The trailing "# c" must be dropped on reload, and Save must create the missing "new"
        // folder.
        t.Set( "a", "1 # c" );
        t.Save();
        Assert.Equal( "1", new TomlFile( t.Path ).Get( "a" ) );
    }

    [Fact]
    public void StartLoadsConfig() {
        Temp( "quality = \"high\"\nfullscreen = maybe\nkeys.use = \"F\"\n" );
        Assert.Equal( "1 2 Space F False", Press() );
    }

    [Fact]
    public void KeysChangeRows() {
        Temp( "" );
        Assert.Equal( "0 1 F E False", Press( Keys.Down, Keys.Right, Keys.Down, Keys.Down, Keys.Enter, Keys.F, Keys.Down, Keys.Enter, Keys.Escape ) );
    }

    [Fact]
    public void PlaySavesAndStartsGame() {
        string d = Temp( "# v\nfullscreen = true # windowed is slower\nquality = \"low\"\n" ), log = d + "game.log";
        File.Copy( "../../../../stubs/Torrinix.exe", d + "Torrinix.exe" );
        Assert.Equal( "1 1 Space E True", Press( Keys.Down, Keys.Down, Keys.Enter, Keys.Up, Keys.Up, Keys.Enter ) );
        string want = "# v\r\nfullscreen = true # windowed is slower\r\nquality = \"medium\"\r\n\r\n# Added by torrinix-launcher\r\nkeys.jump = \"Space\"\r\nkeys.use = \"E\"\r\n";
        // The stub game writes its log asynchronously, so this waits up to five seconds for it to
        // match.
        System.Threading.SpinWait.SpinUntil( () => File.Exists( log ) && File.ReadAllText( log ) == want, 5000 );
        Assert.Equal( want, File.ReadAllText( log ) );
    }

    [Fact]
    public void PadDrivesMenu() {
        Assert.Equal( new[] { Pad.Down | Pad.A, Pad.Left | Pad.Up, Pad.B }, new[] { Hold( "0x1002 0 0" ), Hold( "0 -20000 20000" ), Hold( "0x2000 0 0" ) } );
        Temp( "" );
        MainForm f = new MainForm();
        foreach ( string s in new[] { "2", "0", "8", "8", "8", "8" } ) { Hold( s + " 0 0" ); f.Tick(); }
        Assert.Equal( 0, Launcher.Opts[0].Index );
    }
}
