/*
 * Gives the business layer one contract for the remote upload service. It covers office
 * registration and settings lookups, per-kind deletes, per-kind uploads keyed by the office Guid,
 * and the two notification emails. Both email methods take the same four parameters as
 * NewDataAvailable and SendFailedUploadEmail in IDMUploadService. The interface extends
 * IDisposable, so whoever creates an instance is responsible for disposing it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WeldaNor.DTO;

namespace WeldaNor.Interfaces
{
    /// <summary>
    /// The upload service as the business layer sees it: office registration and settings, the
    /// deletes and uploads of each record kind, and the notification emails.
    /// </summary>
    public interface IServiceUpload : IDisposable
    {
        bool CompleteOfficeSetup(OfficeDTO officeDTO);
        Task<bool> DeleteARDetailDataAsync(Guid officeId);
        /// <summary>
        /// Deletes come in two shapes. The kinds passed an OfficeDTO are adjustments, appointments,
        /// appointment providers, insurance payments, payments, procedures, referrals and walkout
        /// payments. These are exactly the kinds whose delete in IDMUploadService also takes a
        /// last-data-pull date. The kinds passed only a Guid match remote deletes keyed by office
        /// id alone.
        /// </summary>
        Task<bool> DeleteAdjustmentDataAsync(OfficeDTO officeDTO);
        Task<bool> DeleteAppointmentCodeDataAsync(Guid officeId);
        Task<bool> DeleteAppointmentDataAsync(OfficeDTO officeDTO);
        Task<bool> DeleteAppointmentProviderDataAsync(OfficeDTO officeDTO);
        Task<bool> DeleteAppointmentReasonsDataAsync(Guid officeId);
        Task<bool> DeleteBillingTypeDataAsync(Guid officeId);
        /// <summary>
        /// Takes a whole OfficeDTO. DeleteOfficeData in IDMUploadService, the remote call with the
        /// matching shape, takes an office id and a last-data-pull date.
        /// </summary>
        Task<bool> DeleteExistingDataAsync(OfficeDTO officeDTO);
        Task<bool> DeleteFeeScheduleDataAsync(Guid officeId);
        Task<bool> DeleteInsuranceCarrierDataAsync(Guid officeId);
        Task<bool> DeleteInsurancePaymentDataAsync(OfficeDTO officeDTO);
        Task<bool> DeletePatientDataAsync(Guid officeId);
        Task<bool> DeletePaymentDataAsync(OfficeDTO officeDTO);
        Task<bool> DeletePaymentTypeDataAsync(Guid officeId);
        Task<bool> DeleteProcedureDataAsync(OfficeDTO officeDTO);
        Task<bool> DeleteProcedureDescriptionDataAsync(Guid officeId);
        Task<bool> DeleteProviderDataAsync(Guid officeId);
        Task<bool> DeleteRecallPatientDataAsync(Guid officeId);
        Task<bool> DeleteRecallTypeDataAsync(Guid officeId);
        Task<bool> DeleteReferralDataAsync(OfficeDTO officeDTO);
        Task<bool> DeleteWalkoutPaymentDataAsync(OfficeDTO officeDTO);
        /// <summary>
        /// Both settings lookups are synchronous. Clients are keyed by Guid, but GetOfficeSettings
        /// takes the office id as a string, so callers holding a Guid must pass its text form.
        /// </summary>
        ClientDTO GetClientSettings(Guid clientId);
        OfficeDTO GetOfficeSettings(string officeId);
        /// <summary>
        /// Returns a string and takes the same office id, address, computer name and process id
        /// parameters as RegisterOfficeKey in IDMUploadService.
        /// </summary>
        string RegisterOffice(Guid officeId, String ip, String compName, string procId);
        bool SaveFeeSchedule(Guid officeId, string feeScheduleName);
        /// <summary>
        /// This is asynchronous and returns bool, unlike CompleteOfficeSetup and SaveFeeSchedule,
        /// which block the caller until they return.
        /// </summary>
        Task<bool> SaveOfficeUploadDatesAsync(OfficeDTO officeDTO);
        Task SendFailedUploadEmailAsync(string clientName, string uploadVersion, string firmEmail, Guid firmID);
        Task SendUploadNotificationAsync(string clientName, string uploadVersion, string firmEmail, Guid firmID);
        void UpdateOfficeVersion(Guid officeId, string version);
        /// <summary>
        /// Uploads accept any IEnumerable, while the matching operations in IDMUploadService take
        /// the records as a byte array and return bool. Here each upload returns a plain Task, so
        /// no success flag reaches the caller through the signature.
        /// </summary>
        Task UploadARCreditAsync(Guid officeId, IEnumerable<ArDTO> arCredit);
        Task UploadARCurrentAsync(Guid officeId, IEnumerable<ArDTO> arCurrent);
        Task UploadARDataDetailAsync(Guid officeId, IEnumerable<ARDataDetailDTO> arDataList);
        Task UploadARInsuranceAsync(Guid officeId, IEnumerable<ArDTO> arInsurance);
        Task UploadAdjustmentAsync(Guid officeId, IEnumerable<AdjustmentDTO> adjustmentList);
        Task UploadAppointmentAsync(Guid officeId, IEnumerable<AppointmentDTO> appointmentList);
        Task UploadAppointmentProviderAsync(Guid officeId, IEnumerable<ApptProviderDTO> apptProviderList);
        Task UploadAppointmentReasonAsync(Guid officeId, IEnumerable<ApptReasonDTO> appointmentReasonList);
        Task UploadAppointmentStatusAsync(Guid officeId, IEnumerable<AppointmentStatusDTO> statusList);
        Task UploadBillingTypesAsync(Guid officeId, IEnumerable<BillingTypeDTO> billingTypes);
        Task UploadFeeScheduleAsync(Guid officeId, IEnumerable<FeeScheduleDTO> feeScheduleList);
        Task UploadInsuranceCarrierAsync(Guid officeId, IEnumerable<InsuranceCarrierDTO> carrierList);
        Task UploadInsurancePaymentAsync(Guid officeId, IEnumerable<InsurancePaymentDTO> paymentList);
        Task UploadPatientAsync(Guid officeId, IEnumerable<PatientDTO> patientList);
        Task UploadPaymentAsync(Guid officeId, IEnumerable<PaymentDTO> paymentList);
        Task UploadPaymentTypesAsync(Guid officeId, IEnumerable<PaymentTypeDTO> paymentTypes);
        Task UploadProcedureAsync(Guid officeId, IEnumerable<ProcedureDTO> procedureList);
        Task UploadProcedureDescriptionAsync(Guid officeId, IEnumerable<ProcDescriptionDTO> descriptionList);
        Task UploadProviderAsync(Guid officeId, IEnumerable<ProviderDTO> providerList);
        Task UploadRecallPatientsAsync(Guid officeId, IEnumerable<RecallPatientDTO> recallPatients);
        Task UploadRecallTypesAsync(Guid officeId, IEnumerable<RecallTypeDTO> recallTypes);
        Task UploadReferralAsync(Guid officeId, IEnumerable<ReferralDTO> referralList);
        Task UploadWalkoutPaymentAsync(Guid officeID, IEnumerable<PaymentDTO> walkoutPaymentList);
    }
}
