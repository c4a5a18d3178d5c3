/*
 * Starts the program: it sets up Windows Forms rendering, then shows SettingsForm and blocks until
 * that window closes.
 */
using System;
using System.Windows.Forms;

internal static class Program
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        // Visual styles and the text-rendering default must both be set before any window is
        // created; SetCompatibleTextRenderingDefault throws once a window exists.
        InitializeVisualStyles();
        SetCompatibleTextRendering(false);
        RunMainForm(new SettingsForm());
        // Reached only after Run returns, when the main form has closed.
        ExitApplication();
    }

    internal static void InitializeVisualStyles()
    {
        System.Windows.Forms.Application.EnableVisualStyles();
    }

    internal static void SetCompatibleTextRendering(bool defaultValue)
    {
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(defaultValue);
    }

    internal static void RunMainForm(System.Windows.Forms.Form form)
    {
        System.Windows.Forms.Application.Run(form);
    }

    internal static void ExitApplication()
    {
        System.Windows.Forms.Application.Exit();
    }
}
