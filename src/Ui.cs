/*
 * Runs the launcher menu, with one row per action, option and key binding. Keyboard, mouse and a
 * 16 ms timer that polls the gamepad all feed Press or a row's Activate. The Play row saves the
 * config before starting the game and closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal enum Kind { Button, Toggle, Choice, Key }

internal class Row {
    public string Label, Desc;
    public Kind Kind;
    public Func<string> Value;
    public Action Activate;
    public Action<int> Change;
    public bool Big;
    public float Anim;
}

internal class MainForm : Form {
    List<Row> rows = new List<Row>();
    int sel, held;
    /// <summary>
    /// This is the binding awaiting a key; while it is set, the next key press goes to it instead
    /// of the menu.
    /// </summary>
    Bind wait;
    Glyphs title = new Glyphs( "TORRINIX", 64, new PointF( 320, 20 ) );
    Font big = new Font( "Arial", 22 ), small = new Font( "Arial", 14 );

    public MainForm() {
        Text = "Torrinix";
        ClientSize = new Size( 640, 480 );
        DoubleBuffered = true;
        Launcher.Load();
        rows.Add( new Row { Label = "Play", Big = true, Activate = () => {
            Launcher.Save();
            System.Diagnostics.Process.Start( System.IO.Path.Combine( Launcher.Dir, "Torrinix.exe" ) );
            Close();
        } } );
        foreach ( Opt o in Launcher.Opts ) {
            // Adding the length before the modulo keeps a step back from index 0 in range, so with
            // three values 0 - 1 + 3 gives 2.
            Action<int> step = d => o.Index = ( o.Index + d + o.Values.Length ) % o.Values.Length;
            rows.Add( new Row { Label = o.Title, Desc = o.Desc, Kind = o.Bool ? Kind.Toggle : Kind.Choice, Value = () => o.Labels[o.Index], Change = step, Activate = () => step( 1 ) } );
        }
        foreach ( Bind b in Launcher.Binds )
            rows.Add( new Row { Label = b.Label, Kind = Kind.Key, Value = () => b == wait ? "..." : b.Value, Activate = () => wait = b } );
        rows.Add( new Row { Label = "Quit", Activate = Close } );
        new Timer { Interval = 16, Enabled = true }.Tick += delegate { Tick(); };
    }

    public void Press( Keys k ) {
        Row r = rows[sel];
        // While a binding waits, any key but Escape becomes its value and Escape cancels.
        // Otherwise Up adds Count - 1 to wrap, so with six rows 0 goes to 5.
        if ( wait != null ) {
            if ( k != Keys.Escape ) wait.Value = k.ToString();
            wait = null;
        } else if ( k == Keys.Up || k == Keys.Down ) sel = ( sel + ( k == Keys.Up ? rows.Count - 1 : 1 ) ) % rows.Count;
        else if ( ( k == Keys.Left || k == Keys.Right ) && r.Change != null ) r.Change( k == Keys.Left ? -1 : 1 );
        else if ( k == Keys.Enter || k == Keys.Space ) r.Activate();
        else if ( k == Keys.Escape ) Close();
    }

    // Arrow keys never reach OnKeyDown here.
    protected override bool ProcessCmdKey( ref Message m, Keys k ) {
        Press( k );
        // Returning false leaves the key unhandled, so normal processing still runs after Press.
        return false;
    }

    protected override void OnMouseMove( MouseEventArgs e ) {
        // Rows are 44 pixels tall starting at y = 120, so y = 210 selects row 2.
        if ( e.Y >= 120 && e.Y < 120 + 44 * rows.Count ) sel = ( e.Y - 120 ) / 44;
    }

    protected override void OnMouseClick( MouseEventArgs e ) {
        if ( e.Button == MouseButtons.Left && e.Y >= 120 && ( e.Y - 120 ) / 44 == sel ) rows[sel].Activate();
    }

    public void Tick() {
        int now = Pad.Poll();
        // now & ~held keeps only buttons newly down since the last tick, so a held button fires
        // once. Bit i maps to the key at index i.
        for ( int i = 0; i < Pad.Count; i++ )
            if ( ( now & ~held & 1 << i ) != 0 ) Press( new[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Enter, Keys.Escape }[i] );
        held = now;
        for ( int i = 0; i < rows.Count; i++ )
            rows[i].Anim += ( ( i == sel ? 1 : 0 ) - rows[i].Anim ) * 0.2f;
        Invalidate();
    }

    protected override void OnPaint( PaintEventArgs e ) {
        Graphics g = e.Graphics;
        g.FillPath( sel == 0 ? title.Hot : title.Cold, title.Path );
        for ( int i = 0; i < rows.Count; i++ ) {
            Row r = rows[i];
            int y = 120 + 44 * i;
            using ( Brush hl = new SolidBrush( Color.FromArgb( (int)( 80 * r.Anim ), Color.SkyBlue ) ) )
                g.FillRectangle( hl, 44, y, 552, 40 );
            g.DrawString( r.Label, r.Big ? big : small, Brushes.Black, 60, r.Big ? y + 2 : y + 9 );
            // Choices show as < Medium >, keys as [Space], and toggles as the bare label.
            if ( r.Value != null ) g.DrawString( String.Format( r.Kind == Kind.Choice ? "< {0} >" : r.Kind == Kind.Key ? "[{0}]" : "{0}", r.Value() ), small, Brushes.Black, 400, y + 9 );
        }
        g.DrawString( rows[sel].Desc, small, Brushes.Gray, 60, 420 );
    }
}
