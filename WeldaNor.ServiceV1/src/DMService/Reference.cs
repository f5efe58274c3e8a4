using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace WeldaNor.ServiceV1.DMService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Office", Namespace="http://schemas.datacontract.org/2004/07/DDService.Domain")]
    public class Office : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> AnalyzeDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> AutoRunUploadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> BillingEndDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> BillingStartDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.Client ClientField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid ClientIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ComputerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreatedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DataUploadDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DownloadDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> FastStartCreationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FirstDataPullField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRegisteredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSetupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastDataPullDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastDataSyncDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> LastResetDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> NewDataAvailableField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeARCredit[] OfficeARCreditsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeARCurrent[] OfficeARCurrentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeARDataDetail[] OfficeARDataDetailsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeARInsurance[] OfficeARInsurancesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeAdjustment[] OfficeAdjustmentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeAppointmentCode[] OfficeAppointmentCodesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeAppointmentProvider[] OfficeAppointmentProvidersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeAppointment[] OfficeAppointmentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeApptReason[] OfficeApptReasonsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeBillingType[] OfficeBillingTypesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeFeeSchedule[] OfficeFeeSchedulesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid OfficeIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeInsPayment[] OfficeInsPaymentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeInsuranceCarrier[] OfficeInsuranceCarriersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeInsuredPatient[] OfficeInsuredPatientsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficePatient[] OfficePatientsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficePaymentType[] OfficePaymentTypesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficePayment[] OfficePaymentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeProcedure[] OfficeProceduresField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeProvider[] OfficeProvidersField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeRecallPatient[] OfficeRecallPatientsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeRecallType[] OfficeRecallTypesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeReferral[] OfficeReferralsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeServiceDescription[] OfficeServiceDescriptionsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.OfficeWalkoutPayment[] OfficeWalkoutPaymentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> PMSIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PMSPathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProcessorIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ReminderEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<byte> ReminderIntervalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<byte> StatusIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StatusModifiedDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UploadVersionField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> AnalyzeData {
            get {
                return this.AnalyzeDataField;
            }
            set {
                if ((this.AnalyzeDataField.Equals(value) != true)) {
                    this.AnalyzeDataField = value;
                    this.RaisePropertyChanged("AnalyzeData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> AutoRunUpload {
            get {
                return this.AutoRunUploadField;
            }
            set {
                if ((this.AutoRunUploadField.Equals(value) != true)) {
                    this.AutoRunUploadField = value;
                    this.RaisePropertyChanged("AutoRunUpload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> BillingEndDate {
            get {
                return this.BillingEndDateField;
            }
            set {
                if ((this.BillingEndDateField.Equals(value) != true)) {
                    this.BillingEndDateField = value;
                    this.RaisePropertyChanged("BillingEndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> BillingStartDate {
            get {
                return this.BillingStartDateField;
            }
            set {
                if ((this.BillingStartDateField.Equals(value) != true)) {
                    this.BillingStartDateField = value;
                    this.RaisePropertyChanged("BillingStartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.Client Client {
            get {
                return this.ClientField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientField, value) != true)) {
                    this.ClientField = value;
                    this.RaisePropertyChanged("Client");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ClientID {
            get {
                return this.ClientIDField;
            }
            set {
                if ((this.ClientIDField.Equals(value) != true)) {
                    this.ClientIDField = value;
                    this.RaisePropertyChanged("ClientID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComputerName {
            get {
                return this.ComputerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ComputerNameField, value) != true)) {
                    this.ComputerNameField = value;
                    this.RaisePropertyChanged("ComputerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnString {
            get {
                return this.ConnStringField;
            }
            set {
                if ((object.ReferenceEquals(this.ConnStringField, value) != true)) {
                    this.ConnStringField = value;
                    this.RaisePropertyChanged("ConnString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.CreatedDateField;
            }
            set {
                if ((this.CreatedDateField.Equals(value) != true)) {
                    this.CreatedDateField = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DataUploadDate {
            get {
                return this.DataUploadDateField;
            }
            set {
                if ((this.DataUploadDateField.Equals(value) != true)) {
                    this.DataUploadDateField = value;
                    this.RaisePropertyChanged("DataUploadDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DownloadDate {
            get {
                return this.DownloadDateField;
            }
            set {
                if ((this.DownloadDateField.Equals(value) != true)) {
                    this.DownloadDateField = value;
                    this.RaisePropertyChanged("DownloadDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> FastStartCreation {
            get {
                return this.FastStartCreationField;
            }
            set {
                if ((this.FastStartCreationField.Equals(value) != true)) {
                    this.FastStartCreationField = value;
                    this.RaisePropertyChanged("FastStartCreation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FirstDataPull {
            get {
                return this.FirstDataPullField;
            }
            set {
                if ((this.FirstDataPullField.Equals(value) != true)) {
                    this.FirstDataPullField = value;
                    this.RaisePropertyChanged("FirstDataPull");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IP {
            get {
                return this.IPField;
            }
            set {
                if ((object.ReferenceEquals(this.IPField, value) != true)) {
                    this.IPField = value;
                    this.RaisePropertyChanged("IP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRegistered {
            get {
                return this.IsRegisteredField;
            }
            set {
                if ((this.IsRegisteredField.Equals(value) != true)) {
                    this.IsRegisteredField = value;
                    this.RaisePropertyChanged("IsRegistered");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSetup {
            get {
                return this.IsSetupField;
            }
            set {
                if ((this.IsSetupField.Equals(value) != true)) {
                    this.IsSetupField = value;
                    this.RaisePropertyChanged("IsSetup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastDataPullDate {
            get {
                return this.LastDataPullDateField;
            }
            set {
                if ((this.LastDataPullDateField.Equals(value) != true)) {
                    this.LastDataPullDateField = value;
                    this.RaisePropertyChanged("LastDataPullDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastDataSyncDate {
            get {
                return this.LastDataSyncDateField;
            }
            set {
                if ((this.LastDataSyncDateField.Equals(value) != true)) {
                    this.LastDataSyncDateField = value;
                    this.RaisePropertyChanged("LastDataSyncDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastResetDate {
            get {
                return this.LastResetDateField;
            }
            set {
                if ((this.LastResetDateField.Equals(value) != true)) {
                    this.LastResetDateField = value;
                    this.RaisePropertyChanged("LastResetDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ModifiedDate {
            get {
                return this.ModifiedDateField;
            }
            set {
                if ((this.ModifiedDateField.Equals(value) != true)) {
                    this.ModifiedDateField = value;
                    this.RaisePropertyChanged("ModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> NewDataAvailable {
            get {
                return this.NewDataAvailableField;
            }
            set {
                if ((this.NewDataAvailableField.Equals(value) != true)) {
                    this.NewDataAvailableField = value;
                    this.RaisePropertyChanged("NewDataAvailable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeARCredit[] OfficeARCredits {
            get {
                return this.OfficeARCreditsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeARCreditsField, value) != true)) {
                    this.OfficeARCreditsField = value;
                    this.RaisePropertyChanged("OfficeARCredits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeARCurrent[] OfficeARCurrents {
            get {
                return this.OfficeARCurrentsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeARCurrentsField, value) != true)) {
                    this.OfficeARCurrentsField = value;
                    this.RaisePropertyChanged("OfficeARCurrents");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeARDataDetail[] OfficeARDataDetails {
            get {
                return this.OfficeARDataDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeARDataDetailsField, value) != true)) {
                    this.OfficeARDataDetailsField = value;
                    this.RaisePropertyChanged("OfficeARDataDetails");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeARInsurance[] OfficeARInsurances {
            get {
                return this.OfficeARInsurancesField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeARInsurancesField, value) != true)) {
                    this.OfficeARInsurancesField = value;
                    this.RaisePropertyChanged("OfficeARInsurances");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeAdjustment[] OfficeAdjustments {
            get {
                return this.OfficeAdjustmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeAdjustmentsField, value) != true)) {
                    this.OfficeAdjustmentsField = value;
                    this.RaisePropertyChanged("OfficeAdjustments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeAppointmentCode[] OfficeAppointmentCodes {
            get {
                return this.OfficeAppointmentCodesField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeAppointmentCodesField, value) != true)) {
                    this.OfficeAppointmentCodesField = value;
                    this.RaisePropertyChanged("OfficeAppointmentCodes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeAppointmentProvider[] OfficeAppointmentProviders {
            get {
                return this.OfficeAppointmentProvidersField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeAppointmentProvidersField, value) != true)) {
                    this.OfficeAppointmentProvidersField = value;
                    this.RaisePropertyChanged("OfficeAppointmentProviders");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeAppointment[] OfficeAppointments {
            get {
                return this.OfficeAppointmentsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeAppointmentsField, value) != true)) {
                    this.OfficeAppointmentsField = value;
                    this.RaisePropertyChanged("OfficeAppointments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeApptReason[] OfficeApptReasons {
            get {
                return this.OfficeApptReasonsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeApptReasonsField, value) != true)) {
                    this.OfficeApptReasonsField = value;
                    this.RaisePropertyChanged("OfficeApptReasons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeBillingType[] OfficeBillingTypes {
            get {
                return this.OfficeBillingTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeBillingTypesField, value) != true)) {
                    this.OfficeBillingTypesField = value;
                    this.RaisePropertyChanged("OfficeBillingTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeFeeSchedule[] OfficeFeeSchedules {
            get {
                return this.OfficeFeeSchedulesField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeFeeSchedulesField, value) != true)) {
                    this.OfficeFeeSchedulesField = value;
                    this.RaisePropertyChanged("OfficeFeeSchedules");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid OfficeID {
            get {
                return this.OfficeIDField;
            }
            set {
                if ((this.OfficeIDField.Equals(value) != true)) {
                    this.OfficeIDField = value;
                    this.RaisePropertyChanged("OfficeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeInsPayment[] OfficeInsPayments {
            get {
                return this.OfficeInsPaymentsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeInsPaymentsField, value) != true)) {
                    this.OfficeInsPaymentsField = value;
                    this.RaisePropertyChanged("OfficeInsPayments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeInsuranceCarrier[] OfficeInsuranceCarriers {
            get {
                return this.OfficeInsuranceCarriersField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeInsuranceCarriersField, value) != true)) {
                    this.OfficeInsuranceCarriersField = value;
                    this.RaisePropertyChanged("OfficeInsuranceCarriers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeInsuredPatient[] OfficeInsuredPatients {
            get {
                return this.OfficeInsuredPatientsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeInsuredPatientsField, value) != true)) {
                    this.OfficeInsuredPatientsField = value;
                    this.RaisePropertyChanged("OfficeInsuredPatients");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficePatient[] OfficePatients {
            get {
                return this.OfficePatientsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficePatientsField, value) != true)) {
                    this.OfficePatientsField = value;
                    this.RaisePropertyChanged("OfficePatients");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficePaymentType[] OfficePaymentTypes {
            get {
                return this.OfficePaymentTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficePaymentTypesField, value) != true)) {
                    this.OfficePaymentTypesField = value;
                    this.RaisePropertyChanged("OfficePaymentTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficePayment[] OfficePayments {
            get {
                return this.OfficePaymentsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficePaymentsField, value) != true)) {
                    this.OfficePaymentsField = value;
                    this.RaisePropertyChanged("OfficePayments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeProcedure[] OfficeProcedures {
            get {
                return this.OfficeProceduresField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeProceduresField, value) != true)) {
                    this.OfficeProceduresField = value;
                    this.RaisePropertyChanged("OfficeProcedures");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeProvider[] OfficeProviders {
            get {
                return this.OfficeProvidersField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeProvidersField, value) != true)) {
                    this.OfficeProvidersField = value;
                    this.RaisePropertyChanged("OfficeProviders");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeRecallPatient[] OfficeRecallPatients {
            get {
                return this.OfficeRecallPatientsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeRecallPatientsField, value) != true)) {
                    this.OfficeRecallPatientsField = value;
                    this.RaisePropertyChanged("OfficeRecallPatients");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeRecallType[] OfficeRecallTypes {
            get {
                return this.OfficeRecallTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeRecallTypesField, value) != true)) {
                    this.OfficeRecallTypesField = value;
                    this.RaisePropertyChanged("OfficeRecallTypes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeReferral[] OfficeReferrals {
            get {
                return this.OfficeReferralsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeReferralsField, value) != true)) {
                    this.OfficeReferralsField = value;
                    this.RaisePropertyChanged("OfficeReferrals");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeServiceDescription[] OfficeServiceDescriptions {
            get {
                return this.OfficeServiceDescriptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeServiceDescriptionsField, value) != true)) {
                    this.OfficeServiceDescriptionsField = value;
                    this.RaisePropertyChanged("OfficeServiceDescriptions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.OfficeWalkoutPayment[] OfficeWalkoutPayments {
            get {
                return this.OfficeWalkoutPaymentsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficeWalkoutPaymentsField, value) != true)) {
                    this.OfficeWalkoutPaymentsField = value;
                    this.RaisePropertyChanged("OfficeWalkoutPayments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PMSID {
            get {
                return this.PMSIDField;
            }
            set {
                if ((this.PMSIDField.Equals(value) != true)) {
                    this.PMSIDField = value;
                    this.RaisePropertyChanged("PMSID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PMSPath {
            get {
                return this.PMSPathField;
            }
            set {
                if ((object.ReferenceEquals(this.PMSPathField, value) != true)) {
                    this.PMSPathField = value;
                    this.RaisePropertyChanged("PMSPath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessorID {
            get {
                return this.ProcessorIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessorIDField, value) != true)) {
                    this.ProcessorIDField = value;
                    this.RaisePropertyChanged("ProcessorID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ReminderEmail {
            get {
                return this.ReminderEmailField;
            }
            set {
                if ((this.ReminderEmailField.Equals(value) != true)) {
                    this.ReminderEmailField = value;
                    this.RaisePropertyChanged("ReminderEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> ReminderInterval {
            get {
                return this.ReminderIntervalField;
            }
            set {
                if ((this.ReminderIntervalField.Equals(value) != true)) {
                    this.ReminderIntervalField = value;
                    this.RaisePropertyChanged("ReminderInterval");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> StatusID {
            get {
                return this.StatusIDField;
            }
            set {
                if ((this.StatusIDField.Equals(value) != true)) {
                    this.StatusIDField = value;
                    this.RaisePropertyChanged("StatusID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StatusModifiedDate {
            get {
                return this.StatusModifiedDateField;
            }
            set {
                if ((this.StatusModifiedDateField.Equals(value) != true)) {
                    this.StatusModifiedDateField = value;
                    this.RaisePropertyChanged("StatusModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UploadVersion {
            get {
                return this.UploadVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.UploadVersionField, value) != true)) {
                    this.UploadVersionField = value;
                    this.RaisePropertyChanged("UploadVersion");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Client", Namespace="http://schemas.datacontract.org/2004/07/DDService.Domain")]
    public class Client : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ClientBillingTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid ClientIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.ClientSetting [] ClientSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte ClientStatusIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreatedDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid FirmIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirmUserEmailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ModifiedDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private WeldaNor.ServiceV1.DMService.Office[] OfficesField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ClientBillingTypeID {
            get {
                return this.ClientBillingTypeIDField;
            }
            set {
                if ((this.ClientBillingTypeIDField.Equals(value) != true)) {
                    this.ClientBillingTypeIDField = value;
                    this.RaisePropertyChanged("ClientBillingTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ClientID {
            get {
                return this.ClientIDField;
            }
            set {
                if ((this.ClientIDField.Equals(value) != true)) {
                    this.ClientIDField = value;
                    this.RaisePropertyChanged("ClientID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientName {
            get {
                return this.ClientNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientNameField, value) != true)) {
                    this.ClientNameField = value;
                    this.RaisePropertyChanged("ClientName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.ClientSetting[] ClientSettings {
            get {
                return this.ClientSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientSettingsField, value) != true)) {
                    this.ClientSettingsField = value;
                    this.RaisePropertyChanged("ClientSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte ClientStatusID {
            get {
                return this.ClientStatusIDField;
            }
            set {
                if ((this.ClientStatusIDField.Equals(value) != true)) {
                    this.ClientStatusIDField = value;
                    this.RaisePropertyChanged("ClientStatusID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.CreatedDateField;
            }
            set {
                if ((this.CreatedDateField.Equals(value) != true)) {
                    this.CreatedDateField = value;
                    this.RaisePropertyChanged("CreatedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid FirmID {
            get {
                return this.FirmIDField;
            }
            set {
                if ((this.FirmIDField.Equals(value) != true)) {
                    this.FirmIDField = value;
                    this.RaisePropertyChanged("FirmID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirmUserEmail {
            get {
                return this.FirmUserEmailField;
            }
            set {
                if ((object.ReferenceEquals(this.FirmUserEmailField, value) != true)) {
                    this.FirmUserEmailField = value;
                    this.RaisePropertyChanged("FirmUserEmail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ModifiedDate {
            get {
                return this.ModifiedDateField;
            }
            set {
                if ((this.ModifiedDateField.Equals(value) != true)) {
                    this.ModifiedDateField = value;
                    this.RaisePropertyChanged("ModifiedDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WeldaNor.ServiceV1.DMService.Office[] Offices {
            get {
                return this.OfficesField;
            }
            set {
                if ((object.ReferenceEquals(this.OfficesField, value) != true)) {
                    this.OfficesField = value;
                    this.RaisePropertyChanged("Offices");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    // The service's record types. Each carries the fields of the local DTO that UploadData maps
    // into it; the upload sends them as gzip-compressed JSON.
    public class OfficeProvider : WeldaNor.DTO.ProviderDTO { }
    public class OfficeAppointment : WeldaNor.DTO.AppointmentDTO { }
    public class OfficeAppointmentCode : WeldaNor.DTO.AppointmentStatusDTO { }
    public class OfficeAppointmentProvider : WeldaNor.DTO.ApptProviderDTO { }
    public class OfficeApptReason : WeldaNor.DTO.ApptReasonDTO { }
    public class OfficeAdjustment : WeldaNor.DTO.AdjustmentDTO { }
    public class OfficeARCredit : WeldaNor.DTO.ArDTO { }
    public class OfficeARCurrent : WeldaNor.DTO.ArDTO { }
    public class OfficeARInsurance : WeldaNor.DTO.ArDTO { }
    public class OfficeARDataDetail : WeldaNor.DTO.ARDataDetailDTO { }
    public class OfficeBillingType : WeldaNor.DTO.BillingTypeDTO { }
    public class OfficeFeeSchedule : WeldaNor.DTO.FeeScheduleDTO { }
    public class OfficeInsPayment : WeldaNor.DTO.InsurancePaymentDTO { }
    public class OfficeInsuranceCarrier : WeldaNor.DTO.InsuranceCarrierDTO { }
    public class OfficeInsuredPatient { }
    public class OfficePatient : WeldaNor.DTO.PatientDTO { }
    public class OfficePayment : WeldaNor.DTO.PaymentDTO { }
    public class OfficePaymentType : WeldaNor.DTO.PaymentTypeDTO { }
    public class OfficeProcedure : WeldaNor.DTO.ProcedureDTO { }
    public class OfficeRecallPatient : WeldaNor.DTO.RecallPatientDTO { }
    public class OfficeRecallType : WeldaNor.DTO.RecallTypeDTO { }
    public class OfficeReferral : WeldaNor.DTO.ReferralDTO { }
    public class OfficeServiceDescription : WeldaNor.DTO.ProcDescriptionDTO { }
    public class OfficeWalkoutPayment : WeldaNor.DTO.PaymentDTO { }

    public class ClientSetting
    {
    }

    /// <summary>
    /// The client's settings as the service's GetClientData returns them.
    /// </summary>
    public class ClientSettingsDTO
    {
        public System.Guid FirmID { get; set; }
        public string ClientName { get; set; }
        public string FirmUserEmail { get; set; }
        public string FeeScheduleName { get; set; }
        public bool UseApptReasons { get; set; }
        public string ClinicID { get; set; }
        public string RecareCodes { get; set; }
        public bool IsDisabled { get; set; }
    }
}
