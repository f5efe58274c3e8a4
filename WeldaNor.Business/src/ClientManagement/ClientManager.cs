/*
 * Wraps an upload service behind static calls for registering an office, reading office and client
 * settings, finishing office setup, saving a fee schedule, deleting office data by category,
 * recording upload dates, sending upload emails and updating the office version. Every method
 * except SetOfficeSetupValues resolves IServiceUpload from a fresh child lifetime scope of
 * IoCContainer.BaseContainer, makes one call on it and disposes both, so calls share no state.
 * SetOfficeSetupValues and SaveOfficeUploadDates change the passed OfficeDTO in memory, and only
 * SaveOfficeUploadDates sends it to the service itself. The class has no fields, so callers supply
 * every key and DTO.
 */
using Autofac;
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using WeldaNor.Interfaces;
using System;
using System.Threading.Tasks;

namespace WeldaNor.Business.ClientManagement
{
    public static class ClientManager
    {
        #region Register

        /// <summary>
        /// Register Office through the upload service
        /// </summary>
        public static string RegisterClient(Guid officeKey, string ip, string compName, string procId)
        {
            // The catch block rethrows with a bare throw, which keeps the original stack trace.
            // Any failure in resolving the service or in the service call reaches the caller
            // unchanged, and every method below repeats this pattern.
            try
            {
                // A new child scope per call means the resolved service and any per-scope
                // dependencies are released when the call ends. The inner using disposes the
                // service first, then the scope is disposed, so nothing resolved here may be kept
                // past the block.
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // The string from RegisterOffice is passed back as is. Its meaning, and its
                    // value when registration does not succeed, are up to the service and are not
                    // checked here.
                    return service.RegisterOffice(officeKey, ip, compName, procId);
                }
            }
            catch (Exception) { throw; }
        }

        #endregion

        #region Read

