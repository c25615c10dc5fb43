/*
 * Holds process-wide values read from the registry and builds the plant detail address from them.
 * The static constructor runs before first use of any member. It loads the serial number and
 * detail URL template from the local machine hive, and ActionUUID from the current user hive or
 * else from application settings. The setters can replace any of these values later, and
 * ShowPlantDetail reads them on each call.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;

namespace GarvoLio
{
    public static class Utility
    {
        #region constants
        private const string SERIAL_LOC = @"SOFTWARE\Obdeno\GarvoLio\4.5\USER"; //USER is for serial number
        private const string SERIAL_VAL = "SerialNum";
        private const string PLANTURL_LOC = @"SOFTWARE\Garden Graphics\GarvoLio";
        private const string PLANTURL_VAL = "PlantDetailUrl";
        private const string ACTIONUUID_LOC = @"SOFTWARE\GarvoLio\Design\SoftscapeLabeling"; //ActionUUID is located in HKEY_CURRENT_USER
        private const string ACTIONUUID_VAL = "ActionUUID";
        #endregion

        #region fields
        private static string _SerialNumber;
        private static string _PlantDetailUrl;
        private static string _ActionUUID;
        #endregion

        #region constructors
        /// <summary>
        /// A missing key leaves its field null. An exception at any step goes to the error handler
        /// and skips the remaining reads, so the later fields stay null too.
        /// </summary>
        static Utility()
        {
            try
            {
                //get the GarvoLio SerialNumber
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(SERIAL_LOC);
                if (rk != null)
                    _SerialNumber = rk.GetValue(SERIAL_VAL).ToString();

                //get the GarvoLio Plant Detail URL
                rk = Registry.LocalMachine.OpenSubKey(PLANTURL_LOC);
                if (rk != null)
                    _PlantDetailUrl = rk.GetValue(PLANTURL_VAL).ToString();

                //get the GarvoLio ActionUUID
                rk = Registry.CurrentUser.OpenSubKey(ACTIONUUID_LOC);
                // Only ActionUUID has a fallback, taken from application settings when its key is
                // absent.
                if (rk != null)
                    _ActionUUID = rk.GetValue(ACTIONUUID_VAL).ToString();
                else
                    _ActionUUID = Properties.Settings.Default.ActionUUID;

            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

        }
        #endregion

        #region properties
        public static string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }
        public static string PlantDetailUrl
        {
            get
            {
                return _PlantDetailUrl;
            }
            set
            {
                _PlantDetailUrl = value;
            }
        }
        public static string ActionUUID
        {
            get
            {
                return _ActionUUID;
            }
            set
            {
                _ActionUUID = value;
            }
        }
        #endregion

        #region public methods
        public static void ShowCustomImage(string ImagePath)
        {
            try
            {
           
                // Starts the given path as a process, so a file opens with the handler the shell
                // associates with it. Failures go to the error handler.
                Process.Start(ImagePath);
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }
        }
        public static void ShowPlantDetail(string HorticopiaId)
        {
            try
            {

                // place variables in the URL string
                string theURL = PlantDetailUrl.Replace("#1#", Uri.EscapeDataString(SerialNumber ?? ""));
                theURL = theURL.Replace("#2#", Uri.EscapeDataString(ActionUUID ?? ""));
                theURL = theURL.Replace("#3#", Uri.EscapeDataString(HorticopiaId ?? ""));

                Process.Start("iexplore.exe", theURL);
            }
            catch (Exception ex)
            {
                DSErrorHandler.ErrorHandler.HandleError(ex);
            }

        }

       #endregion

    }

}
