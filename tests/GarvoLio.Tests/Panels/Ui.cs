using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GarvoLio.Tests.Panels
{
    /// <summary>
    /// Drives modal dialogs from a timer on the test's UI thread: each step is tried on every tick until
    /// it returns true. After a minute every modal form is closed, so a broken dialog fails the test
    /// instead of hanging it.
    /// </summary>
    internal static class Ui
    {
        public static Timer Drive(params Func<bool>[] steps)
        {
            Timer timer = new Timer { Interval = 100 };
            DateTime deadline = DateTime.Now.AddMinutes(1);
            int i = 0;
            timer.Tick += (s, e) =>
            {
                if (DateTime.Now > deadline)
                {
                    timer.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close();
                }
                else if (i < steps.Length && steps[i]() && ++i == steps.Length)
                {
                    timer.Stop();
                }
            };
            timer.Start();
            return timer;
        }

        public static Form Shown(string text)
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == text);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Clicks from the message loop, so a modal dialog that the click opens does not block the timer.
        /// </summary>
        public static bool Click(Form form, string buttonText)
        {
            Button button = form == null ? null : All(form).OfType<Button>().FirstOrDefault(b => b.Text == buttonText);
            if (button == null) return false;
            form.BeginInvoke(new Action(button.PerformClick));
            return true;
        }

        /// <summary>
        /// Types a name into the file name box of Mono's file dialog and accepts it.
        /// </summary>
        public static bool ChooseFile(string title, string path, string acceptText)
        {
            Form dialog = Shown(title);
            if (dialog == null) return false;
            All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            return Click(dialog, acceptText);
        }
    }

    /// <summary>
    /// Sets Panels' values under HKCU\SOFTWARE\GarvoLio\Design for one test and puts the previous ones back.
    /// </summary>
    internal sealed class DesignSettings : IDisposable
    {
        public const string Key = @"SOFTWARE\GarvoLio\Design";
        private static readonly string[] Names = { "Servername", "DBName", "PasswordType", "CustomPassword" };
        private readonly Dictionary<string, object> _saved = new Dictionary<string, object>();

        public DesignSettings(params object[] nameValuePairs)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Key))
            {
                foreach (string name in Names)
                {
                    _saved[name] = rk.GetValue(name);
                    rk.DeleteValue(name, false);
                }
                for (int i = 0; i < nameValuePairs.Length; i += 2)
                {
                    rk.SetValue((string)nameValuePairs[i], nameValuePairs[i + 1]);
                }
            }
        }

        public static object Get(string name)
        {
            return Registry.GetValue(@"HKEY_CURRENT_USER\" + Key, name, null);
        }

        public void Dispose()
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Key))
            {
                foreach (KeyValuePair<string, object> saved in _saved)
                {
                    if (saved.Value == null) rk.DeleteValue(saved.Key, false);
                    else rk.SetValue(saved.Key, saved.Value);
                }
            }
        }
    }
}
