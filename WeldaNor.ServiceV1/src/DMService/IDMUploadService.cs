namespace WeldaNor.ServiceV1.DMService {
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DMService.IDMUploadService")]
    public interface IDMUploadService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAdjustmentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadAdjustmentDataResponse")]
        bool UploadAdjustmentData(System.Guid officeId, byte[] adjustmentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAdjustmentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadAdjustmentDataResponse")]
        System.Threading.Tasks.Task<bool> UploadAdjustmentDataAsync(System.Guid officeId, byte[] adjustmentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAppointmentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadAppointmentDataResponse")]
        bool UploadAppointmentData(System.Guid officeId, byte[] appointmentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAppointmentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadAppointmentDataResponse")]
        System.Threading.Tasks.Task<bool> UploadAppointmentDataAsync(System.Guid officeId, byte[] appointmentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAppointmentProviders", ReplyAction="http://tempuri.org/IDMUploadService/UploadAppointmentProvidersResponse")]
        bool UploadAppointmentProviders(System.Guid officeId, byte[] appointmentProviders);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAppointmentProviders", ReplyAction="http://tempuri.org/IDMUploadService/UploadAppointmentProvidersResponse")]
        System.Threading.Tasks.Task<bool> UploadAppointmentProvidersAsync(System.Guid officeId, byte[] appointmentProviders);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAppointmentReasons", ReplyAction="http://tempuri.org/IDMUploadService/UploadAppointmentReasonsResponse")]
        bool UploadAppointmentReasons(System.Guid officeId, byte[] apptReasons);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAppointmentReasons", ReplyAction="http://tempuri.org/IDMUploadService/UploadAppointmentReasonsResponse")]
        System.Threading.Tasks.Task<bool> UploadAppointmentReasonsAsync(System.Guid officeId, byte[] apptReasons);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAppointmentStatusCodes", ReplyAction="http://tempuri.org/IDMUploadService/UploadAppointmentStatusCodesResponse")]
        bool UploadAppointmentStatusCodes(System.Guid officeId, byte[] statusCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadAppointmentStatusCodes", ReplyAction="http://tempuri.org/IDMUploadService/UploadAppointmentStatusCodesResponse")]
        System.Threading.Tasks.Task<bool> UploadAppointmentStatusCodesAsync(System.Guid officeId, byte[] statusCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadARCreditData", ReplyAction="http://tempuri.org/IDMUploadService/UploadARCreditDataResponse")]
        bool UploadARCreditData(System.Guid officeId, byte[] aRCreditData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadARCreditData", ReplyAction="http://tempuri.org/IDMUploadService/UploadARCreditDataResponse")]
        System.Threading.Tasks.Task<bool> UploadARCreditDataAsync(System.Guid officeId, byte[] aRCreditData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadARCurrentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadARCurrentDataResponse")]
        bool UploadARCurrentData(System.Guid officeId, byte[] aRCurrentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadARCurrentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadARCurrentDataResponse")]
        System.Threading.Tasks.Task<bool> UploadARCurrentDataAsync(System.Guid officeId, byte[] aRCurrentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadArDataDetails", ReplyAction="http://tempuri.org/IDMUploadService/UploadArDataDetailsResponse")]
        bool UploadArDataDetails(System.Guid officeId, byte[] arDataDetails);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadArDataDetails", ReplyAction="http://tempuri.org/IDMUploadService/UploadArDataDetailsResponse")]
        System.Threading.Tasks.Task<bool> UploadArDataDetailsAsync(System.Guid officeId, byte[] arDataDetails);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadARInsuranceData", ReplyAction="http://tempuri.org/IDMUploadService/UploadARInsuranceDataResponse")]
        bool UploadARInsuranceData(System.Guid officeId, byte[] aRInsData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadARInsuranceData", ReplyAction="http://tempuri.org/IDMUploadService/UploadARInsuranceDataResponse")]
        System.Threading.Tasks.Task<bool> UploadARInsuranceDataAsync(System.Guid officeId, byte[] aRInsData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadFeeSchedules", ReplyAction="http://tempuri.org/IDMUploadService/UploadFeeSchedulesResponse")]
        bool UploadFeeSchedules(System.Guid officeId, byte[] feeSchedules);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadFeeSchedules", ReplyAction="http://tempuri.org/IDMUploadService/UploadFeeSchedulesResponse")]
        System.Threading.Tasks.Task<bool> UploadFeeSchedulesAsync(System.Guid officeId, byte[] feeSchedules);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadInsCarrierData", ReplyAction="http://tempuri.org/IDMUploadService/UploadInsCarrierDataResponse")]
        bool UploadInsCarrierData(System.Guid officeId, byte[] insCarrierData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadInsCarrierData", ReplyAction="http://tempuri.org/IDMUploadService/UploadInsCarrierDataResponse")]
        System.Threading.Tasks.Task<bool> UploadInsCarrierDataAsync(System.Guid officeId, byte[] insCarrierData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadInsPaymentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadInsPaymentDataResponse")]
        bool UploadInsPaymentData(System.Guid officeId, byte[] insPaymentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadInsPaymentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadInsPaymentDataResponse")]
        System.Threading.Tasks.Task<bool> UploadInsPaymentDataAsync(System.Guid officeId, byte[] insPaymentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadInsuredPatientsData", ReplyAction="http://tempuri.org/IDMUploadService/UploadInsuredPatientsDataResponse")]
        bool UploadInsuredPatientsData(System.Guid officeId, byte[] insuredPatients);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadInsuredPatientsData", ReplyAction="http://tempuri.org/IDMUploadService/UploadInsuredPatientsDataResponse")]
        System.Threading.Tasks.Task<bool> UploadInsuredPatientsDataAsync(System.Guid officeId, byte[] insuredPatients);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadPatientData", ReplyAction="http://tempuri.org/IDMUploadService/UploadPatientDataResponse")]
        bool UploadPatientData(System.Guid officeId, byte[] patientData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadPatientData", ReplyAction="http://tempuri.org/IDMUploadService/UploadPatientDataResponse")]
        System.Threading.Tasks.Task<bool> UploadPatientDataAsync(System.Guid officeId, byte[] patientData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadPaymentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadPaymentDataResponse")]
        bool UploadPaymentData(System.Guid officeId, byte[] paymentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadPaymentData", ReplyAction="http://tempuri.org/IDMUploadService/UploadPaymentDataResponse")]
        System.Threading.Tasks.Task<bool> UploadPaymentDataAsync(System.Guid officeId, byte[] paymentData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadPaymentTpes", ReplyAction="http://tempuri.org/IDMUploadService/UploadPaymentTpesResponse")]
        bool UploadPaymentTpes(System.Guid officeId, byte[] paymentTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadPaymentTpes", ReplyAction="http://tempuri.org/IDMUploadService/UploadPaymentTpesResponse")]
        System.Threading.Tasks.Task<bool> UploadPaymentTpesAsync(System.Guid officeId, byte[] paymentTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadProcedureData", ReplyAction="http://tempuri.org/IDMUploadService/UploadProcedureDataResponse")]
        bool UploadProcedureData(System.Guid officeId, byte[] procedureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadProcedureData", ReplyAction="http://tempuri.org/IDMUploadService/UploadProcedureDataResponse")]
        System.Threading.Tasks.Task<bool> UploadProcedureDataAsync(System.Guid officeId, byte[] procedureData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadProcedureDescriptions", ReplyAction="http://tempuri.org/IDMUploadService/UploadProcedureDescriptionsResponse")]
        bool UploadProcedureDescriptions(System.Guid officeId, byte[] procedureDescriptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadProcedureDescriptions", ReplyAction="http://tempuri.org/IDMUploadService/UploadProcedureDescriptionsResponse")]
        System.Threading.Tasks.Task<bool> UploadProcedureDescriptionsAsync(System.Guid officeId, byte[] procedureDescriptions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadProviderData", ReplyAction="http://tempuri.org/IDMUploadService/UploadProviderDataResponse")]
        bool UploadProviderData(System.Guid officeId, byte[] providerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadProviderData", ReplyAction="http://tempuri.org/IDMUploadService/UploadProviderDataResponse")]
        System.Threading.Tasks.Task<bool> UploadProviderDataAsync(System.Guid officeId, byte[] providerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadRecallPatientData", ReplyAction="http://tempuri.org/IDMUploadService/UploadRecallPatientDataResponse")]
        bool UploadRecallPatientData(System.Guid officeId, byte[] recallPatientData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadRecallPatientData", ReplyAction="http://tempuri.org/IDMUploadService/UploadRecallPatientDataResponse")]
        System.Threading.Tasks.Task<bool> UploadRecallPatientDataAsync(System.Guid officeId, byte[] recallPatientData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadRecallTypeData", ReplyAction="http://tempuri.org/IDMUploadService/UploadRecallTypeDataResponse")]
        bool UploadRecallTypeData(System.Guid officeId, byte[] recallTypeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadRecallTypeData", ReplyAction="http://tempuri.org/IDMUploadService/UploadRecallTypeDataResponse")]
        System.Threading.Tasks.Task<bool> UploadRecallTypeDataAsync(System.Guid officeId, byte[] recallTypeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadReferralData", ReplyAction="http://tempuri.org/IDMUploadService/UploadReferralDataResponse")]
        bool UploadReferralData(System.Guid officeId, byte[] referralData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadReferralData", ReplyAction="http://tempuri.org/IDMUploadService/UploadReferralDataResponse")]
        System.Threading.Tasks.Task<bool> UploadReferralDataAsync(System.Guid officeId, byte[] referralData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadWalkoutPayment", ReplyAction="http://tempuri.org/IDMUploadService/UploadWalkoutPaymentResponse")]
        bool UploadWalkoutPayment(System.Guid officeId, byte[] walkoutPayments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadWalkoutPayment", ReplyAction="http://tempuri.org/IDMUploadService/UploadWalkoutPaymentResponse")]
        System.Threading.Tasks.Task<bool> UploadWalkoutPaymentAsync(System.Guid officeId, byte[] walkoutPayments);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadBillingTypeData", ReplyAction="http://tempuri.org/IDMUploadService/UploadBillingTypeDataResponse")]
        bool UploadBillingTypeData(System.Guid officeId, byte[] billingTypeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UploadBillingTypeData", ReplyAction="http://tempuri.org/IDMUploadService/UploadBillingTypeDataResponse")]
        System.Threading.Tasks.Task<bool> UploadBillingTypeDataAsync(System.Guid officeId, byte[] billingTypeData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/CompleteOfficeSetup", ReplyAction="http://tempuri.org/IDMUploadService/CompleteOfficeSetupResponse")]
        bool CompleteOfficeSetup(Office office);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/CompleteOfficeSetup", ReplyAction="http://tempuri.org/IDMUploadService/CompleteOfficeSetupResponse")]
        System.Threading.Tasks.Task<bool> CompleteOfficeSetupAsync(Office office);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteOfficeData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteOfficeDataResponse")]
        bool DeleteOfficeData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteOfficeData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteOfficeDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteOfficeDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAppointmentData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAppointmentDataResponse")]
        bool DeleteAppointmentData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAppointmentData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAppointmentDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteAppointmentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAppointmentProviderData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAppointmentProviderDataResponse")]
        bool DeleteAppointmentProviderData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAppointmentProviderData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAppointmentProviderDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteAppointmentProviderDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteProcedureData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteProcedureDataResponse")]
        bool DeleteProcedureData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteProcedureData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteProcedureDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteProcedureDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAdjustmentData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAdjustmentDataResponse")]
        bool DeleteAdjustmentData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAdjustmentData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAdjustmentDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteAdjustmentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteInsurancePaymentData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteInsurancePaymentDataResponse")]
        bool DeleteInsurancePaymentData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteInsurancePaymentData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteInsurancePaymentDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteInsurancePaymentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteReferralData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteReferralDataResponse")]
        bool DeleteReferralData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteReferralData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteReferralDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteReferralDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteWalkoutPaymentData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteWalkoutPaymentDataResponse")]
        bool DeleteWalkoutPaymentData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteWalkoutPaymentData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteWalkoutPaymentDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteWalkoutPaymentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeletePaymentData", ReplyAction="http://tempuri.org/IDMUploadService/DeletePaymentDataResponse")]
        bool DeletePaymentData(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeletePaymentData", ReplyAction="http://tempuri.org/IDMUploadService/DeletePaymentDataResponse")]
        System.Threading.Tasks.Task<bool> DeletePaymentDataAsync(System.Guid officeId, System.DateTime lastDataPullDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteInsuranceCarrierData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteInsuranceCarrierDataResponse")]
        bool DeleteInsuranceCarrierData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteInsuranceCarrierData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteInsuranceCarrierDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteInsuranceCarrierDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeletePatientData", ReplyAction="http://tempuri.org/IDMUploadService/DeletePatientDataResponse")]
        bool DeletePatientData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeletePatientData", ReplyAction="http://tempuri.org/IDMUploadService/DeletePatientDataResponse")]
        System.Threading.Tasks.Task<bool> DeletePatientDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteProcedureDescriptionData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteProcedureDescriptionDataResponse")]
        bool DeleteProcedureDescriptionData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteProcedureDescriptionData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteProcedureDescriptionDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteProcedureDescriptionDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteProviderData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteProviderDataResponse")]
        bool DeleteProviderData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteProviderData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteProviderDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteProviderDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteFeeScheduleData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteFeeScheduleDataResponse")]
        bool DeleteFeeScheduleData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteFeeScheduleData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteFeeScheduleDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteFeeScheduleDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAppointmentCodeData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAppointmentCodeDataResponse")]
        bool DeleteAppointmentCodeData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAppointmentCodeData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAppointmentCodeDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteAppointmentCodeDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteARDetailData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteARDetailDataResponse")]
        bool DeleteARDetailData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteARDetailData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteARDetailDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteARDetailDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAppointmentReasonsData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAppointmentReasonsDataResponse")]
        bool DeleteAppointmentReasonsData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteAppointmentReasonsData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteAppointmentReasonsDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteAppointmentReasonsDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteRecallTypeData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteRecallTypeDataResponse")]
        bool DeleteRecallTypeData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteRecallTypeData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteRecallTypeDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteRecallTypeDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteRecallPatientData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteRecallPatientDataResponse")]
        bool DeleteRecallPatientData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteRecallPatientData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteRecallPatientDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteRecallPatientDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeletePaymentTypeData", ReplyAction="http://tempuri.org/IDMUploadService/DeletePaymentTypeDataResponse")]
        bool DeletePaymentTypeData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeletePaymentTypeData", ReplyAction="http://tempuri.org/IDMUploadService/DeletePaymentTypeDataResponse")]
        System.Threading.Tasks.Task<bool> DeletePaymentTypeDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteBillingTypeData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteBillingTypeDataResponse")]
        bool DeleteBillingTypeData(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/DeleteBillingTypeData", ReplyAction="http://tempuri.org/IDMUploadService/DeleteBillingTypeDataResponse")]
        System.Threading.Tasks.Task<bool> DeleteBillingTypeDataAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetClient", ReplyAction="http://tempuri.org/IDMUploadService/GetClientResponse")]
        WeldaNor.ServiceV1.DMService.Client GetClient(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetClient", ReplyAction="http://tempuri.org/IDMUploadService/GetClientResponse")]
        System.Threading.Tasks.Task<WeldaNor.ServiceV1.DMService.Client> GetClientAsync(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetClientData", ReplyAction="http://tempuri.org/IDMUploadService/GetClientDataResponse")]
        WeldaNor.ServiceV1.DMService.ClientSettingsDTO GetClientData(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetClientData", ReplyAction="http://tempuri.org/IDMUploadService/GetClientDataResponse")]
        System.Threading.Tasks.Task<WeldaNor.ServiceV1.DMService.ClientSettingsDTO> GetClientDataAsync(System.Guid clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetFeeScheduleName", ReplyAction="http://tempuri.org/IDMUploadService/GetFeeScheduleNameResponse")]
        string GetFeeScheduleName(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetFeeScheduleName", ReplyAction="http://tempuri.org/IDMUploadService/GetFeeScheduleNameResponse")]
        System.Threading.Tasks.Task<string> GetFeeScheduleNameAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetOfficeSettings", ReplyAction="http://tempuri.org/IDMUploadService/GetOfficeSettingsResponse")]
        WeldaNor.ServiceV1.DMService.Office GetOfficeSettings(string officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetOfficeSettings", ReplyAction="http://tempuri.org/IDMUploadService/GetOfficeSettingsResponse")]
        System.Threading.Tasks.Task<WeldaNor.ServiceV1.DMService.Office> GetOfficeSettingsAsync(string officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetRecareCodes", ReplyAction="http://tempuri.org/IDMUploadService/GetRecareCodesResponse")]
        string GetRecareCodes(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/GetRecareCodes", ReplyAction="http://tempuri.org/IDMUploadService/GetRecareCodesResponse")]
        System.Threading.Tasks.Task<string> GetRecareCodesAsync(System.Guid officeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/NewDataAvailable", ReplyAction="http://tempuri.org/IDMUploadService/NewDataAvailableResponse")]
        bool NewDataAvailable(string clientName, string uploadVersion, string firmEmail, System.Guid firmID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/NewDataAvailable", ReplyAction="http://tempuri.org/IDMUploadService/NewDataAvailableResponse")]
        System.Threading.Tasks.Task<bool> NewDataAvailableAsync(string clientName, string uploadVersion, string firmEmail, System.Guid firmID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/RegisterOfficeKey", ReplyAction="http://tempuri.org/IDMUploadService/RegisterOfficeKeyResponse")]
        string RegisterOfficeKey(System.Guid officeId, string ip, string compName, string procId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/RegisterOfficeKey", ReplyAction="http://tempuri.org/IDMUploadService/RegisterOfficeKeyResponse")]
        System.Threading.Tasks.Task<string> RegisterOfficeKeyAsync(System.Guid officeId, string ip, string compName, string procId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/SaveFeeSchedule", ReplyAction="http://tempuri.org/IDMUploadService/SaveFeeScheduleResponse")]
        bool SaveFeeSchedule(System.Guid officeId, string feeScheduleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/SaveFeeSchedule", ReplyAction="http://tempuri.org/IDMUploadService/SaveFeeScheduleResponse")]
        System.Threading.Tasks.Task<bool> SaveFeeScheduleAsync(System.Guid officeId, string feeScheduleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/SaveOfficeSettings", ReplyAction="http://tempuri.org/IDMUploadService/SaveOfficeSettingsResponse")]
        string SaveOfficeSettings(WeldaNor.ServiceV1.DMService.Office office);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/SaveOfficeSettings", ReplyAction="http://tempuri.org/IDMUploadService/SaveOfficeSettingsResponse")]
        System.Threading.Tasks.Task<string> SaveOfficeSettingsAsync(WeldaNor.ServiceV1.DMService.Office office);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/SaveOfficeUploadDates", ReplyAction="http://tempuri.org/IDMUploadService/SaveOfficeUploadDatesResponse")]
        bool SaveOfficeUploadDates(WeldaNor.ServiceV1.DMService.Office office);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/SaveOfficeUploadDates", ReplyAction="http://tempuri.org/IDMUploadService/SaveOfficeUploadDatesResponse")]
        System.Threading.Tasks.Task<bool> SaveOfficeUploadDatesAsync(WeldaNor.ServiceV1.DMService.Office office);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/SendFailedUploadEmail", ReplyAction="http://tempuri.org/IDMUploadService/SendFailedUploadEmailResponse")]
        void SendFailedUploadEmail(string clientName, string uploadVersion, string firmEmail, System.Guid firmID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/SendFailedUploadEmail", ReplyAction="http://tempuri.org/IDMUploadService/SendFailedUploadEmailResponse")]
        System.Threading.Tasks.Task SendFailedUploadEmailAsync(string clientName, string uploadVersion, string firmEmail, System.Guid firmID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UpdateOfficeVersion", ReplyAction="http://tempuri.org/IDMUploadService/UpdateOfficeVersionResponse")]
        void UpdateOfficeVersion(System.Guid officeId, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDMUploadService/UpdateOfficeVersion", ReplyAction="http://tempuri.org/IDMUploadService/UpdateOfficeVersionResponse")]
        System.Threading.Tasks.Task UpdateOfficeVersionAsync(System.Guid officeId, string version);
    }
}
