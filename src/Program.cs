/*
 * Starts the launcher window on an STA thread, with the DPI call wrapped so that a failure there
 * does not stop startup.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal static class Program {
    [DllImport( "user32.dll" )]
    static extern bool SetProcessDPIAware();

    [STAThread]
    static void Main() {
        try { SetProcessDPIAware(); } catch { }
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault( false );
        Application.Run( new MainForm() );
    }
}
