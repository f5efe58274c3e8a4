namespace WeldaNor.ServiceV1.DMService
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Every operation runs its synchronous form on the thread pool: under Mono a Task-returning
    /// operation cannot read its reply, and a call made on the UI thread, whose synchronization
    /// context the HTTP request's continuations wait for, can deadlock.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DMUploadServiceClient : System.ServiceModel.ClientBase<IDMUploadService>, IDMUploadService {
        
        public DMUploadServiceClient() : 
                base() {
        }
        
        public DMUploadServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DMUploadServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DMUploadServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DMUploadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public bool UploadAdjustmentData(System.Guid officeId, byte[] adjustmentData)
        {
            return Task.Run(() => base.Channel.UploadAdjustmentData(officeId, adjustmentData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadAdjustmentDataAsync(System.Guid officeId, byte[] adjustmentData)
        {
            return Task.Run(() => base.Channel.UploadAdjustmentData(officeId, adjustmentData));
        }

        public bool UploadAppointmentData(System.Guid officeId, byte[] appointmentData)
        {
            return Task.Run(() => base.Channel.UploadAppointmentData(officeId, appointmentData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadAppointmentDataAsync(System.Guid officeId, byte[] appointmentData)
        {
            return Task.Run(() => base.Channel.UploadAppointmentData(officeId, appointmentData));
        }

        public bool UploadAppointmentProviders(System.Guid officeId, byte[] appointmentProviders)
        {
            return Task.Run(() => base.Channel.UploadAppointmentProviders(officeId, appointmentProviders)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadAppointmentProvidersAsync(System.Guid officeId, byte[] appointmentProviders)
        {
            return Task.Run(() => base.Channel.UploadAppointmentProviders(officeId, appointmentProviders));
        }

        public bool UploadAppointmentReasons(System.Guid officeId, byte[] apptReasons)
        {
            return Task.Run(() => base.Channel.UploadAppointmentReasons(officeId, apptReasons)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadAppointmentReasonsAsync(System.Guid officeId, byte[] apptReasons)
        {
            return Task.Run(() => base.Channel.UploadAppointmentReasons(officeId, apptReasons));
        }

        public bool UploadAppointmentStatusCodes(System.Guid officeId, byte[] statusCodes)
        {
            return Task.Run(() => base.Channel.UploadAppointmentStatusCodes(officeId, statusCodes)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadAppointmentStatusCodesAsync(System.Guid officeId, byte[] statusCodes)
        {
            return Task.Run(() => base.Channel.UploadAppointmentStatusCodes(officeId, statusCodes));
        }

        public bool UploadARCreditData(System.Guid officeId, byte[] aRCreditData)
        {
            return Task.Run(() => base.Channel.UploadARCreditData(officeId, aRCreditData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadARCreditDataAsync(System.Guid officeId, byte[] aRCreditData)
        {
            return Task.Run(() => base.Channel.UploadARCreditData(officeId, aRCreditData));
        }

        public bool UploadARCurrentData(System.Guid officeId, byte[] aRCurrentData)
        {
            return Task.Run(() => base.Channel.UploadARCurrentData(officeId, aRCurrentData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadARCurrentDataAsync(System.Guid officeId, byte[] aRCurrentData)
        {
            return Task.Run(() => base.Channel.UploadARCurrentData(officeId, aRCurrentData));
        }

        public bool UploadArDataDetails(System.Guid officeId, byte[] arDataDetails)
        {
            return Task.Run(() => base.Channel.UploadArDataDetails(officeId, arDataDetails)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadArDataDetailsAsync(System.Guid officeId, byte[] arDataDetails)
        {
            return Task.Run(() => base.Channel.UploadArDataDetails(officeId, arDataDetails));
        }

        public bool UploadARInsuranceData(System.Guid officeId, byte[] aRInsData)
        {
            return Task.Run(() => base.Channel.UploadARInsuranceData(officeId, aRInsData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadARInsuranceDataAsync(System.Guid officeId, byte[] aRInsData)
        {
            return Task.Run(() => base.Channel.UploadARInsuranceData(officeId, aRInsData));
        }

        public bool UploadFeeSchedules(System.Guid officeId, byte[] feeSchedules)
        {
            return Task.Run(() => base.Channel.UploadFeeSchedules(officeId, feeSchedules)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadFeeSchedulesAsync(System.Guid officeId, byte[] feeSchedules)
        {
            return Task.Run(() => base.Channel.UploadFeeSchedules(officeId, feeSchedules));
        }

        public bool UploadInsCarrierData(System.Guid officeId, byte[] insCarrierData)
        {
            return Task.Run(() => base.Channel.UploadInsCarrierData(officeId, insCarrierData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadInsCarrierDataAsync(System.Guid officeId, byte[] insCarrierData)
        {
            return Task.Run(() => base.Channel.UploadInsCarrierData(officeId, insCarrierData));
        }

        public bool UploadInsPaymentData(System.Guid officeId, byte[] insPaymentData)
        {
            return Task.Run(() => base.Channel.UploadInsPaymentData(officeId, insPaymentData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadInsPaymentDataAsync(System.Guid officeId, byte[] insPaymentData)
        {
            return Task.Run(() => base.Channel.UploadInsPaymentData(officeId, insPaymentData));
        }

        public bool UploadInsuredPatientsData(System.Guid officeId, byte[] insuredPatients)
        {
            return Task.Run(() => base.Channel.UploadInsuredPatientsData(officeId, insuredPatients)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadInsuredPatientsDataAsync(System.Guid officeId, byte[] insuredPatients)
        {
            return Task.Run(() => base.Channel.UploadInsuredPatientsData(officeId, insuredPatients));
        }

        public bool UploadPatientData(System.Guid officeId, byte[] patientData)
        {
            return Task.Run(() => base.Channel.UploadPatientData(officeId, patientData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadPatientDataAsync(System.Guid officeId, byte[] patientData)
        {
            return Task.Run(() => base.Channel.UploadPatientData(officeId, patientData));
        }

        public bool UploadPaymentData(System.Guid officeId, byte[] paymentData)
        {
            return Task.Run(() => base.Channel.UploadPaymentData(officeId, paymentData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadPaymentDataAsync(System.Guid officeId, byte[] paymentData)
        {
            return Task.Run(() => base.Channel.UploadPaymentData(officeId, paymentData));
        }

        public bool UploadPaymentTpes(System.Guid officeId, byte[] paymentTypes)
        {
            return Task.Run(() => base.Channel.UploadPaymentTpes(officeId, paymentTypes)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadPaymentTpesAsync(System.Guid officeId, byte[] paymentTypes)
        {
            return Task.Run(() => base.Channel.UploadPaymentTpes(officeId, paymentTypes));
        }

        public bool UploadProcedureData(System.Guid officeId, byte[] procedureData)
        {
            return Task.Run(() => base.Channel.UploadProcedureData(officeId, procedureData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadProcedureDataAsync(System.Guid officeId, byte[] procedureData)
        {
            return Task.Run(() => base.Channel.UploadProcedureData(officeId, procedureData));
        }

        public bool UploadProcedureDescriptions(System.Guid officeId, byte[] procedureDescriptions)
        {
            return Task.Run(() => base.Channel.UploadProcedureDescriptions(officeId, procedureDescriptions)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadProcedureDescriptionsAsync(System.Guid officeId, byte[] procedureDescriptions)
        {
            return Task.Run(() => base.Channel.UploadProcedureDescriptions(officeId, procedureDescriptions));
        }

        public bool UploadProviderData(System.Guid officeId, byte[] providerData)
        {
            return Task.Run(() => base.Channel.UploadProviderData(officeId, providerData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadProviderDataAsync(System.Guid officeId, byte[] providerData)
        {
            return Task.Run(() => base.Channel.UploadProviderData(officeId, providerData));
        }

        public bool UploadRecallPatientData(System.Guid officeId, byte[] recallPatientData)
        {
            return Task.Run(() => base.Channel.UploadRecallPatientData(officeId, recallPatientData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadRecallPatientDataAsync(System.Guid officeId, byte[] recallPatientData)
        {
            return Task.Run(() => base.Channel.UploadRecallPatientData(officeId, recallPatientData));
        }

        public bool UploadRecallTypeData(System.Guid officeId, byte[] recallTypeData)
        {
            return Task.Run(() => base.Channel.UploadRecallTypeData(officeId, recallTypeData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadRecallTypeDataAsync(System.Guid officeId, byte[] recallTypeData)
        {
            return Task.Run(() => base.Channel.UploadRecallTypeData(officeId, recallTypeData));
        }

        public bool UploadReferralData(System.Guid officeId, byte[] referralData)
        {
            return Task.Run(() => base.Channel.UploadReferralData(officeId, referralData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadReferralDataAsync(System.Guid officeId, byte[] referralData)
        {
            return Task.Run(() => base.Channel.UploadReferralData(officeId, referralData));
        }

        public bool UploadWalkoutPayment(System.Guid officeId, byte[] walkoutPayments)
        {
            return Task.Run(() => base.Channel.UploadWalkoutPayment(officeId, walkoutPayments)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadWalkoutPaymentAsync(System.Guid officeId, byte[] walkoutPayments)
        {
            return Task.Run(() => base.Channel.UploadWalkoutPayment(officeId, walkoutPayments));
        }

        public bool UploadBillingTypeData(System.Guid officeId, byte[] billingTypeData)
        {
            return Task.Run(() => base.Channel.UploadBillingTypeData(officeId, billingTypeData)).GetAwaiter().GetResult();
        }

        public Task<bool> UploadBillingTypeDataAsync(System.Guid officeId, byte[] billingTypeData)
        {
            return Task.Run(() => base.Channel.UploadBillingTypeData(officeId, billingTypeData));
        }

        public bool CompleteOfficeSetup(Office office)
        {
            return Task.Run(() => base.Channel.CompleteOfficeSetup(office)).GetAwaiter().GetResult();
        }

        public Task<bool> CompleteOfficeSetupAsync(Office office)
        {
            return Task.Run(() => base.Channel.CompleteOfficeSetup(office));
        }

        public bool DeleteOfficeData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteOfficeData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteOfficeDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteOfficeData(officeId, lastDataPullDate));
        }

        public bool DeleteAppointmentData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteAppointmentData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteAppointmentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteAppointmentData(officeId, lastDataPullDate));
        }

        public bool DeleteAppointmentProviderData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteAppointmentProviderData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteAppointmentProviderDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteAppointmentProviderData(officeId, lastDataPullDate));
        }

        public bool DeleteProcedureData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteProcedureData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteProcedureDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteProcedureData(officeId, lastDataPullDate));
        }

        public bool DeleteAdjustmentData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteAdjustmentData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteAdjustmentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteAdjustmentData(officeId, lastDataPullDate));
        }

        public bool DeleteInsurancePaymentData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteInsurancePaymentData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteInsurancePaymentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteInsurancePaymentData(officeId, lastDataPullDate));
        }

        public bool DeleteReferralData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteReferralData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteReferralDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteReferralData(officeId, lastDataPullDate));
        }

        public bool DeleteWalkoutPaymentData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteWalkoutPaymentData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteWalkoutPaymentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeleteWalkoutPaymentData(officeId, lastDataPullDate));
        }

        public bool DeletePaymentData(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeletePaymentData(officeId, lastDataPullDate)).GetAwaiter().GetResult();
        }

        public Task<bool> DeletePaymentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate)
        {
            return Task.Run(() => base.Channel.DeletePaymentData(officeId, lastDataPullDate));
        }

        public bool DeleteInsuranceCarrierData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteInsuranceCarrierData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteInsuranceCarrierDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteInsuranceCarrierData(officeId));
        }

        public bool DeletePatientData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeletePatientData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeletePatientDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeletePatientData(officeId));
        }

        public bool DeleteProcedureDescriptionData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteProcedureDescriptionData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteProcedureDescriptionDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteProcedureDescriptionData(officeId));
        }

        public bool DeleteProviderData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteProviderData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteProviderDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteProviderData(officeId));
        }

        public bool DeleteFeeScheduleData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteFeeScheduleData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteFeeScheduleDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteFeeScheduleData(officeId));
        }

        public bool DeleteAppointmentCodeData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteAppointmentCodeData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteAppointmentCodeDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteAppointmentCodeData(officeId));
        }

        public bool DeleteARDetailData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteARDetailData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteARDetailDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteARDetailData(officeId));
        }

        public bool DeleteAppointmentReasonsData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteAppointmentReasonsData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteAppointmentReasonsDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteAppointmentReasonsData(officeId));
        }

        public bool DeleteRecallTypeData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteRecallTypeData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteRecallTypeDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteRecallTypeData(officeId));
        }

        public bool DeleteRecallPatientData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteRecallPatientData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteRecallPatientDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteRecallPatientData(officeId));
        }

        public bool DeletePaymentTypeData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeletePaymentTypeData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeletePaymentTypeDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeletePaymentTypeData(officeId));
        }

        public bool DeleteBillingTypeData(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteBillingTypeData(officeId)).GetAwaiter().GetResult();
        }

        public Task<bool> DeleteBillingTypeDataAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.DeleteBillingTypeData(officeId));
        }

        public Client GetClient(System.Guid clientId)
        {
            return Task.Run(() => base.Channel.GetClient(clientId)).GetAwaiter().GetResult();
        }

        public Task<Client> GetClientAsync(System.Guid clientId)
        {
            return Task.Run(() => base.Channel.GetClient(clientId));
        }

        public ClientSettingsDTO GetClientData(System.Guid clientId)
        {
            return Task.Run(() => base.Channel.GetClientData(clientId)).GetAwaiter().GetResult();
        }

        public Task<ClientSettingsDTO> GetClientDataAsync(System.Guid clientId)
        {
            return Task.Run(() => base.Channel.GetClientData(clientId));
        }

        public string GetFeeScheduleName(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.GetFeeScheduleName(officeId)).GetAwaiter().GetResult();
        }

        public Task<string> GetFeeScheduleNameAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.GetFeeScheduleName(officeId));
        }

        public Office GetOfficeSettings(string officeId)
        {
            return Task.Run(() => base.Channel.GetOfficeSettings(officeId)).GetAwaiter().GetResult();
        }

        public Task<Office> GetOfficeSettingsAsync(string officeId)
        {
            return Task.Run(() => base.Channel.GetOfficeSettings(officeId));
        }

        public string GetRecareCodes(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.GetRecareCodes(officeId)).GetAwaiter().GetResult();
        }

        public Task<string> GetRecareCodesAsync(System.Guid officeId)
        {
            return Task.Run(() => base.Channel.GetRecareCodes(officeId));
        }

        public bool NewDataAvailable(string clientName, string uploadVersion, string firmEmail, System.Guid firmID)
        {
            return Task.Run(() => base.Channel.NewDataAvailable(clientName, uploadVersion, firmEmail, firmID)).GetAwaiter().GetResult();
        }

        public Task<bool> NewDataAvailableAsync(string clientName, string uploadVersion, string firmEmail, System.Guid firmID)
        {
            return Task.Run(() => base.Channel.NewDataAvailable(clientName, uploadVersion, firmEmail, firmID));
        }

        public string RegisterOfficeKey(System.Guid officeId, string ip, string compName, string procId)
        {
            return Task.Run(() => base.Channel.RegisterOfficeKey(officeId, ip, compName, procId)).GetAwaiter().GetResult();
        }

        public Task<string> RegisterOfficeKeyAsync(System.Guid officeId, string ip, string compName, string procId)
        {
            return Task.Run(() => base.Channel.RegisterOfficeKey(officeId, ip, compName, procId));
        }

        public bool SaveFeeSchedule(System.Guid officeId, string feeScheduleName)
        {
            return Task.Run(() => base.Channel.SaveFeeSchedule(officeId, feeScheduleName)).GetAwaiter().GetResult();
        }

        public Task<bool> SaveFeeScheduleAsync(System.Guid officeId, string feeScheduleName)
        {
            return Task.Run(() => base.Channel.SaveFeeSchedule(officeId, feeScheduleName));
        }

        public string SaveOfficeSettings(Office office)
        {
            return Task.Run(() => base.Channel.SaveOfficeSettings(office)).GetAwaiter().GetResult();
        }

        public Task<string> SaveOfficeSettingsAsync(Office office)
        {
            return Task.Run(() => base.Channel.SaveOfficeSettings(office));
        }

        public bool SaveOfficeUploadDates(Office office)
        {
            return Task.Run(() => base.Channel.SaveOfficeUploadDates(office)).GetAwaiter().GetResult();
        }

        public Task<bool> SaveOfficeUploadDatesAsync(Office office)
        {
            return Task.Run(() => base.Channel.SaveOfficeUploadDates(office));
        }

        public void SendFailedUploadEmail(string clientName, string uploadVersion, string firmEmail, System.Guid firmID)
        {
            Task.Run(() => base.Channel.SendFailedUploadEmail(clientName, uploadVersion, firmEmail, firmID)).GetAwaiter().GetResult();
        }

        public Task SendFailedUploadEmailAsync(string clientName, string uploadVersion, string firmEmail, System.Guid firmID)
        {
            return Task.Run(() => base.Channel.SendFailedUploadEmail(clientName, uploadVersion, firmEmail, firmID));
        }

        public void UpdateOfficeVersion(System.Guid officeId, string version)
        {
            Task.Run(() => base.Channel.UpdateOfficeVersion(officeId, version)).GetAwaiter().GetResult();
        }

        public Task UpdateOfficeVersionAsync(System.Guid officeId, string version)
        {
            return Task.Run(() => base.Channel.UpdateOfficeVersion(officeId, version));
        }
    }
}
