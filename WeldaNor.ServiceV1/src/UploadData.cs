/*
 * Wraps one generated service client so callers can read office and client settings, finish setup,
 * delete office data and upload office records. The constructor registers the AutoMapper mappings
 * before it creates the client, because setup, date saving and the upload methods all map through
 * the static Mapper. Each upload maps the caller's DTO list to the service's type, serializes it
 * with SupportMethods, gzip-compresses the text with GZipCompressor and sends the bytes with the
 * office ID. A false upload reply becomes an exception. Service methods pass client errors on
 * unchanged, and Dispose aborts or disposes the shared client depending on its channel state.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using WeldaNor.DTO;
using WeldaNor.Interfaces;
using WeldaNor.ServiceV1.DMService;
using WeldaNor.ServiceV1.Support;

namespace WeldaNor.ServiceV1
{
    /// <summary>
    /// All work goes through the one client created in the constructor, so no call should follow
    /// Dispose. The same client serves every method for the instance's lifetime.
    /// </summary>
    public class UploadData : IServiceUpload, IDisposable
    {
        /// <summary>
        /// Set once in the constructor and read by every service method; it is the only resource
        /// Dispose releases.
        /// </summary>
        private readonly DMUploadServiceClient _serviceClient;
        /// <summary>
        /// Read once from the batchSize app setting during construction; it is 100 when the key is
        /// missing or unparseable.
        /// </summary>
        private readonly int batchSize;

        /// <summary>
        /// A failure in mapping registration, client creation or config reading reaches the caller
        /// as one InvalidOperationException, with the real cause in InnerException.
        /// </summary>
        public UploadData()
        {
            // The mappings are registered again each time an instance is built, and they must
            // exist before any Mapper.Map call in the methods below.
            try
            {
                // Initialize AutoMapper
                MapperConfig.RegisterMappings();

                // Initialize service client with error handling
                _serviceClient = new DMUploadServiceClient();
                if (_serviceClient == null)
                {
                    throw new InvalidOperationException("Failed to initialize DMUploadServiceClient");
                }

                // Get batch size from config
                string batchSizeStr = ConfigurationManager.AppSettings["batchSize"];
                // A missing key and an empty value both fall back to 100.
                if (string.IsNullOrEmpty(batchSizeStr))
                {
                    batchSize = 100; // Default value
                }
                else if (!int.TryParse(batchSizeStr, out batchSize))
                {
                    // TryParse sets batchSize to 0 when it fails, so the value must be reset here;
                    // "abc" would otherwise leave 0. Values that do parse, such as "0" or "-5",
                    // are kept as they are.
                    batchSize = 100; // Default value if parsing fails
                }
            }
            catch (Exception ex)
            {
                // The first exception is kept as InnerException, so the config or client error
                // behind a failed start stays visible.
                throw new InvalidOperationException("Failed to initialize UploadData service", ex);
            }
        }


        //SERVICE METHODS
        public string RegisterOffice(Guid officeId, String ip, String compName, string procId)
        {
            // A failed call, such as a timeout or a fault, is thrown to the caller, so it is not
            // taken for a server that really answers "unknown".
            try
            {
                // The key string comes straight from RegisterOfficeKey; officeId, ip, compName and
                // procId go to it without checks.
                return _serviceClient.RegisterOfficeKey(officeId, ip, compName, procId);
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// The checks run in a fixed order: an empty ID fails before any service call, then a
        /// missing client, then a null reply. All three reach the caller as thrown, because the
        /// catch only rethrows.
        /// </summary>
        public OfficeDTO GetOfficeSettings(string officeId)
        {
            try
            {
                if (string.IsNullOrEmpty(officeId))
                {
                    throw new ArgumentException("Office ID cannot be null or empty", nameof(officeId));
                }

                if (_serviceClient == null)
                {
                    throw new InvalidOperationException("Service client is not initialized");
                }

                // This call takes the office ID as a string, while most other calls in this class
                // take a Guid.
                var serviceOfficeDTO = _serviceClient.GetOfficeSettings(officeId);

                if (serviceOfficeDTO == null)
                {
                    // A null reply becomes an exception rather than a null return, so callers can
                    // use the result without a null check.
                    throw new InvalidOperationException($"No office settings found for Office ID: {officeId}");
                }

                // The fields are copied by hand rather than through Mapper, so a field added to
                // the service type stays unset here until a line is added. The DTO property
                // NewDataAvaliable receives the service's NewDataAvailable.
                var settings = new OfficeDTO
                {
                    OfficeID = serviceOfficeDTO.OfficeID,
                    ClientID = serviceOfficeDTO.ClientID,
                    PMSID = serviceOfficeDTO.PMSID,
                    ConnString = serviceOfficeDTO.ConnString,
                    PMSPath = serviceOfficeDTO.PMSPath,
                    LastDataPullDate = serviceOfficeDTO.LastDataPullDate,
                    BillingStartDate = serviceOfficeDTO.BillingStartDate,
                    FirstDataPull = serviceOfficeDTO.FirstDataPull,
                    NewDataAvaliable = serviceOfficeDTO.NewDataAvailable,
                    DataUploadDate = serviceOfficeDTO.DataUploadDate,
                    UploadVersion = serviceOfficeDTO.UploadVersion,
                    IsRegistered = serviceOfficeDTO.IsRegistered,
                    IsSetup = serviceOfficeDTO.IsSetup
                };

                return settings;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// A null reply from GetClientData throws NullReferenceException at the first property
        /// read, and the catch passes it on.
        /// </summary>
        public ClientDTO GetClientSettings(Guid clientId)
        {

            try
            {
                var clientData = _serviceClient.GetClientData(clientId);

                // The eight fields are copied by hand, not through Mapper, so any new client field
                // needs its own line here.
                var clientSettings = new ClientDTO
                {
                    FirmID = clientData.FirmID,
                    ClientName = clientData.ClientName,
                    FirmUserEmail = clientData.FirmUserEmail,
                    FeeScheduleName = clientData.FeeScheduleName,
                    UseApptReasons = clientData.UseApptReasons,
                    ClinicID = clientData.ClinicID,
                    RecareCodes = clientData.RecareCodes,
                    IsDisabled = clientData.IsDisabled
                };

                return clientSettings;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the Office mapping that the constructor registers. If that map is missing,
        /// Mapper.Map throws before any service call is made.
        /// </summary>
        public bool CompleteOfficeSetup(OfficeDTO officeDTO)
        {
            try
            {
                Office mappedOffice = Mapper.Map<Office>(officeDTO);
                // The service's bool comes back as it is; unlike the upload methods, a false reply
                // is not turned into an exception.
                return _serviceClient.CompleteOfficeSetup(mappedOffice);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The name goes to the service unchecked, and the caller decides what a false reply means.
        /// </summary>
        public bool SaveFeeSchedule(Guid officeId, string feeScheduleName)
        {
            try
            {
                return _serviceClient.SaveFeeSchedule(officeId, feeScheduleName);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The office ID and LastDataPullDate travel together, so the service gets whatever date
        /// the caller's DTO holds at the moment of the call. A null officeDTO fails the returned
        /// task with NullReferenceException instead of throwing at the call site.
        /// </summary>
        public async Task<bool> DeleteExistingDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeleteOfficeDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same shape as DeleteExistingDataAsync. The deletes from here through
        /// DeletePaymentDataAsync send the pull date; those from DeleteInsuranceCarrierDataAsync on
        /// send only a Guid.
        /// </summary>
        public async Task<bool> DeleteAppointmentDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeleteAppointmentDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// If the caller updates LastDataPullDate before this call, the service receives the new
        /// date, not the one from the last pull.
        /// </summary>
        public async Task<bool> DeleteAppointmentProviderDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeleteAppointmentProviderDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns false only when the service does; this wrapper adds no check of its own.
        /// </summary>
        public async Task<bool> DeleteProcedureDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeleteProcedureDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The awaited bool is passed straight back, and a fault from the client call ends the task
        /// with that same exception.
        /// </summary>
        public async Task<bool> DeleteAdjustmentDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeleteAdjustmentDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Insurance payments are cleared with the same two values as the other date-carrying
        /// deletes.
        /// </summary>
        public async Task<bool> DeleteInsurancePaymentDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeleteInsurancePaymentDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Referrals follow the same pattern: the ID and pull date go in, and the service's bool
        /// comes out.
        /// </summary>
        public async Task<bool> DeleteReferralDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeleteReferralDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The DTO is read only for OfficeID and LastDataPullDate, so its other fields have no
        /// effect here.
        /// </summary>
        public async Task<bool> DeleteWalkoutPaymentDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeleteWalkoutPaymentDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// This is the last delete that carries the pull date; the ones after it take only an
        /// office ID.
        /// </summary>
        public async Task<bool> DeletePaymentDataAsync(OfficeDTO officeDTO)
        {
            try
            {
                return await _serviceClient.DeletePaymentDataAsync(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// From here on, deletes take a bare Guid, so no date reaches the service for these kinds
        /// of data.
        /// </summary>
        public async Task<bool> DeleteInsuranceCarrierDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeleteInsuranceCarrierDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Only the office ID is sent; the bool comes straight from DeletePatientDataAsync.
        /// </summary>
        public async Task<bool> DeletePatientDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeletePatientDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike DeleteProcedureDataAsync, this delete sends no date.
        /// </summary>
        public async Task<bool> DeleteProcedureDescriptionDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeleteProcedureDescriptionDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Providers are cleared by office ID alone.
        /// </summary>
        public async Task<bool> DeleteProviderDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeleteProviderDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes a Guid, while SaveFeeSchedule pairs the office ID with a fee schedule name.
        /// </summary>
        public async Task<bool> DeleteFeeScheduleDataAsync(Guid officeId)
        {

            try
            {
                return await _serviceClient.DeleteFeeScheduleDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Appointment codes are cleared by office ID alone; the upload side sends them through
        /// UploadAppointmentStatusAsync.
        /// </summary>
        public async Task<bool> DeleteAppointmentCodeDataAsync(Guid officeId)
        {

            try
            {
                return await _serviceClient.DeleteAppointmentCodeDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// AR detail rows are cleared by office ID only; no pull date is sent.
        /// </summary>
        public async Task<bool> DeleteARDetailDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeleteARDetailDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The bool from DeleteAppointmentReasonsDataAsync is returned unchanged.
        /// </summary>
        public async Task<bool> DeleteAppointmentReasonsDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeleteAppointmentReasonsDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Recall types are cleared by office ID alone.
        /// </summary>
        public async Task<bool> DeleteRecallTypeDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeleteRecallTypeDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Recall patients are cleared by office ID alone.
        /// </summary>
        public async Task<bool> DeleteRecallPatientDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeleteRecallPatientDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Payment types are cleared by office ID alone.
        /// </summary>
        public async Task<bool> DeletePaymentTypeDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeletePaymentTypeDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Billing types are cleared by office ID alone; this is the last delete in the class.
        /// </summary>
        public async Task<bool> DeleteBillingTypeDataAsync(Guid officeId)
        {
            try
            {
                return await _serviceClient.DeleteBillingTypeDataAsync(officeId);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The blocking version of DeleteExistingDataAsync: it calls the synchronous
        /// DeleteOfficeData with the same two values, and a null officeDTO throws at the call site
        /// rather than through a task.
        /// </summary>
        public bool DeleteExistingData(OfficeDTO officeDTO)
        {
            try
            {
                return _serviceClient.DeleteOfficeData(officeDTO.OfficeID, officeDTO.LastDataPullDate);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns no result, so the caller learns of success only because no exception reaches it.
        /// </summary>
        public async Task SendUploadNotificationAsync(string clientName, string uploadVersion, string firmEmail, Guid firmID)
        {
            try
            {
                await _serviceClient.NewDataAvailableAsync(clientName, uploadVersion, firmEmail, firmID);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The whole OfficeDTO is mapped to Office, so every mapped field goes to the service, not
        /// just the dates. The bool reply comes back unchanged.
        /// </summary>
        public async Task<bool> SaveOfficeUploadDatesAsync(OfficeDTO officeDTO)
        {
            try
            {
                var mappedOffice = Mapper.Map<Office>(officeDTO);

                return await _serviceClient.SaveOfficeUploadDatesAsync(mappedOffice);

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the same four arguments as SendUploadNotificationAsync but sends them to the
        /// failure email call.
        /// </summary>
        public async Task SendFailedUploadEmailAsync(string clientName, string uploadVersion, string firmEmail, Guid firmID)
        {
            try
            {
                await _serviceClient.SendFailedUploadEmailAsync(clientName, uploadVersion, firmEmail, firmID);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Synchronous and void: the caller learns of a failure only through a thrown exception.
        /// </summary>
        public void UpdateOfficeVersion(Guid officeId, string version)
        {
            try
            {
                _serviceClient.UpdateOfficeVersion(officeId, version);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Every upload method below follows the same steps: map the DTOs to the service type,
        /// serialize them to text, gzip the text and send the bytes with the office ID. A failure
        /// at any step ends the method before later steps run.
        /// </summary>
        public async Task UploadAppointmentStatusAsync(Guid officeId, IEnumerable<AppointmentStatusDTO> statusList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var statuses = Mapper.Map<List<OfficeAppointmentCode>>(statusList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(statuses);
                // If SerializeModel returns null or an empty string, the service is sent a
                // zero-length array rather than a gzip stream.
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadAppointmentStatusCodesAsync(officeId, compressedData))
                {
                    // Every upload throws the same plain Exception type, so this message is the
                    // only way a caller can tell which upload failed.
                    throw new Exception("Error uploading AppointmentStatuses!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// An empty providerList still makes a service call; the payload is whatever the mapped
        /// empty list serializes and compresses to.
        /// </summary>
        public async Task UploadProviderAsync(Guid officeId, IEnumerable<ProviderDTO> providerList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var providers = Mapper.Map<List<OfficeProvider>>(providerList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(providers);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadProviderDataAsync(officeId, compressedData))
                {
                    // A false reply aborts with a message naming Providers; nothing is retried.
                    throw new Exception("Error uploading Providers!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Mapping to List&lt;OfficeInsuranceCarrier&gt; needs that map registered by MapperConfig;
        /// without it, Mapper.Map throws and nothing is sent.
        /// </summary>
        public async Task UploadInsuranceCarrierAsync(Guid officeId, IEnumerable<InsuranceCarrierDTO> carrierList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var carriers = Mapper.Map<List<OfficeInsuranceCarrier>>(carrierList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(carriers);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadInsCarrierDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading InsuranceCarriers!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The whole list becomes one payload. The compressor writes through a 64 KB buffer, but
        /// the service receives a single array holding the full compressed result.
        /// </summary>
        public async Task UploadARDataDetailAsync(Guid officeId, IEnumerable<ARDataDetailDTO> arDataList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var ardatadetails = Mapper.Map<List<OfficeARDataDetail>>(arDataList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(ardatadetails);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadArDataDetailsAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading ARDataDetails!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Descriptions go to UploadProcedureDescriptionsAsync, and a false reply stops the method
        /// with an exception naming ProcedureDescriptions.
        /// </summary>
        public async Task UploadProcedureDescriptionAsync(Guid officeId, IEnumerable<ProcDescriptionDTO> descriptionList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var descriptions = Mapper.Map<List<OfficeServiceDescription>>(descriptionList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(descriptions);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadProcedureDescriptionsAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading ProcedureDescriptions!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appointments are sent in a single request, compressed as one block.
        /// </summary>
        public async Task UploadAppointmentAsync(Guid officeId, IEnumerable<AppointmentDTO> appointmentList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var appointments = Mapper.Map<List<OfficeAppointment>>(appointmentList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(appointments);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadAppointmentDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Appointments!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The mapped type is OfficeAppointmentProvider, and the bytes go to
        /// UploadAppointmentProvidersAsync.
        /// </summary>
        public async Task UploadAppointmentProviderAsync(Guid officeId, IEnumerable<ApptProviderDTO> apptProviderList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var appointmentproviders = Mapper.Map<List<OfficeAppointmentProvider>>(apptProviderList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(appointmentproviders);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadAppointmentProvidersAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading AppointmentProviders!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Procedures follow the same steps; a false reply throws "Error uploading Procedures!".
        /// </summary>
        public async Task UploadProcedureAsync(Guid officeId, IEnumerable<ProcedureDTO> procedureList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var procedures = Mapper.Map<List<OfficeProcedure>>(procedureList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(procedures);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadProcedureDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Procedures!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes PaymentDTO, the same input type as UploadWalkoutPaymentAsync, but maps it to
        /// OfficePayment and calls UploadPaymentDataAsync. The method the caller picks decides the
        /// service type and the endpoint.
        /// </summary>
        public async Task UploadPaymentAsync(Guid officeId, IEnumerable<PaymentDTO> paymentList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var payments = Mapper.Map<List<OfficePayment>>(paymentList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(payments);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadPaymentDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Payments!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// InsurancePaymentDTO maps to OfficeInsPayment, and the bytes go to
        /// UploadInsPaymentDataAsync.
        /// </summary>
        public async Task UploadInsurancePaymentAsync(Guid officeId, IEnumerable<InsurancePaymentDTO> paymentList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var payments = Mapper.Map<List<OfficeInsPayment>>(paymentList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(payments);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadInsPaymentDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading InsurancePayments!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Adjustments are mapped to OfficeAdjustment before serializing.
        /// </summary>
        public async Task UploadAdjustmentAsync(Guid officeId, IEnumerable<AdjustmentDTO> adjustmentList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var adjustments = Mapper.Map<List<OfficeAdjustment>>(adjustmentList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(adjustments);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadAdjustmentDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Adjustments!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Patients are mapped to OfficePatient and sent in one compressed request.
        /// </summary>
        public async Task UploadPatientAsync(Guid officeId, IEnumerable<PatientDTO> patientList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var patients = Mapper.Map<List<OfficePatient>>(patientList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(patients);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadPatientDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Patients!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Referrals follow the same steps; the exception message names Referrals.
        /// </summary>
        public async Task UploadReferralAsync(Guid officeId, IEnumerable<ReferralDTO> referralList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var referrals = Mapper.Map<List<OfficeReferral>>(referralList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(referrals);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadReferralDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Referrals!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fee schedules go to UploadFeeSchedulesAsync; the schedule name saved by SaveFeeSchedule
        /// is sent through a separate call.
        /// </summary>
        public async Task UploadFeeScheduleAsync(Guid officeId, IEnumerable<FeeScheduleDTO> feeScheduleList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var feeScheds = Mapper.Map<List<OfficeFeeSchedule>>(feeScheduleList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(feeScheds);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadFeeSchedulesAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading FeeSchedules!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// UploadARCurrentAsync, UploadARCreditAsync and UploadARInsuranceAsync all take ArDTO
        /// lists. Only the target type and the service call tell them apart, so the caller's choice
        /// of method decides which call receives the rows.
        /// </summary>
        public async Task UploadARCurrentAsync(Guid officeId, IEnumerable<ArDTO> arCurrent)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var currents = Mapper.Map<List<OfficeARCurrent>>(arCurrent);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(currents);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadARCurrentDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading ARCurrents!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The same ArDTO input is mapped here to OfficeARCredit and sent to
        /// UploadARCreditDataAsync.
        /// </summary>
        public async Task UploadARCreditAsync(Guid officeId, IEnumerable<ArDTO> arCredit)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var credits = Mapper.Map<List<OfficeARCredit>>(arCredit);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(credits);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadARCreditDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading ARCredits!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The same ArDTO input is mapped here to OfficeARInsurance and sent to
        /// UploadARInsuranceDataAsync.
        /// </summary>
        public async Task UploadARInsuranceAsync(Guid officeId, IEnumerable<ArDTO> arInsurance)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var insurances = Mapper.Map<List<OfficeARInsurance>>(arInsurance);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(insurances);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadARInsuranceDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading ARInsurances!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appointment reasons are mapped to OfficeApptReason; the exception message names
        /// AppointmentReasons.
        /// </summary>
        public async Task UploadAppointmentReasonAsync(Guid officeId, IEnumerable<ApptReasonDTO> appointmentReasonList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var apptReasons = Mapper.Map<List<OfficeApptReason>>(appointmentReasonList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(apptReasons);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadAppointmentReasonsAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading AppointmentReasons!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Recall types are mapped to OfficeRecallType and sent to UploadRecallTypeDataAsync.
        /// </summary>
        public async Task UploadRecallTypesAsync(Guid officeId, IEnumerable<RecallTypeDTO> recallTypes)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var recallTypesMapped = Mapper.Map<List<OfficeRecallType>>(recallTypes);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(recallTypesMapped);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadRecallTypeDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Recall Types!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Recall patients are mapped to OfficeRecallPatient, and a false reply throws with a
        /// message naming Recall Patients.
        /// </summary>
        public async Task UploadRecallPatientsAsync(Guid officeId, IEnumerable<RecallPatientDTO> recallPatients)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var recallPatientsMapped = Mapper.Map<List<OfficeRecallPatient>>(recallPatients);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(recallPatientsMapped);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadRecallPatientDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Recall Patients!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Payment types are mapped to OfficePaymentType; the client method called is
        /// UploadPaymentTpesAsync.
        /// </summary>
        public async Task UploadPaymentTypesAsync(Guid officeId, IEnumerable<PaymentTypeDTO> paymentTypes)
        {
            try
            {
                var paymentTypesMapped = Mapper.Map<List<OfficePaymentType>>(paymentTypes);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(paymentTypesMapped);
                var compressedData = GZipCompressor.Compress(jsonData);

                // Upload
                if (!await _serviceClient.UploadPaymentTpesAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Payment Types!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The parameter is named officeID here and passes through unchanged. Each PaymentDTO is
        /// mapped to OfficeWalkoutPayment, not OfficePayment.
        /// </summary>
        public async Task UploadWalkoutPaymentAsync(Guid officeID, IEnumerable<PaymentDTO> walkoutPaymentList)
        {
            try
            {
                //Map from WeldaNor.DTO to DMService.DTO
                var walkoutPayments = Mapper.Map<List<OfficeWalkoutPayment>>(walkoutPaymentList);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(walkoutPayments);
                var compressedData = GZipCompressor.Compress(jsonData);

                //Upload 
                if (!await _serviceClient.UploadWalkoutPaymentAsync(officeID, compressedData))
                {
                    throw new Exception("Error uploading Walkout Payments!");
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Billing types are mapped to OfficeBillingType and sent to UploadBillingTypeDataAsync;
        /// this is the last upload in the class.
        /// </summary>
        public async Task UploadBillingTypesAsync(Guid officeId, IEnumerable<BillingTypeDTO> billingTypes)
        {
            try
            {
                var billingTypesMapped = Mapper.Map<List<OfficeBillingType>>(billingTypes);

                //Serialize and compress
                var jsonData = SupportMethods.SerializeModel(billingTypesMapped);
                var compressedData = GZipCompressor.Compress(jsonData);

                // Upload
                if (!await _serviceClient.UploadBillingTypeDataAsync(officeId, compressedData))
                {
                    throw new Exception("Error uploading Billing Types!");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        //DISPOSAL
        public void Dispose()
        {
            // The generated client is disposed through IDisposable. A faulted channel cannot be
            // closed, so it is aborted instead, and the error that faulted it stays the one seen.
            if (_serviceClient != null)
            {
                // The state is read once. For any state other than Faulted the client is disposed,
                // which closes it, and a close that fails on the network can still throw from
                // here.
                if (_serviceClient.State == System.ServiceModel.CommunicationState.Faulted)
                {
                    _serviceClient.Abort();
                }
                else
                {
                    ((IDisposable)_serviceClient).Dispose();
                }
            }
        }
    }
}