        /// <summary>
        /// Read Office settings
        /// </summary>
        public static OfficeDTO GetOfficeSettings(string officeKey)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // The office key is passed on as a string here, while other methods take Guid
                    // keys. No parsing or validation happens before the service sees it.
                    return service.GetOfficeSettings(officeKey);
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Read Client settings
        /// </summary>
        public static ClientDTO GetClientSettings(Guid clientKey)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // Returns the service's ClientDTO directly. If the client is not found, the
                    // caller gets whatever the service returns, because there is no null check
                    // here.
                    return service.GetClientSettings(clientKey);
                }
            }
            catch (Exception) { throw; }
        }

        #endregion

        /// <summary>
        /// Only fills setup fields on the given OfficeDTO in memory and sends nothing to the
        /// service. The changes are stored only if the same object is later passed to a saving call
        /// such as CompleteSetup. A null office throws NullReferenceException at the first
        /// assignment.
        /// </summary>
        public static void SetOfficeSetupValues(OfficeDTO office, int pmsId, string connectionString, string dataPath = null)
        {
            office.PMSID = pmsId;
            office.ConnString = connectionString;
            // Because dataPath defaults to null, calling without it clears any PMSPath already on
            // the office rather than keeping it.
            office.PMSPath = dataPath;
            // Updated is set to true on every call, even if the new values equal the old ones.
            office.Updated = true;
        }
        public static bool CompleteSetup(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // The bool from CompleteOfficeSetup is returned unchecked, so the caller must
                    // handle a false result. Unlike SaveOfficeUploadDates, no exception is raised
                    // for it.
                    return service.CompleteOfficeSetup(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static bool SaveFeeSchedule(Guid officeId, string feeScheduleName)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // The fee schedule name goes to the service without trimming or empty checks,
                    // and the service's bool is the result.
                    return service.SaveFeeSchedule(officeId, feeScheduleName);
                }
            }
            catch (Exception) { throw; }
        }

        #region Delete

        /// <summary>
        /// The delete methods in this region fall into two groups. Those taking an OfficeDTO hand
        /// the whole object to the service, while those from DeleteInsuranceCarrierDataAsync on
        /// take only the office Guid. Each deletes one category through its own scope, so running
        /// several in sequence opens one scope per category.
        /// </summary>
        public static async Task<bool> DeleteExistingDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // Awaiting inside the using blocks keeps the service and scope alive until the
                    // delete finishes. Returning the task without await would dispose them while
                    // the operation could still be running. The same holds for every async method
                    // in this class.
                    return await service.DeleteExistingDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteAppointmentDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteAppointmentDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteAppointmentProviderDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteAppointmentProviderDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteProcedureDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteProcedureDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteAdjustmentDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteAdjustmentDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteInsurancePaymentDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteInsurancePaymentDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteReferralDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteReferralDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteWalkoutPaymentDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteWalkoutPaymentDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeletePaymentDataAsync(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeletePaymentDataAsync(office);
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// From here on, the delete methods take the office Guid instead of an OfficeDTO. The
        /// caller must pass the office's identifier, which is forwarded without any check here.
        /// </summary>
        public static async Task<bool> DeleteInsuranceCarrierDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteInsuranceCarrierDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeletePatientDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeletePatientDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteProcedureDescriptionDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteProcedureDescriptionDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteProviderDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteProviderDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteFeeScheduleDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteFeeScheduleDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteAppointmentCodeDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteAppointmentCodeDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteARDetailDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteARDetailDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteAppointmentReasonsDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteAppointmentReasonsDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteRecallTypeDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteRecallTypeDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeleteRecallPatientDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteRecallPatientDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task<bool> DeletePaymentTypeDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeletePaymentTypeDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// This is the last of the delete methods. Like the others, it reports the service's bool
        /// and throws only if resolution or the service throws.
        /// </summary>
        public static async Task<bool> DeleteBillingTypeDataAsync(Guid officeId)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    return await service.DeleteBillingTypeDataAsync(officeId);
                }
            }
            catch (Exception) { throw; }
        }

        #endregion

        /// <summary>
        /// Sets four upload-date fields on the office and saves them, so the office object is
        /// changed even when the save fails. Unlike the other pass-through methods, a false result
        /// from the service becomes an exception here.
        /// </summary>
        public static async Task SaveOfficeUploadDates(OfficeDTO office)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // One timestamp is taken so that BillingStartDate and DataUploadDate receive
                    // the same value. It is DateTime.UtcNow passed through
                    // CommonMethods.ConvertToEST.
                    var uploadDate = CommonMethods.ConvertToEST(DateTime.UtcNow);
                    // FirstDataPull is set to false on every call, whatever its earlier value.
                    office.FirstDataPull = false;
                    office.BillingStartDate = uploadDate;
                    // LastDataPullDate becomes midnight on the first day of the month before
                    // uploadDate. For an upload on the 15th of March it becomes the 1st of
                    // February. For any day in January it becomes the 1st of December of the
                    // previous year, because AddMonths rolls the year back.
                    office.LastDataPullDate = new DateTime(uploadDate.Year, uploadDate.Month, 1).AddMonths(-1);
                    office.DataUploadDate = uploadDate;
                    // A false result throws a plain Exception with a fixed message, which the
                    // outer catch rethrows. The office fields set above are not reverted.
                    if (!await service.SaveOfficeUploadDatesAsync(office))
                        throw new Exception("Error during updating Client Upload Dates!");
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task SendUploadNotification(string clientName, string firmName, string firmEmail, Guid firmID)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // The task completes when the service's send completes. No result is returned,
                    // so only an exception shows that the notification failed.
                    await service.SendUploadNotificationAsync(clientName, firmName, firmEmail, firmID);
                }
            }
            catch (Exception) { throw; }
        }

        public static async Task SendFailedUploadEmail(string clientName, string uploadVersion, string firmEmail, Guid firmID)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    // Same shape as SendUploadNotification, but the upload version string is
                    // forwarded unchanged in the position where that method passes the firm name.
                    await service.SendFailedUploadEmailAsync(clientName, uploadVersion, firmEmail, firmID);
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Runs synchronously and returns nothing, so the caller cannot tell from the return value
        /// whether the version was stored. Only an exception from resolution or the service signals
        /// failure.
        /// </summary>
        public static void UpdateOfficeVersion(Guid officeId, string version)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (var service = scope.Resolve<IServiceUpload>())
                {
                    service.UpdateOfficeVersion(officeId, version);
                }
            }
            catch (Exception) { throw; }
        }
    }
}
