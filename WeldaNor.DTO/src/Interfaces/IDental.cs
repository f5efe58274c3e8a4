/*
 * Pairs two members for each record kind. An Extract method asynchronously returns a List of that
 * kind's DTO, and an Upload method takes a list of the same type with an IProgress<int> and
 * returns a plain Task. Setup is split between Initialize, which receives the office and client
 * settings, and FillDictionaries, which takes no arguments and returns nothing. Every extract
 * result has exactly the type its matching upload accepts, so a caller can pass one straight into
 * the other.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WeldaNor.DTO;

namespace WeldaNor.Interfaces
{
    /// <summary>
    /// One practice system: reads each record kind from the office database and uploads it.
    /// </summary>
    public interface IDental
    {
        Task<List<AdjustmentDTO>> ExtractAdjustmentList();
        Task<List<AppointmentDTO>> ExtractAppointmentList();
        /// <summary>
        /// This is the only extract that needs input. It takes the appointment list, so
        /// ExtractAppointmentList has to run first and its result be handed in here.
        /// </summary>
        Task<List<ApptProviderDTO>> ExtractAppointmentProviderList(List<AppointmentDTO> appointmentList);
        Task<List<ApptReasonDTO>> ExtractAppointmentReasonList();
        Task<List<AppointmentStatusDTO>> ExtractAppointmentStatusList();
        /// <summary>
        /// Credit, current and insurance receivables all come back as ArDTO. The three lists are
        /// told apart only by which method produced them and which upload receives them.
        /// </summary>
        Task<List<ArDTO>> ExtractArCreditList();
        Task<List<ArDTO>> ExtractArCurrentList();
        Task<List<ARDataDetailDTO>> ExtractArDetailList();
        Task<List<ArDTO>> ExtractArInsuranceList();
        Task<List<BillingTypeDTO>> ExtractBillingTypeList();
        Task<List<FeeScheduleDTO>> ExtractFeeScheduleList();
        Task<List<InsuranceCarrierDTO>> ExtractInsuranceCarrierList();
        Task<List<InsurancePaymentDTO>> ExtractInsurancePaymentList();
        Task<List<PatientDTO>> ExtractPatientList();
        Task<List<PaymentDTO>> ExtractPaymentList();
        Task<List<PaymentTypeDTO>> ExtractPaymentTypesList();
        Task<List<ProcDescriptionDTO>> ExtractProcedureDescriptionList();
        Task<List<ProcedureDTO>> ExtractProcedureList();
        Task<List<ProviderDTO>> ExtractProviderList();
        Task<List<RecallPatientDTO>> ExtractRecallPatientList();
        Task<List<RecallTypeDTO>> ExtractRecallTypeList();
        Task<List<ReferralDTO>> ExtractReferralList();
        /// <summary>
        /// Walkout payments share PaymentDTO with ExtractPaymentList. Keep each list paired with
        /// its own upload, UploadWalkoutPaymentAsync or UploadPaymentAsync, because the types will
        /// not catch a swap.
        /// </summary>
        Task<List<PaymentDTO>> ExtractWalkoutPaymentList();
        Task FillDictionaries();
        /// <summary>
        /// No other member of this interface receives the OfficeDTO or ClientSettingsDTO. Through
        /// this interface, this call is the only way to give an implementation an office and its
        /// settings.
        /// </summary>
        Task Initialize(OfficeDTO office, ClientSettingsDTO clientSettings);
        /// <summary>
        /// Uploads return a Task with no result, so no success value comes back through the return.
        /// This interface does not fix what the int sent to the progress reporter measures.
        /// </summary>
        Task UploadARCreditAsync(List<ArDTO> list, IProgress<int> progress);
        Task UploadARCurrentAsync(List<ArDTO> list, IProgress<int> progress);
        Task UploadARDetailAsync(List<ARDataDetailDTO> list, IProgress<int> progress);
        Task UploadARInsuranceAsync(List<ArDTO> list, IProgress<int> progress);
        Task UploadAdjustmentAsync(List<AdjustmentDTO> list, IProgress<int> progress);
        Task UploadAppointmentAsync(List<AppointmentDTO> list, IProgress<int> progress);
        Task UploadAppointmentProviderAsync(List<ApptProviderDTO> list, IProgress<int> progress);
        Task UploadAppointmentReasonAsync(List<ApptReasonDTO> list, IProgress<int> progress);
        Task UploadAppointmentStatusCodeAsync(List<AppointmentStatusDTO> list, IProgress<int> progress);
        Task UploadBillingTypeAsync(List<BillingTypeDTO> list, IProgress<int> progress);
        Task UploadFeeScheduleAsync(List<FeeScheduleDTO> list, IProgress<int> progress);
        Task UploadInsuranceCarrierAsync(List<InsuranceCarrierDTO> list, IProgress<int> progress);
        Task UploadInsurancePaymentAsync(List<InsurancePaymentDTO> list, IProgress<int> progress);
        Task UploadPatientAsync(List<PatientDTO> list, IProgress<int> progress);
        Task UploadPaymentAsync(List<PaymentDTO> list, IProgress<int> progress);
        Task UploadPaymentTypesAsync(List<PaymentTypeDTO> list, IProgress<int> progress);
        Task UploadProcedureAsync(List<ProcedureDTO> list, IProgress<int> progress);
        Task UploadProcedureDescriptionAsync(List<ProcDescriptionDTO> list, IProgress<int> progress);
        Task UploadProviderAsync(List<ProviderDTO> list, IProgress<int> progress);
        Task UploadRecallPatientsAsync(List<RecallPatientDTO> list, IProgress<int> progress);
        Task UploadRecallTypeAsync(List<RecallTypeDTO> list, IProgress<int> progress);
        Task UploadReferralAsync(List<ReferralDTO> list, IProgress<int> progress);
        Task UploadWalkoutPaymentAsync(List<PaymentDTO> list, IProgress<int> progress);
    }
}
