// Stand-in for the maker's upload service (WCF over HTTP), which cannot be had here. It serves
// only the operations UploadData calls, over basicHttpBinding on 127.0.0.1, and keeps its clients,
// offices, uploaded records and outbox in a state file outside the tracked files.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WeldaNor.ServiceV1.DMService;

namespace WeldaNor.Stubs.UploadService
{
    [ServiceContract(Name = "IDMUploadService", Namespace = "http://tempuri.org/")]
    public interface IUploadService
    {
        [OperationContract] bool CompleteOfficeSetup(Office office);
        [OperationContract] bool DeleteARDetailData(Guid officeId);
        [OperationContract] bool DeleteAdjustmentData(Guid officeId, DateTime lastDataPullDate);
        [OperationContract] bool DeleteAppointmentCodeData(Guid officeId);
        [OperationContract] bool DeleteAppointmentData(Guid officeId, DateTime lastDataPullDate);
        [OperationContract] bool DeleteAppointmentProviderData(Guid officeId, DateTime lastDataPullDate);
        [OperationContract] bool DeleteAppointmentReasonsData(Guid officeId);
        [OperationContract] bool DeleteBillingTypeData(Guid officeId);
        [OperationContract] bool DeleteFeeScheduleData(Guid officeId);
        [OperationContract] bool DeleteInsuranceCarrierData(Guid officeId);
        [OperationContract] bool DeleteInsurancePaymentData(Guid officeId, DateTime lastDataPullDate);
        [OperationContract] bool DeletePatientData(Guid officeId);
        [OperationContract] bool DeletePaymentData(Guid officeId, DateTime lastDataPullDate);
        [OperationContract] bool DeletePaymentTypeData(Guid officeId);
        [OperationContract] bool DeleteProcedureData(Guid officeId, DateTime lastDataPullDate);
        [OperationContract] bool DeleteProcedureDescriptionData(Guid officeId);
        [OperationContract] bool DeleteProviderData(Guid officeId);
        [OperationContract] bool DeleteRecallPatientData(Guid officeId);
        [OperationContract] bool DeleteRecallTypeData(Guid officeId);
        [OperationContract] bool DeleteReferralData(Guid officeId, DateTime lastDataPullDate);
        [OperationContract] bool DeleteWalkoutPaymentData(Guid officeId, DateTime lastDataPullDate);
        [OperationContract] ClientSettingsDTO GetClientData(Guid clientId);
        [OperationContract] Office GetOfficeSettings(string officeId);
        [OperationContract] bool NewDataAvailable(string clientName, string uploadVersion, string firmEmail, Guid firmID);
        [OperationContract] string RegisterOfficeKey(Guid officeId, string ip, string compName, string procId);
        [OperationContract] bool SaveFeeSchedule(Guid officeId, string feeScheduleName);
        [OperationContract] bool SaveOfficeUploadDates(Office office);
        [OperationContract] void SendFailedUploadEmail(string clientName, string uploadVersion, string firmEmail, Guid firmID);
        [OperationContract] bool UploadARCreditData(Guid officeId, byte[] aRCreditData);
        [OperationContract] bool UploadARCurrentData(Guid officeId, byte[] aRCurrentData);
        [OperationContract] bool UploadARInsuranceData(Guid officeId, byte[] aRInsData);
        [OperationContract] bool UploadAdjustmentData(Guid officeId, byte[] adjustmentData);
        [OperationContract] bool UploadAppointmentData(Guid officeId, byte[] appointmentData);
        [OperationContract] bool UploadAppointmentProviders(Guid officeId, byte[] appointmentProviders);
        [OperationContract] bool UploadAppointmentReasons(Guid officeId, byte[] apptReasons);
        [OperationContract] bool UploadAppointmentStatusCodes(Guid officeId, byte[] statusCodes);
        [OperationContract] bool UploadArDataDetails(Guid officeId, byte[] arDataDetails);
        [OperationContract] bool UploadBillingTypeData(Guid officeId, byte[] billingTypeData);
        [OperationContract] bool UploadFeeSchedules(Guid officeId, byte[] feeSchedules);
        [OperationContract] bool UploadInsCarrierData(Guid officeId, byte[] insCarrierData);
        [OperationContract] bool UploadInsPaymentData(Guid officeId, byte[] insPaymentData);
        [OperationContract] bool UploadPatientData(Guid officeId, byte[] patientData);
        [OperationContract] bool UploadPaymentData(Guid officeId, byte[] paymentData);
        [OperationContract] bool UploadPaymentTpes(Guid officeId, byte[] paymentTypes);
        [OperationContract] bool UploadProcedureData(Guid officeId, byte[] procedureData);
        [OperationContract] bool UploadProcedureDescriptions(Guid officeId, byte[] procedureDescriptions);
        [OperationContract] bool UploadProviderData(Guid officeId, byte[] providerData);
        [OperationContract] bool UploadRecallPatientData(Guid officeId, byte[] recallPatientData);
        [OperationContract] bool UploadRecallTypeData(Guid officeId, byte[] recallTypeData);
        [OperationContract] bool UploadReferralData(Guid officeId, byte[] referralData);
        [OperationContract] bool UploadWalkoutPayment(Guid officeId, byte[] walkoutPayments);
    }

