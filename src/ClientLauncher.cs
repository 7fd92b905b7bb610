/*
 * Opens a web portal for the user. It searches fixed install folders for Edge, then Chrome, and
 * starts the first one found in app-window mode. Otherwise it passes the address to the system's
 * default handler, and if that fails too, it shows a message box.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal static class ClientLauncher
{
    // Open in app window (no browser tabs/address bar) when Edge or Chrome exists.
    private const string Portal = "https://portal.example/";

    [STAThread]
    private static void Main()
    {
        var roots = new[]
        {
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
            Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        };
        // Candidates form the outer loop, so Edge found under any root is preferred over Chrome
        // under any root.
        var candidates = new[]
        {
            @"Microsoft\Edge\Application\msedge.exe",
            @"Google\Chrome\Application\chrome.exe",
        };

        foreach (var rel in candidates)
        {
            foreach (var root in roots)
            {
                var exe = Path.Combine(root, rel);
                if (!File.Exists(exe))
                {
                    continue;
                }

                // A Win32Exception from a failed start moves on to the next root or browser
                // instead of ending the program.
                try
                {
                    var psi = new ProcessStartInfo(exe, "--app=" + Portal) { UseShellExecute = false };
                    Process.Start(psi);
                    return;
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // try next
                }
            }
        }

        try
        {
            // The shell opens the URL through its registered handler.
            var psi = new ProcessStartInfo(Portal) { UseShellExecute = true };
            Process.Start(psi);
        }
        catch (System.ComponentModel.Win32Exception)
        {
            // This is the last resort when no browser could be started.
            MessageBox.Show(
                "Open portal.example in your browser to sign in.",
                "Portal Client");
        }
    }
}
