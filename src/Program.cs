/*
 * Runs the Windows Forms message loop with a RecorderForm as the main window until it closes.
 */
using System;
using System.Windows.Forms;

/// <summary></summary>
internal static class Program
{
    /// <summary>
    ///     Application entry point.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault( false );
        Application.Run( new RecorderForm() );
    }
}
