using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

internal class Row {
    public string Label, Desc;
    public Kind Kind;
    public Func<string> Value;
    public Action Activate;
    public Action<int> Change;
    public bool Big;
    public float Anim;
}
