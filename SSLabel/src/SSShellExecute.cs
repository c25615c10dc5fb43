using System.Diagnostics;

namespace SSLabel
{
    /// <summary>
    /// Starts a program with its parameters in the given window state (OpenUrl starts the browser with a URL).
    /// </summary>
    public class SSShellExecute
    {
        public enum ShowWindowCommands
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3
        }

        public ShowWindowCommands ShowMode = ShowWindowCommands.SW_SHOWNORMAL;
        public string Path = "";
        public string Parameters = "";

        public void Execute()
        {
            ProcessStartInfo info = new ProcessStartInfo(Path, Parameters);
            info.UseShellExecute = false;
            info.WindowStyle = ShowMode == ShowWindowCommands.SW_SHOWMAXIMIZED ? ProcessWindowStyle.Maximized : ProcessWindowStyle.Normal;
            Process.Start(info);
        }
    }
}
