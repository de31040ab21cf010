/*
 * Keeps a TOML config as raw lines, and finds or rewrites single key = value lines in place. Get
 * and Set scan the same list with one pattern, and keys that are not found are appended after a
 * marker comment that is added once. Nothing reaches disk until Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

// TomlFile keeps the file's lines verbatim and edits only our keys, so the
// comments and layout of the mod's generated config survive unchanged.
internal class TomlFile {
    /// <summary>
    /// Group 1 is the key, group 2 a quoted value without its quotes, and group 3 a bare value up
    /// to whitespace or #. For quality = "high" # x, group 2 is high.
    /// </summary>
    static readonly Regex Kv = new Regex( @"^\s*([A-Za-z0-9_.]+)\s*=\s*(?:""([^""]*)""|([^#\s]*))", RegexOptions.Compiled );

    public string Path;
    List<string> lines = new List<string>();
    bool addedHeader;

    public TomlFile( string path ) {
        Path = path;
        try {
            if ( File.Exists( path ) )
                lines.AddRange( File.ReadAllLines( path, new UTF8Encoding( false ) ) );
        } catch { }
        // Finding the marker from an earlier run keeps Set from adding a second one.
        foreach ( string l in lines )
            if ( l.Contains( "Added by torrinix-launcher" ) )
                addedHeader = true;
    }

    public string Get( string key ) {
        foreach ( string l in lines ) {
            Match m = Kv.Match( l );
            if ( m.Success && m.Groups[1].Value == key )
                return m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
        }
        return null;
    }

    public void Set( string key, string raw ) {
        for ( int i = 0; i < lines.Count; i++ ) {
            Match m = Kv.Match( lines[i] );
            if ( m.Success && m.Groups[1].Value == key ) {
                // The whole line is replaced, so any trailing comment on it is lost.
                lines[i] = key + " = " + raw;
                return;
            }
        }
        if ( !addedHeader ) {
            if ( lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0 )
                lines.Add( "" );
            lines.Add( "# Added by torrinix-launcher" );
            addedHeader = true;
        }
        lines.Add( key + " = " + raw );
    }

    public void Save() {
        Directory.CreateDirectory( System.IO.Path.GetDirectoryName( Path ) );
        // Lines are joined with CRLF and end with one, in UTF-8 without a byte order mark.
        File.WriteAllText( Path, String.Join( "\r\n", lines.ToArray() ) + "\r\n", new UTF8Encoding( false ) );
    }
}
