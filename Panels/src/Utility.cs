namespace Panels {
    using System;
    using System.Data.SqlClient;
    using System.Security.Cryptography;
    using System.Text;
    using Microsoft.Win32;

    /// <summary>
    /// Connects to the legacy Q/M (IRIS) database chosen in frmConnection. The server and database
    /// names are the ones the labeling panels read as LegacyServerName and LegacyDatabaseName.
    /// </summary>
    public class Utility {

        internal const string REG_PATH = @"SOFTWARE\GarvoLio\Design";
        internal const string KEY_SERVER = "Servername";
        internal const string KEY_DATABASE = "DBName";
        internal const string KEY_PASSWORDTYPE = "PasswordType";
        internal const string KEY_CUSTOMPASSWORD = "CustomPassword";

        private static IFormatProvider cc = System.Threading.Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// Opens the stored connection once to test it and hands it back closed. Returns false, leaving
        /// conn as it was, when no server or database is stored or the connection fails.
        /// </summary>
        public bool InitializeDatabaseConnection(ref SqlConnection conn) {
            try {
                string server = GetSetting(KEY_SERVER);
                string database = GetSetting(KEY_DATABASE);
                if (server.Length == 0 || database.Length == 0) {
                    return false;
                }

                conn = OpenConnection(server, database, GetPasswordType(), GetSetting(KEY_CUSTOMPASSWORD));
                return true;
            }
            catch (Exception) {
                return false;
            }
        }

        /// <summary>
        /// Builds the connection in the form DatabaseEnumerator uses, opens and closes it; throws when it
        /// cannot be opened.
        /// </summary>
        internal static SqlConnection OpenConnection(string server, string database, PasswordType passwordType, string customPassword) {
            string pwd;
            switch (passwordType) {
                case PasswordType.Blank:
                    pwd = string.Empty;
                    break;
                case PasswordType.Default:
                    pwd = "<IRIS_SA_PASSWORD>";
                    break;
                default:
                    pwd = customPassword;
                    break;
            }

            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder("pooling=false;user id=sa;persist security info=False;");
            csb.Password = pwd ?? string.Empty;
            csb.DataSource = server;
            csb.InitialCatalog = database;
            SqlConnection conn = new SqlConnection(csb.ConnectionString);
            conn.Open();
            conn.Close();
            return conn;
        }

        internal static string GetSetting(string key) {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(REG_PATH)) {
                return rk == null ? string.Empty : Convert.ToString(rk.GetValue(key, string.Empty), cc);
            }
        }

        /// <summary>
        /// Default when nothing is stored, as the default radio button of frmConnectionAdvanced.
        /// </summary>
        internal static PasswordType GetPasswordType() {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(REG_PATH)) {
                return rk == null ? PasswordType.Default : (PasswordType)Convert.ToInt32(rk.GetValue(KEY_PASSWORDTYPE, (int)PasswordType.Default), cc);
            }
        }

        /// <summary>
        /// A password in the form the labeling panels store it in the registry: encrypted for the current
        /// user (DPAPI), in base 64.
        /// </summary>
        public static string ProtectPassword(string password) {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// The password from its stored form; a value stored in plain text by an earlier version is read as it is.
        /// </summary>
        public static string UnprotectPassword(string stored) {
            try {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (FormatException) {
                return stored;
            }
            catch (CryptographicException) {
                return stored;
            }
        }

        internal static void SaveSettings(string server, string database, PasswordType passwordType, string customPassword) {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(REG_PATH)) {
                rk.SetValue(KEY_SERVER, server);
                rk.SetValue(KEY_DATABASE, database);
                rk.SetValue(KEY_PASSWORDTYPE, (int)passwordType, RegistryValueKind.DWord);
                rk.SetValue(KEY_CUSTOMPASSWORD, customPassword);
            }
        }
    }
}
