using System;
using System.IO;
using GarvoLio.Tests.Panels;
using LegacyQmServer;
using Microsoft.Win32;

namespace GarvoLio.Tests.LegacyQm
{
    /// <summary>
    /// The legacy Q/M SQL Server stand-in, in process on a free loopback port, with the legacy connection
    /// settings (HKCU SOFTWARE\GarvoLio\Design) pointed at it; the settings are put back at the end.
    /// </summary>
    public sealed class LegacyQmServerFixture : IDisposable
    {
        public const string DesignKey = DesignSettings.Key;
        readonly DesignSettings _saved = new DesignSettings();
        TdsServer _server;

        public LegacyQmServerFixture()
        {
            Start();
        }

        public string Server { get; private set; }

        public void Start()
        {
            _server = Program.Open(0, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "legacyqm.xml"));
            Server = "127.0.0.1," + _server.Port;
        }

        /// <summary>Stops the server; its port stays closed until Start.</summary>
        public void Stop()
        {
            _server.Dispose();
        }

        /// <summary>Stores the connection the labeling panels use, as frmConnection does.</summary>
        public void Use(string database, string server = null)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DesignKey))
            {
                key.SetValue("Servername", server ?? Server);
                key.SetValue("DBName", database);
                key.DeleteValue("PasswordType", false);
                key.DeleteValue("CustomPassword", false);
            }
        }

        public void Dispose()
        {
            _server.Dispose();
            _saved.Dispose();
        }
    }
}
