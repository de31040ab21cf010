/*
 * Holds the launcher's option and key-binding tables, fills them from the config file and writes
 * back only what needs writing. Load must run before Save, because Save compares against the
 * Initial and InFile values that Load records.
 */
using System;

class Opt {
    public string Key, Title, Desc;
    public string[] Labels;
    public string[] Values;
    public bool Quote;
    public int Index, Initial, Default;
    public bool InFile;
    /// <summary>
    /// A two-value option whose first value is false is shown as a toggle.
    /// </summary>
    public bool Bool { get { return Values.Length == 2 && Values[0] == "false"; } }
}

class Bind {
    public string Key, Label, Default;
    public string Value;
    public bool InFile;
}

static class Launcher {
    public static string Dir = AppDomain.CurrentDomain.BaseDirectory;
    public static TomlFile Config = new TomlFile( System.IO.Path.Combine( Dir, "config", "torrinix.toml" ) );
    public static Opt[] Opts = {
        new Opt { Key = "fullscreen", Title = "Fullscreen", Desc = "Screen or window.", Labels = new[] { "Off", "On" }, Values = new[] { "false", "true" }, Default = 1 },
        new Opt { Key = "quality", Title = "Quality", Desc = "Graphics detail.", Labels = new[] { "Low", "Medium", "High" }, Values = new[] { "low", "medium", "high" }, Quote = true, Default = 1 }
    };
    public static Bind[] Binds = {
        new Bind { Key = "keys.jump", Label = "Jump", Default = "Space" },
        new Bind { Key = "keys.use", Label = "Use", Default = "E" }
    };

    public static void Load() {
        foreach ( Opt o in Opts ) {
            int i = Array.IndexOf( o.Values, Config.Get( o.Key ) );
            o.InFile = Config.Get( o.Key ) != null;
            // A missing or unknown value falls back to Default. For example, quality = "ultra"
            // gives index 1 (medium), and because Initial is also 1 it is not rewritten unless the
            // user changes it.
            o.Index = o.Initial = i < 0 ? o.Default : i;
        }
        foreach ( Bind b in Binds ) {
            b.InFile = Config.Get( b.Key ) != null;
            b.Value = Config.Get( b.Key ) ?? b.Default;
        }
    }

    public static void Save() {
        foreach ( Opt o in Opts )
            if ( o.Index != o.Initial || !o.InFile ) Config.Set( o.Key, String.Format( o.Quote ? "\"{0}\"" : "{0}", o.Values[o.Index] ) );
        foreach ( Bind b in Binds )
            if ( b.Value != Config.Get( b.Key ) ) Config.Set( b.Key, "\"" + b.Value + "\"" );
        Config.Save();
    }
}
