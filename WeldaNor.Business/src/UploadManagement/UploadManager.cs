/*
 * Prepares one upload run for an office and returns the practice-system adapter to extract with.
 * It resolves IDental from the container that IoCContainer.RegisterAllTypes built, then deletes
 * the office's earlier uploaded data table by table through ClientManager. Next it initializes the
 * adapter with the office and a settings DTO copied from the client, and fills the adapter's
 * dictionaries. The deletes run in a fixed order and stop at the first one that reports failure,
 * which ends in an exception.
 */
using Autofac;
using WeldaNor.Business.ClientManagement;
using WeldaNor.DTO;
using WeldaNor.Interfaces;
using System;
using System.Threading.Tasks;

namespace WeldaNor.Business.UploadManagement
{
    public static class UploadManager
    {
        public static async Task<IDental> InitializeUpload(OfficeDTO office, ClientDTO client)
        {
            try
            {
                // Null means no register method has run; RegisterServiceType also builds a
                // container, but without IDental, so Resolve below would still throw.
                if (IoCContainer.BaseContainer == null)
                {
                    throw new Exception("IoCContainer.BaseContainer is null - IDental cannot be resolved. RegisterAllTypes was not called during initialization.");
                }

                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    // Resolved before any deletion, so a missing adapter registration fails while
                    // the old data is still in place.
                    var dentalSystem = scope.Resolve<IDental>();

                    // The first eight calls take the office DTO and cover appointments,
                    // procedures, adjustments, referrals and payments; from insurance carriers
                    // onward, the calls take only OfficeID and cover patients, providers, codes,
                    // fee schedules and types.
                    var deleted = await ClientManager.DeleteAppointmentDataAsync(office);
                    if(deleted)
                    {
                        deleted = await ClientManager.DeleteAppointmentProviderDataAsync(office);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteProcedureDataAsync(office);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteAdjustmentDataAsync(office);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteInsurancePaymentDataAsync(office);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteReferralDataAsync(office);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteWalkoutPaymentDataAsync(office);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeletePaymentDataAsync(office);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteInsuranceCarrierDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeletePatientDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteProcedureDescriptionDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteProviderDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteFeeScheduleDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteAppointmentCodeDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteARDetailDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteAppointmentReasonsDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteRecallTypeDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteRecallPatientDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeletePaymentTypeDataAsync(office.OfficeID);
                    }

                    if (deleted)
                    {
                        deleted = await ClientManager.DeleteBillingTypeDataAsync(office.OfficeID);
                    }

                    // Example: if DeleteProcedureDataAsync returns false, the deletions from
                    // adjustments through billing types never run, while the appointment and
                    // appointment-provider data are already gone; nothing is restored before this
                    // throws.
                    if (!deleted)
                    {
                        throw new Exception("There's a problem with deleting existing entities!");
                    }

                    // Only these five client fields reach the adapter.
                    var clientSettings = new ClientSettingsDTO {
                        RecareCodes = client.RecareCodes,
                        FeeScheduleName = client.FeeScheduleName,
                        ClinicID = client.ClinicID,
                        UseApptReasons = client.UseApptReasons,
                        IsDisabled = client.IsDisabled
                    };

                    // Initialize gets the office and settings before FillDictionaries runs; the
                    // adapter is returned only after both complete, and an exception from either
                    // propagates.
                    await dentalSystem.Initialize(office, clientSettings);

                    await dentalSystem.FillDictionaries();

                    return dentalSystem;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