    public class StandInClient
    {
        public Guid ClientID { get; set; }
        public ClientSettingsDTO Settings { get; set; }
    }

    public class State
    {
        public List<StandInClient> Clients { get; set; } = new List<StandInClient>();
        public List<Office> Offices { get; set; } = new List<Office>();
        /// <summary>Uploaded records by office id, then by kind.</summary>
        public Dictionary<Guid, Dictionary<string, JArray>> Records { get; set; } = new Dictionary<Guid, Dictionary<string, JArray>>();
        public List<JObject> Outbox { get; set; } = new List<JObject>();
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, IncludeExceptionDetailInFaults = true)]
    public class UploadService : IUploadService
    {
        public static string StatePath;

        private static State Read() => JsonConvert.DeserializeObject<State>(File.ReadAllText(StatePath));

        private static T Change<T>(Func<State, T> change)
        {
            var state = Read();
            var result = change(state);
            File.WriteAllText(StatePath + ".tmp", JsonConvert.SerializeObject(state, Formatting.Indented));
            File.Replace(StatePath + ".tmp", StatePath, null);
            return result;
        }

        private static Office FindOffice(State state, Guid officeId) => state.Offices.FirstOrDefault(o => o.OfficeID == officeId);

        private static Office OfficeOrFault(State state, Guid officeId) =>
            FindOffice(state, officeId) ?? throw new FaultException("Office not found: " + officeId);

        public string RegisterOfficeKey(Guid officeId, string ip, string compName, string procId) => Change(state =>
        {
            var office = FindOffice(state, officeId);
            if (office == null) return "notfound";
            if (office.IsRegistered) return "alreadyregistered";
            office.IP = ip;
            office.ComputerName = compName;
            office.ProcessorID = procId;
            office.IsRegistered = true;
            return "success";
        });

        public Office GetOfficeSettings(string officeId) => OfficeOrFault(Read(), Guid.Parse(officeId));

        public ClientSettingsDTO GetClientData(Guid clientId) =>
            Read().Clients.FirstOrDefault(c => c.ClientID == clientId)?.Settings ?? throw new FaultException("Client not found: " + clientId);

        public bool CompleteOfficeSetup(Office office) => Change(state =>
        {
            var stored = FindOffice(state, office.OfficeID);
            if (stored == null) return false;
            stored.PMSID = office.PMSID;
            stored.ConnString = office.ConnString;
            stored.PMSPath = office.PMSPath;
            stored.IsSetup = true;
            return true;
        });

        public bool SaveFeeSchedule(Guid officeId, string feeScheduleName) => Change(state =>
        {
            var office = FindOffice(state, officeId);
            var client = office == null ? null : state.Clients.FirstOrDefault(c => c.ClientID == office.ClientID);
            if (client == null) return false;
            client.Settings.FeeScheduleName = feeScheduleName;
            return true;
        });

        public bool SaveOfficeUploadDates(Office office) => Change(state =>
        {
            var stored = FindOffice(state, office.OfficeID);
            if (stored == null) return false;
            stored.FirstDataPull = office.FirstDataPull;
            stored.BillingStartDate = office.BillingStartDate;
            stored.LastDataPullDate = office.LastDataPullDate;
            stored.DataUploadDate = office.DataUploadDate;
            stored.UploadVersion = office.UploadVersion;
            return true;
        });

        public bool NewDataAvailable(string clientName, string uploadVersion, string firmEmail, Guid firmID) =>
            Send("NewDataAvailable", clientName, uploadVersion, firmEmail, firmID);

        public void SendFailedUploadEmail(string clientName, string uploadVersion, string firmEmail, Guid firmID) =>
            Send("FailedUpload", clientName, uploadVersion, firmEmail, firmID);

        private static bool Send(string kind, string clientName, string uploadVersion, string firmEmail, Guid firmID) => Change(state =>
        {
            state.Outbox.Add(JObject.FromObject(new { Kind = kind, To = firmEmail, ClientName = clientName, UploadVersion = uploadVersion, FirmID = firmID, Sent = DateTime.UtcNow }));
            return true;
        });

        private static bool Delete(string kind, Guid officeId) => Change(state =>
        {
            if (FindOffice(state, officeId) == null) return false;
            if (state.Records.TryGetValue(officeId, out var kinds)) kinds.Remove(kind);
            return true;
        });

        private static bool Upload(string kind, Guid officeId, byte[] data) => Change(state =>
        {
            if (FindOffice(state, officeId) == null) return false;
            string json;
            using (var reader = new StreamReader(new GZipStream(new MemoryStream(data), CompressionMode.Decompress)))
            {
                json = reader.ReadToEnd();
            }
            if (!state.Records.TryGetValue(officeId, out var kinds)) state.Records[officeId] = kinds = new Dictionary<string, JArray>();
            if (!kinds.TryGetValue(kind, out var records)) kinds[kind] = records = new JArray();
            foreach (var record in JArray.Parse(json)) records.Add(record);
            return true;
        });

        public bool DeleteARDetailData(Guid officeId) => Delete("ArDataDetails", officeId);
        public bool DeleteAdjustmentData(Guid officeId, DateTime lastDataPullDate) => Delete("AdjustmentData", officeId);
        public bool DeleteAppointmentCodeData(Guid officeId) => Delete("AppointmentStatusCodes", officeId);
        public bool DeleteAppointmentData(Guid officeId, DateTime lastDataPullDate) => Delete("AppointmentData", officeId);
        public bool DeleteAppointmentProviderData(Guid officeId, DateTime lastDataPullDate) => Delete("AppointmentProviders", officeId);
        public bool DeleteAppointmentReasonsData(Guid officeId) => Delete("AppointmentReasons", officeId);
        public bool DeleteBillingTypeData(Guid officeId) => Delete("BillingTypeData", officeId);
        public bool DeleteFeeScheduleData(Guid officeId) => Delete("FeeSchedules", officeId);
        public bool DeleteInsuranceCarrierData(Guid officeId) => Delete("InsCarrierData", officeId);
        public bool DeleteInsurancePaymentData(Guid officeId, DateTime lastDataPullDate) => Delete("InsPaymentData", officeId);
        public bool DeletePatientData(Guid officeId) => Delete("PatientData", officeId);
        public bool DeletePaymentData(Guid officeId, DateTime lastDataPullDate) => Delete("PaymentData", officeId);
        public bool DeletePaymentTypeData(Guid officeId) => Delete("PaymentTpes", officeId);
        public bool DeleteProcedureData(Guid officeId, DateTime lastDataPullDate) => Delete("ProcedureData", officeId);
        public bool DeleteProcedureDescriptionData(Guid officeId) => Delete("ProcedureDescriptions", officeId);
        public bool DeleteProviderData(Guid officeId) => Delete("ProviderData", officeId);
        public bool DeleteRecallPatientData(Guid officeId) => Delete("RecallPatientData", officeId);
        public bool DeleteRecallTypeData(Guid officeId) => Delete("RecallTypeData", officeId);
        public bool DeleteReferralData(Guid officeId, DateTime lastDataPullDate) => Delete("ReferralData", officeId);
        public bool DeleteWalkoutPaymentData(Guid officeId, DateTime lastDataPullDate) => Delete("WalkoutPayment", officeId);
        public bool UploadARCreditData(Guid officeId, byte[] aRCreditData) => Upload("ARCreditData", officeId, aRCreditData);
        public bool UploadARCurrentData(Guid officeId, byte[] aRCurrentData) => Upload("ARCurrentData", officeId, aRCurrentData);
        public bool UploadARInsuranceData(Guid officeId, byte[] aRInsData) => Upload("ARInsuranceData", officeId, aRInsData);
        public bool UploadAdjustmentData(Guid officeId, byte[] adjustmentData) => Upload("AdjustmentData", officeId, adjustmentData);
        public bool UploadAppointmentData(Guid officeId, byte[] appointmentData) => Upload("AppointmentData", officeId, appointmentData);
        public bool UploadAppointmentProviders(Guid officeId, byte[] appointmentProviders) => Upload("AppointmentProviders", officeId, appointmentProviders);
        public bool UploadAppointmentReasons(Guid officeId, byte[] apptReasons) => Upload("AppointmentReasons", officeId, apptReasons);
        public bool UploadAppointmentStatusCodes(Guid officeId, byte[] statusCodes) => Upload("AppointmentStatusCodes", officeId, statusCodes);
        public bool UploadArDataDetails(Guid officeId, byte[] arDataDetails) => Upload("ArDataDetails", officeId, arDataDetails);
        public bool UploadBillingTypeData(Guid officeId, byte[] billingTypeData) => Upload("BillingTypeData", officeId, billingTypeData);
        public bool UploadFeeSchedules(Guid officeId, byte[] feeSchedules) => Upload("FeeSchedules", officeId, feeSchedules);
        public bool UploadInsCarrierData(Guid officeId, byte[] insCarrierData) => Upload("InsCarrierData", officeId, insCarrierData);
        public bool UploadInsPaymentData(Guid officeId, byte[] insPaymentData) => Upload("InsPaymentData", officeId, insPaymentData);
        public bool UploadPatientData(Guid officeId, byte[] patientData) => Upload("PatientData", officeId, patientData);
        public bool UploadPaymentData(Guid officeId, byte[] paymentData) => Upload("PaymentData", officeId, paymentData);
        public bool UploadPaymentTpes(Guid officeId, byte[] paymentTypes) => Upload("PaymentTpes", officeId, paymentTypes);
        public bool UploadProcedureData(Guid officeId, byte[] procedureData) => Upload("ProcedureData", officeId, procedureData);
        public bool UploadProcedureDescriptions(Guid officeId, byte[] procedureDescriptions) => Upload("ProcedureDescriptions", officeId, procedureDescriptions);
        public bool UploadProviderData(Guid officeId, byte[] providerData) => Upload("ProviderData", officeId, providerData);
        public bool UploadRecallPatientData(Guid officeId, byte[] recallPatientData) => Upload("RecallPatientData", officeId, recallPatientData);
        public bool UploadRecallTypeData(Guid officeId, byte[] recallTypeData) => Upload("RecallTypeData", officeId, recallTypeData);
        public bool UploadReferralData(Guid officeId, byte[] referralData) => Upload("ReferralData", officeId, referralData);
        public bool UploadWalkoutPayment(Guid officeId, byte[] walkoutPayments) => Upload("WalkoutPayment", officeId, walkoutPayments);
    }

    public static class Program
    {
        /// <summary>
        /// Arguments: [--reset]. UPLOAD_SERVICE_URL sets the address (default
        /// http://127.0.0.1:8733/DMUploadService), UPLOAD_SERVICE_STATE the state file. The state
        /// starts from seed.json beside the program when it is missing or --reset is given.
        /// </summary>
        public static void Main(string[] args)
        {
            var url = Environment.GetEnvironmentVariable("UPLOAD_SERVICE_URL") ?? "http://127.0.0.1:8733/DMUploadService";
            UploadService.StatePath = Environment.GetEnvironmentVariable("UPLOAD_SERVICE_STATE")
                ?? Path.Combine(Path.GetTempPath(), "weldanor-stubs", "upload-service.json");
            Directory.CreateDirectory(Path.GetDirectoryName(UploadService.StatePath));
            if (args.Contains("--reset") || !File.Exists(UploadService.StatePath))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"), UploadService.StatePath, true);
            }

            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            using (var host = new ServiceHost(new UploadService()))
            {
                host.AddServiceEndpoint(typeof(IUploadService), binding, new Uri(url));
                host.Open();
                Console.WriteLine("Upload service stand-in listening on " + url + ", state in " + UploadService.StatePath);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
