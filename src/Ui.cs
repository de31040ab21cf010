using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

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
    int sel;
    Glyphs title = new Glyphs( "TORRINIX", 64 );
    Font big = new Font( "Arial", 22 ), small = new Font( "Arial", 14 );
    StringFormat mid = new StringFormat { LineAlignment = StringAlignment.Center };

    public MainForm() {
        Text = "Torrinix";
        ClientSize = new Size( 640, 480 );
        DoubleBuffered = true;
        BackColor = Color.Black;
        Launcher.Load();
        rows.Add( new Row { Label = "Play", Big = true } );
        foreach ( Opt o in Launcher.Opts )
            rows.Add( new Row { Label = o.Title, Desc = o.Desc, Kind = o.Bool ? Kind.Toggle : Kind.Choice, Value = () => o.Labels[o.Index] } );
        foreach ( Bind b in Launcher.Binds )
            rows.Add( new Row { Label = b.Label, Kind = Kind.Key, Value = () => b.Value } );
        rows.Add( new Row { Label = "Quit" } );
        Timer t = new Timer { Interval = 16, Enabled = true };
        t.Tick += delegate { Tick(); };
    }

    public void Tick() {
        for ( int i = 0; i < rows.Count; i++ )
            rows[i].Anim += ( ( i == sel ? 1 : 0 ) - rows[i].Anim ) * 0.2f;
        Invalidate();
    }

    protected override void OnPaint( PaintEventArgs e ) {
        Graphics g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.TranslateTransform( ( ClientSize.Width - title.Bounds.Width ) / 2 - title.Bounds.X, 24 - title.Bounds.Y );
        g.FillPath( sel == 0 ? title.Hot : title.Cold, title.Path );
        g.ResetTransform();
        for ( int i = 0; i < rows.Count; i++ ) {
            Row r = rows[i];
            RectangleF rc = new RectangleF( 60, 120 + 44 * i, 520, 40 );
            using ( Brush hl = new SolidBrush( Color.FromArgb( (int)( 80 * r.Anim ), Color.SkyBlue ) ) )
                g.FillRectangle( hl, 44, rc.Y, 552, 40 );
            string v = r.Value == null ? "" : r.Value();
            if ( r.Kind == Kind.Choice ) v = "< " + v + " >";
            if ( r.Kind == Kind.Key ) v = "[" + v + "]";
            g.DrawString( r.Label, r.Big ? big : small, Brushes.White, rc, mid );
            rc.X += 340;
            g.DrawString( v, small, Brushes.White, rc, mid );
        }
        g.DrawString( rows[sel].Desc, small, Brushes.Gray, 60, 420 );
    }
}
