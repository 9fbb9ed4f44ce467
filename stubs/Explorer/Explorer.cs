using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Stand-in for Explorer.exe, the Windows shell: "Explorer.exe path" shows a folder or opens a file,
/// "Explorer.exe /select,path" shows the folder holding it. It hands the path on to the desktop's
/// xdg-open; with none installed it says so and ends.
/// </summary>
static class Explorer
{
    static int Main(string[] args)
    {
        string path = string.Join(" ", args).Replace('\\', '/').Trim();
        if (path.StartsWith("/select,", StringComparison.OrdinalIgnoreCase))
        {
            path = Path.GetDirectoryName(path.Substring("/select,".Length).Trim('"'));
        }
        try
        {
            Process.Start(new ProcessStartInfo("xdg-open", "\"" + path.Trim('"') + "\"") { UseShellExecute = false });
            return 0;
        }
        catch (Win32Exception)
        {
            Console.Error.WriteLine("Explorer: no xdg-open to show " + path);
            return 1;
        }
    }
}
