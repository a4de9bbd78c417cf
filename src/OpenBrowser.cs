/*
 * Starts a browser executable shipped beside this program, giving it a fixed profile folder under
 * the user's local application data and forwarding only arguments that parse as absolute http or
 * https URLs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal static class OpenBrowserLauncher
{
    [STAThread]
    private static void Main(string[] arguments)
    {
        string browser = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firefox.exe");
        if (!File.Exists(browser))
        {
            MessageBox.Show("Extract the complete OpenBrowser preview archive before launching it.", "OpenBrowser");
            return;
        }

        string profile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Obmeto",
            "OpenBrowser",
            "Profiles",
            "default");
        // CreateDirectory does nothing when the folder already exists, so every launch reuses the
        // same profile.
        Directory.CreateDirectory(profile);
        string options = "-no-remote -profile \"" + profile + "\"";
        foreach (string argument in arguments)
        {
            Uri uri;
            // Accepted URLs are quoted in AbsoluteUri form; anything else, such as a file path or
            // another scheme, is silently dropped.
            if (Uri.TryCreate(argument, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp))
            {
                options += " \"" + uri.AbsoluteUri + "\"";
            }
        }

        ProcessStartInfo start = new ProcessStartInfo(browser, options);
        start.UseShellExecute = false;
        start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Process.Start(start);
    }
}
