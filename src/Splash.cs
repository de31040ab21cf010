using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

internal class Glyphs {
    public GraphicsPath Path;
    public RectangleF Bounds;
    public LinearGradientBrush Hot;
    public LinearGradientBrush Cold;
}
