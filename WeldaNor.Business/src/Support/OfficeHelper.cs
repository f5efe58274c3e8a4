/*
 * Decides which screen the app opens with, and reads two values from the settings XML.
 * InitializeOffice fills the passed OfficeValuesDTO in three steps: office settings by key, then a
 * connection test against the practice system, then client settings. A blank key, an unfinished
 * setup or a failed connection returns SETTINGS_CONTROL instead of MAIN_CONTROL.
 */
using WeldaNor.Business.ClientManagement;
using WeldaNor.DTO;
using System;
using System.Linq;
using System.Xml.Linq;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.Business.Support
{
    public static class OfficeHelper
    {
        public static ControlsEnum InitializeOffice(string officeKey, OfficeValuesDTO officeValues)
        {
            try
            {
                if (String.IsNullOrEmpty(officeKey))
                {
                    return ControlsEnum.SETTINGS_CONTROL;
                }

                officeValues.OfficeData = ClientManager.GetOfficeSettings(officeKey);

                if (!officeValues.OfficeData.IsSetup)
                {
                    return ControlsEnum.SETTINGS_CONTROL;
                }

                if (officeValues.OfficeData.IsSetup)
                {
                    // With no PMS id or no connection string the test is skipped and startup
                    // carries on to the main screen.
                    if (officeValues.OfficeData.PMSID.HasValue && !string.IsNullOrEmpty(officeValues.OfficeData.ConnString))
                    {
                        if (!SupportMethods.CheckConnection(officeValues.OfficeData.PMSID.Value, officeValues.OfficeData.ConnString))
                        {
                            // Marks the loaded settings as no longer set up and as changed, in the
                            // object the caller passed in.
                            officeValues.OfficeData.IsSetup = false;
                            officeValues.OfficeData.Updated = true;
                            return ControlsEnum.SETTINGS_CONTROL;
                        }
                    }
                }

                // Client settings are loaded only on the path to the main screen.
                officeValues.ClientData = ClientManager.GetClientSettings(officeValues.OfficeData.ClientID);

                return ControlsEnum.MAIN_CONTROL;
            }
            catch (Exception)
            {

                throw;
            }
        }

        public static string GetOfficeKey()
        {
            try
            {
                var doc = SupportMethods.GetSettingsXml();
                if(doc == null)
                { 
                    return string.Empty;
                }
                // A missing settings file gives an empty key, but a file without an officekey
                // element throws from First.
                return doc.Descendants("officekey").First().Value;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool IsSchedulerEnabled()
        {
            try
            {
                var doc = SupportMethods.GetSettingsXml();
                if(doc == null)
                {
                    return false;
                }
                // Accepts "true" or "false" in any letter case; any other text throws a
                // FormatException.
                return Convert.ToBoolean(doc.Descendants("enableScheduler").First().Value);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
