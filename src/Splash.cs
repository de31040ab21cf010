/*
 * Builds the title text as a bold outline path centred on the given point, plus gold and blue
 * vertical gradients over its bounds for the painter to choose between.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

internal class Glyphs {
    public GraphicsPath Path;
    public RectangleF Bounds;
    public LinearGradientBrush Hot;
    public LinearGradientBrush Cold;

    public Glyphs( string text, float size, PointF centre ) {
        Path = new GraphicsPath();
        Path.AddString( text, FontFamily.GenericSansSerif, (int)FontStyle.Bold, size, centre, new StringFormat { Alignment = StringAlignment.Center } );
        Bounds = Path.GetBounds();
        Hot = new LinearGradientBrush( Bounds, Color.Gold, Color.OrangeRed, 90f );
        Cold = new LinearGradientBrush( Bounds, Color.LightCyan, Color.SteelBlue, 90f );
    }
}
