/*
 * Pulls practice data out of a MySQL database, reshapes some of it through the business managers,
 * and sends it to an upload service in batches. Initialize must run first: it copies office and
 * client settings into static OfficeValues members that every later query reads. FillDictionaries
 * must then run before the payment, fee schedule, adjustment and appointment extractions, because
 * it caches four lookup tables on the instance that those extractions pass to their managers. Each
 * Extract method opens its own connection, formats one of the SQL constants at the end of the
 * class with the clinic list and a start date, and returns the mapped rows. Each Upload method
 * resolves an IServiceUpload from a fresh Autofac scope and sends its list in chunks of
 * AppSettings.BatchSize, reporting a running count through _currentUploadCount and the progress
 * callback.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Autofac;
using WeldaNor.Business.AdjustmentManagement;
using WeldaNor.Business.AppointmentManagement;
using WeldaNor.Business.Configuration;
using WeldaNor.Business.DataManagement;
using WeldaNor.Business.FeeScheduleManagement;
using WeldaNor.Business.PatientManagement;
using WeldaNor.Business.PaymentManagement;
using WeldaNor.Business.ProcedureManagement;
using WeldaNor.Business.RecallTypeManagement;
using WeldaNor.Business.ReferralManagement;
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using WeldaNor.Interfaces;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WeldaNor.Business.DentalManagement
{
    /// <summary>
    /// OpenDental class implements the IDental interface 
    /// </summary>
    public class OpenDental : IDental
    {
        #region Privates
        bool isClinic;
        /// <summary>
        /// Payment type names keyed by the numeric PMID that PaymentTypeQuery builds from the last
        /// nine characters of DefNum. FillDictionaries fills it, and ExtractPaymentList reads it
        /// through PaymentManager.FillPayments; it stays null until FillDictionaries has run.
        /// </summary>
        Dictionary<int, string> _paymentTypes;
        /// <summary>
        /// Adjustment type names keyed by DefNum as text. ExtractAdjustmentList uses it to resolve
        /// the AdjType value that the adjustments query returns in the Description column.
        /// </summary>
        Dictionary<string, string> _adjustmentTypes;
        /// <summary>
        /// Maps a procedure code number (CodeNum, as text) to its ProcCode. ExtractFeeScheduleList
        /// needs it because the fee schedule query returns CodeNum in the ProcCode column.
        /// </summary>
        Dictionary<string, string> _adaCodes;
        /// <summary>
        /// Provider numbers of rows flagged IsSecondary. Every appointment extraction hands them to
        /// AppointmentManager.CreateAppointmentListOD; the provider query reports the same flag as
        /// IsHygienist.
        /// </summary>
        List<string> _hygienistIds;
        /// <summary>
        /// Fallback that Initialize uses when the client settings give no fee schedule name. The
        /// name chosen selects the fee that the procedures query joins into each row as
        /// Standard_Fee.
        /// </summary>
        private const string defaultFeeScheduleName = "Standard";
        /// <summary>
        /// Serves two purposes: it builds the _paymentTypes lookup, and it is the payment type
        /// extraction itself. RIGHT(..., 9) keeps at most the last nine characters of DefNum, so
        /// 1234567890 becomes 234567890. The payment query cuts PayType the same way, so a
        /// payment's type id lines up with these keys.
        /// </summary>
        private const string PaymentTypeQuery = "SELECT RIGHT(CAST(DefNum as char), 9) as PMID, ItemName as Description FROM definition WHERE Category = 10";
        /// <summary>
        /// Source of the _adaCodes lookup; reads every procedure code, with no clinic filter.
        /// </summary>
        private const string AdaCodeQuery = "SELECT CodeNum, ProcCode FROM procedurecode";
        /// <summary>
        /// Source of the _adjustmentTypes lookup; the category number is matched as it is stored in
        /// the definition table.
        /// </summary>
        private const string AdjustmentTypeQuery = "SELECT DefNum, ItemName FROM definition WHERE Category = 1";
        private const string ClinicIdQuery = "SELECT ClinicNum FROM clinic WHERE Description like '%ClinicName%'";
        /// <summary>
        /// Returns fee schedule descriptions under the column name Name, so each row maps onto
        /// FeeScheduleDTO.Name for GetFeeSchedules.
        /// </summary>
        private const string FeeSchedListQuery = "select Description as Name from feesched";
        /// <summary>
        /// Source of _hygienistIds; returns only provider numbers, which the list helper yields as
        /// strings.
        /// </summary>
        private const string HygienistQuery = "SELECT ProvNum FROM provider where IsSecondary = 1";
        #endregion

        #region Properties
        /// <summary>
        /// Items sent so far by the upload that is currently running. Every upload method resets it
        /// to zero before its first batch and adds the size of each batch. Initialize also resets
        /// it, so the count never totals across entity types or offices.
        /// </summary>
        public int _currentUploadCount { get; private set; } = 0;
        #endregion

        #region Initialization Functions

        /// <summary>
        /// Initialize all the basic parameters like OfficeID, ConnectionString and other Office Specific parameters.
        /// </summary>
        /// <param name="office"></param>
        /// <param name="clientSettings"></param>
        /// <returns></returns>
        public async Task Initialize(OfficeDTO office, ClientSettingsDTO clientSettings)
        {
            // The settings work is synchronous. Task.Run moves it to the thread pool so the method
            // can be awaited, and any exception surfaces when the caller awaits.
            await Task.Run(() =>
            {
                try
                {
                    // A newly initialized office starts with no upload progress.
                    _currentUploadCount = 0;
                    // The OfficeValues members are static, so every instance in the process shares
                    // these assignments. Initializing another office replaces them for all later
                    // queries, including those of other instances.
                    OfficeValues.OfficeID = office.OfficeID;
                    // A null or empty setting falls back to the default name, so the procedures
                    // query always has a fee schedule description to match.
                    OfficeValues.FeeScheduleName = string.IsNullOrEmpty(clientSettings.FeeScheduleName) ? defaultFeeScheduleName : clientSettings.FeeScheduleName;
                    // Keeps only digits and commas, because the value is pasted straight into the
                    // "IN ({n})" lists of the clinic-filtered queries. For example " 12, 15a"
                    // becomes "12,15". A setting with no digits becomes "0", so those queries
                    // still have a value to match against.
                    var clinicIds = System.Text.RegularExpressions.Regex.Replace(clientSettings.ClinicID ?? string.Empty, @"[^\d,]", "");
                    OfficeValues.ClinicID = clinicIds.Any(char.IsDigit) ? clinicIds : "0";
                    // Start of the window for payments, insurance payments, adjustments,
                    // write-offs and referrals. The formatted value is placed inside the
                    // ODBC-style date literal {d'...'} that those queries use.
                    OfficeValues.ExtractionStartDate = CommonMethods.FormatExtractionDate(office.LastDataPullDate);
                    // Appointments and procedures reach further back than the other data: seven
                    // months before the last pull, but never before the fixed floor written here.
                    // For example, a last pull in March gives a start in August of the year
                    // before. If that start falls earlier than the floor, the floor is used
                    // instead.
                    OfficeValues.AppointmentStartDate = (office.LastDataPullDate.AddMonths(-7) < new DateTime(2017, 1, 1)) ? CommonMethods.FormatExtractionDate(new DateTime(2017, 1, 1)) : CommonMethods.FormatExtractionDate(office.LastDataPullDate.AddMonths(-7));
                    // Every extraction opens its own connection from this string, and
                    // FillDictionaries needs it too, so Initialize must come before both.
                    OfficeValues.ConnectionString = office.ConnString;
                    // ExtractAppointmentList passes this flag on to CreateAppointmentListOD.
                    OfficeValues.UseApptReasons = clientSettings.UseApptReasons;

                    // Hands the client's recare code setting to RecareCodes. Because this runs
                    // after the OfficeValues assignments, an exception here leaves those values
                    // already replaced.
                    RecareCodes.UpdateRecareCodes(clientSettings.RecareCodes);
                }
                catch(Exception)
                {
                    // throw; rethrows the same exception with its stack trace intact. Every method
                    // below repeats this pattern, so callers always see the driver's or helper's
                    // original exception.
                    throw;
                }
                
            });
        }
        /// <summary>
        /// Loads the four lookup tables over one shared connection, in this order: payment types,
        /// procedure codes, adjustment types, hygienists. It needs the connection string set by
        /// Initialize. It must run before ExtractPaymentList, ExtractFeeScheduleList,
        /// ExtractAdjustmentList and ExtractAppointmentList, whose managers read the resulting
        /// fields. If one fill throws, the later fills are skipped, and the fields filled before it
        /// keep their new contents.
        /// </summary>
        public async Task FillDictionaries()
        {
            await Task.Run(() =>
            {
                try
                {
                    // One connection serves all four lookups, and the using block disposes of it
                    // even when a fill throws.
                    using (var connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        FillPaymentTypes(connection);
                        FillAdaCodes(connection);
                        FillAdjustmentTypes(connection);
                        FillHygienistList(connection);
                        connection.Close();
                    }
                }
                catch(Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Lists fee schedule names for a caller that supplies its own connection string, so it
        /// does not depend on OfficeValues.ConnectionString being set. The result always starts
        /// with the placeholder entry, followed by each feesched description in query order. For
        /// example, a database with one schedule named Standard yields the placeholder, then
        /// Standard. The OfficeID handed to the query helper is whatever the static value holds at
        /// that moment.
        /// </summary>
        public static List<string> GetFeeSchedules(string connectionString)
        {
            try
            {
                // The placeholder occupies index 0, so schedule names start at index 1.
                List<string> feeScheduleList = new List<string>() { "Please select..." };
                using (var connection = new MySqlConnection(connectionString))
                {
                    connection.Open();

                    // Only the Name of each mapped row is kept. Duplicate descriptions in feesched
                    // therefore appear as duplicate entries in the returned list.
                    feeScheduleList.AddRange(DataManager.RunQuery<MySqlCommand, FeeScheduleDTO>(OfficeValues.OfficeID, connection, FeeSchedListQuery).Select(s => s.Name).ToList());
                    connection.Close();
                }
                return feeScheduleList;
            }
            catch(Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Delegates the check to DataManager, using the MySQL connection type. A failure reaches
        /// the caller as the original exception, because the catch only rethrows it.
        /// </summary>
        public static void TestConnection(string connectionString)
        {
            try
            {
                DataManager.TestConnection<MySqlConnection>(connectionString);
            }
            catch(Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Loads the payment types from database.
        /// </summary>
        private void FillPaymentTypes(MySqlConnection connection)
        {
            try
            {
                // GetDictionary is asked for int keys from the PMID column, which holds at most
                // the last nine digits of DefNum. Nine digits are at most 999,999,999, which
                // always fits in an int.
                _paymentTypes = CommonMethods.GetDictionary<int, string>(DataManager.RunQuery<MySqlCommand, MySqlDataAdapter>(connection, PaymentTypeQuery), "PMID", "Description");
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Loads the ada codes from database.
        /// </summary>
        private void FillAdaCodes(MySqlConnection connection)
        {
            try
            {
                // Keys and values are both strings, so callers must look codes up by CodeNum
                // written as text.
                _adaCodes = CommonMethods.GetDictionary<string, string>(DataManager.RunQuery<MySqlCommand, MySqlDataAdapter>(connection, AdaCodeQuery), "CodeNum", "ProcCode");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the adjustment types from database.
        /// </summary>
        private void FillAdjustmentTypes(MySqlConnection connection)
        {
            try
            {
                // Keyed by DefNum as a string. ExtractAdjustmentList looks up each adjustment's
                // AdjType with these keys.
                _adjustmentTypes = CommonMethods.GetDictionary<string, string>(DataManager.RunQuery<MySqlCommand, MySqlDataAdapter>(connection, AdjustmentTypeQuery), "DefNum", "ItemName");
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Loads the hygienist list from database.
        /// </summary>
        private void FillHygienistList(MySqlConnection connection)
        {
            try
            {
                // Unlike the three dictionary fills, this uses the OfficeID-aware list helper and
                // gets one string per provider row.
                _hygienistIds = CommonMethods.GetList<MySqlCommand, MySqlDataAdapter, string>(OfficeValues.OfficeID, connection, HygienistQuery);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Extraction Functions
        /// <summary>
        /// Extracts the ar insurance list.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArInsuranceList()
        {
            // Reads every claim whose claimStatus is not 'R' in the configured clinics. Estimated
            // is InsPayEst plus WriteOff, so an estimate of 120 with 30 written off gives 150.
            // ARManager then turns the claims into aging rows.
            return await Task.Run(() =>
            {
                try
                {
                    List<ClaimDTO> claims;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // The clinic list fills the only placeholder, which sits in the IN clause.
                        // No start date applies, so older claims are included as well.
                        claims = DataManager.RunQuery<MySqlCommand, ClaimDTO>(OfficeValues.OfficeID, connection, string.Format(_arInsuranceQuery, OfficeValues.ClinicID));
                        connection.Close();
                    }

                    var result = new List<ArDTO>();
                    // With no claims the method returns an empty list without calling ARManager,
                    // so the calculator only ever receives a non-empty input.
                    if (claims.Any())
                    {
                        result = ARManagement.ARManager.CalculateDXandODArInsurance(claims);
                    }
                    return result;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the ar current list.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArCurrentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ArDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reads the stored aging buckets and total balance of every patient, with
                        // no clinic or date filter.
                        results = DataManager.RunQuery<MySqlCommand, ArDTO>(OfficeValues.OfficeID, connection, _arCurrentQuery);
                        connection.Close();
                    }
                    // ARManager's result replaces the raw rows, and that result is what the caller
                    // receives.
                    results = ARManagement.ARManager.CalculateODArCurrent(results);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the ar credit list.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArCreditList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ArDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // The credit list reads the same patient balance rows as the current list;
                        // only the calculation step afterwards differs.
                        results = DataManager.RunQuery<MySqlCommand, ArDTO>(OfficeValues.OfficeID, connection, _arCurrentQuery);
                        connection.Close();
                    }
                    // CalculateODArCredit derives the credit rows from those balances, and its
                    // result replaces the raw list.
                    results = ARManagement.ARManager.CalculateODArCredit(results);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the ar detail list.
        /// </summary>
        public async Task<List<ARDataDetailDTO>> ExtractArDetailList()
        {
            // Always yields an empty list and reads nothing. When UploadARDetailAsync is given
            // this result, it sends nothing.
            return await Task.Run(() =>
            {
                try
                {
                    //Blank for Open Dental
                    return new List<ARDataDetailDTO>();
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the appointment status list.
        /// </summary>
        public async Task<List<AppointmentStatusDTO>> ExtractAppointmentStatusList()
        {
            // Always empty; the appointment query itself selects each AptStatus as ApptStatus.
            return await Task.Run(() =>
            {
                try
                {
                    return new List<AppointmentStatusDTO>();
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Builds appointment-provider rows from an appointment list supplied by the caller, with
        /// no query of its own. ExtractAppointmentList must therefore run first, and its result
        /// must be passed in. UploadAppointmentAsync leaves that list intact, so the list is still
        /// available here after the appointment upload.
        /// </summary>
        public async Task<List<ApptProviderDTO>> ExtractAppointmentProviderList(List<AppointmentDTO> appointmentList)
        {
            return await Task.Run(() => 
            {
                try
                {
                    return AppointmentManager.CreateAppointmentProviderListOD(appointmentList);
                }
                catch(Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the provider list.
        /// </summary>
        public async Task<List<ProviderDTO>> ExtractProviderList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ProviderDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Returns every provider, with IsSecondary reported as IsHygienist.
                        results = DataManager.RunQuery<MySqlCommand, ProviderDTO>(OfficeValues.OfficeID, connection, _providersQuery);
                        connection.Close();
                    }
                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the insurance carrier list.
        /// </summary>
        public async Task<List<InsuranceCarrierDTO>> ExtractInsuranceCarrierList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<InsuranceCarrierDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reads all insurance plans joined to their carriers; the inner join drops
                        // any plan without a matching carrier. Plan and fee schedule numbers are
                        // cut to their last nine characters, the same cut the patient query
                        // applies to plan numbers.
                        results = DataManager.RunQuery<MySqlCommand, InsuranceCarrierDTO>(OfficeValues.OfficeID, connection, _insuranceCarriersQuery);
                        connection.Close();
                    }
                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the procedure description list.
        /// </summary>
        public async Task<List<ProcDescriptionDTO>> ExtractProcedureDescriptionList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ProcDescriptionDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Returns every procedure code with its description, with no clinic or
                        // date limit.
                        results = DataManager.RunQuery<MySqlCommand, ProcDescriptionDTO>(OfficeValues.OfficeID, connection, _procedureDescriptionsQuery);
                        connection.Close();
                    }

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the appointment list.
        /// </summary>
        public async Task<List<AppointmentDTO>> ExtractAppointmentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<AppointmentDTO> results;

                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Formats the appointment query with AppointmentStartDate, which reaches
                        // further back than ExtractionStartDate, and with the clinic list. The
                        // clinic list filters both the appointments and the procedure rows joined
                        // to them.
                        results = DataManager.RunQuery<MySqlCommand, AppointmentDTO>(OfficeValues.OfficeID, connection, string.Format(_appointmentQuery, OfficeValues.AppointmentStartDate, OfficeValues.ClinicID));
                        connection.Close();
                    }

                    // The manager receives the raw rows, which can hold several rows per
                    // appointment when it has several procedures. It also gets the hygienist ids
                    // cached by FillDictionaries and the reason flag set by Initialize. Its
                    // returned list replaces the raw one.
                    results = AppointmentManager.CreateAppointmentListOD(results, _hygienistIds, OfficeValues.UseApptReasons);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the procedure list.
        /// </summary>
        public async Task<List<ProcedureDTO>> ExtractProcedureList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ProcedureDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        //Building indexes for faster query execution
                        try
                        {
                            // The index is attempted on every run. After the first success, the
                            // database reports the index name as a duplicate.
                            DataManager.RunCommandQuery<MySqlCommand>(connection, "CREATE INDEX IX_ProcNumOrig_Tellelor on proctp (ProcNumOrig)");
                        }
                        catch(Exception x)
                        {
                            // Only the exact duplicate-name message is ignored, because the match
                            // is on the full message text. Any other error, such as lacking
                            // permission to create an index, propagates and ends the extraction.
                            if (!x.Message.Equals("Duplicate key name 'IX_ProcNumOrig_Tellelor'"))
                                throw;
                        }

                        // The three placeholders are filled as follows. {0} gets the trimmed fee
                        // schedule name, escaped with MySqlHelper.EscapeString because it sits
                        // inside single quotes; without escaping, a name such as Kid's Fees would
                        // close the quoted string early. {1} gets the appointment start date and
                        // {2} the clinic list.
                        results = DataManager.RunQuery<MySqlCommand, ProcedureDTO>(OfficeValues.OfficeID, connection, string.Format(_proceduresQuery, MySqlHelper.EscapeString(OfficeValues.FeeScheduleName.Trim()), OfficeValues.AppointmentStartDate, OfficeValues.ClinicID));
                        connection.Close();
                    }
                    // The result is not reassigned, so the chart status conversion changes the
                    // rows in place.
                    ProcedureManager.ConvertODChartStatus(results);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the payment list.
        /// </summary>
        public async Task<List<PaymentDTO>> ExtractPaymentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PaymentDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reads payment splits from the extraction start date in the configured
                        // clinics. The query negates each amount, so a split of 50 arrives as -50.
                        results = DataManager.RunQuery<MySqlCommand, PaymentDTO>(OfficeValues.OfficeID, connection, string.Format(_nonInsurancePaymentsQuery, OfficeValues.ExtractionStartDate, OfficeValues.ClinicID));
                        connection.Close();
                    }
                    // FillPayments works on the rows in place. It uses the payment type names
                    // cached by FillDictionaries, matched on the nine-character PayTypeID.
                    PaymentManager.FillPayments(results, _paymentTypes);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the insurance payment list.
        /// </summary>
        public async Task<List<InsurancePaymentDTO>> ExtractInsurancePaymentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<InsurancePaymentDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Insurance payments are dated by the claim payment's check date and
                        // filtered by the claim procedure's clinic. As with patient payments, each
                        // amount arrives negated.
                        results = DataManager.RunQuery<MySqlCommand, InsurancePaymentDTO>(OfficeValues.OfficeID, connection, string.Format(_insurancePaymentsQuery, OfficeValues.ExtractionStartDate, OfficeValues.ClinicID));
                        connection.Close();
                    }
                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the adjustment list.
        /// </summary>
        public async Task<List<AdjustmentDTO>> ExtractAdjustmentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<AdjustmentDTO> results, writeOffs;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Both queries share the extraction start date and the clinic list, and
                        // they run one after the other on the same open connection.
                        results = DataManager.RunQuery<MySqlCommand, AdjustmentDTO>(OfficeValues.OfficeID, connection, string.Format(_adjustmentsQuery, OfficeValues.ExtractionStartDate, OfficeValues.ClinicID));
                        writeOffs = DataManager.RunQuery<MySqlCommand, AdjustmentDTO>(OfficeValues.OfficeID, connection, string.Format(_writeOffsQuery, OfficeValues.ExtractionStartDate, OfficeValues.ClinicID));
                        connection.Close();
                    }
                    // Adjustment type names are resolved while the write-off rows are still held
                    // separately. The write-offs therefore keep the carrier name that their query
                    // returns as Description.
                    AdjustmentManager.SetDescriptionAndOrderxOD(results, _adjustmentTypes);
                    // The write-offs from claim procedures are combined with the adjustment list,
                    // and results is what the method returns.
                    AdjustmentManager.AddWriteOffsToAdjustmentListOD(results, writeOffs);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Extracts the patient list.
        /// </summary>
        public async Task<List<PatientDTO>> ExtractPatientList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PatientDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reads all patients with no date or clinic filter, so each run returns
                        // the full patient set.
                        results = DataManager.RunQuery<MySqlCommand, PatientDTO>(OfficeValues.OfficeID, connection, _patientsQuery);
                        connection.Close();
                    }
                    // The patient status conversion changes the rows in place.
                    PatientManager.ConvertODPatStatus(results);
                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the referral list.
        /// </summary>
        public async Task<List<ReferralDTO>> ExtractReferralList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ReferralDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reads referrals from the extraction start date; no clinic filter
                        // applies.
                        results = DataManager.RunQuery<MySqlCommand, ReferralDTO>(OfficeValues.OfficeID, connection, string.Format(_referralActsQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }
                    // Converts the referral type columns in place.
                    ReferralManager.ConvertRefTypesOD(results);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the fee schedule list.
        /// </summary>
        public async Task<List<FeeScheduleDTO>> ExtractFeeScheduleList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<FeeScheduleDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reads fee amounts for visible fee schedules in the configured clinics.
                        // At this point each row holds a code number in ProcCode.
                        results = DataManager.RunQuery<MySqlCommand, FeeScheduleDTO>(OfficeValues.OfficeID, connection, string.Format(_feeSchedulesQuery, OfficeValues.ClinicID));
                        connection.Close();
                    }

                    // Replaces those code numbers with procedure codes from _adaCodes, so
                    // FillDictionaries must have run first.
                    FeeScheduleManager.SetFeeScheduleAdaCodes(results, _adaCodes);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the appointment reason list.
        /// </summary>
        public async Task<List<ApptReasonDTO>> ExtractAppointmentReasonList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    //Blank for Open Dental
                    return new List<ApptReasonDTO>();
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the recall type list.
        /// </summary>
        public async Task<List<RecallTypeDTO>> ExtractRecallTypeList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<RecallTypeDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reads every recall type, with its default interval in IntervalInt.
                        results = DataManager.RunQuery<MySqlCommand, RecallTypeDTO>(OfficeValues.OfficeID, connection, string.Format(_recallTypesQuery, OfficeValues.ClinicID));
                        connection.Close();
                    }
                    // Converts the interval values in place before they are returned.
                    RecallTypeManager.ConvertIntervalOD(results);

                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the recall patient list.
        /// </summary>
        public async Task<List<RecallPatientDTO>> ExtractRecallPatientList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<RecallPatientDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reads the recall rows, with each of their dates raised to 1900-01-01 if
                        // earlier.
                        results = DataManager.RunQuery<MySqlCommand, RecallPatientDTO>(OfficeValues.OfficeID, connection, string.Format(_recallPatientsQuery, OfficeValues.ClinicID));
                        connection.Close();
                    }
                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the payment types list.
        /// </summary>
        public async Task<List<PaymentTypeDTO>> ExtractPaymentTypesList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PaymentTypeDTO> results;
                    using (MySqlConnection connection = new MySqlConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Reuses PaymentTypeQuery, so the ids uploaded here match the keys of
                        // _paymentTypes and the PayTypeID on each payment.
                        results = DataManager.RunQuery<MySqlCommand, PaymentTypeDTO>(OfficeValues.OfficeID, connection, PaymentTypeQuery);
                        connection.Close();
                    }
                    return results;
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the walkout payment list.
        /// </summary>
        public async Task<List<PaymentDTO>> ExtractWalkoutPaymentList()
        {
            // Returns an empty list without reading anything.
            return await Task.Run(() =>
            {
                try
                {
                    //Blank for Open Dental
                    return new List<PaymentDTO>();
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        /// <summary>
        /// Extracts the billing type list.
        /// </summary>
        public async Task<List<BillingTypeDTO>> ExtractBillingTypeList()
        {
            // Returns an empty list without reading anything, so the billing type upload has
            // nothing to send.
            return await Task.Run(() =>
            {
                try
                {
                    //Blank for Open Dental
                    return new List<BillingTypeDTO>();
                }
                catch (Exception)
                {
                    throw;
                }
            });
        }
        #endregion

        #region Upload Functions
        /// <summary>
        /// Uploads the appointment status code async.
        /// </summary>
        public async Task UploadAppointmentStatusCodeAsync(List<AppointmentStatusDTO> list, IProgress<int> progress)
        {
            try
            {
                // Each upload opens its own Autofac lifetime scope. The resolved service, and
                // anything the scope created for it, is released when the scope ends, even after
                // an exception.
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {

                    // The inner using disposes of the service before the scope itself is disposed.
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        // Progress for this entity type starts again from zero.
                        _currentUploadCount = 0;
                        // The loop consumes the caller's list: each pass sends the first BatchSize
                        // items and then removes them, so the list is empty once all batches
                        // succeed. With 250 items and a batch size of 100, it sends 100, 100 and
                        // 50 items and reports 100, 200 and 250. A batch size of zero or less
                        // leaves the list unchanged, so the loop relies on a positive setting.
                        while (list.Any())
                        {

                            // Take is deferred, so the batch is read from the list whenever it is
                            // enumerated. It keeps naming the front of the list until RemoveRange
                            // runs after the upload.
                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // If this call throws, the failed batch and every item after it remain
                            // in the caller's list.
                            await service.UploadAppointmentStatusAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            // The value reported is the running total for this upload, not the
                            // size of the batch.
                            progress.Report(_currentUploadCount);

                            // Count is evaluated before the removal, so exactly the items just
                            // sent are removed.
                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Uploads the provider async.
        /// </summary>
        public async Task UploadProviderAsync(List<ProviderDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {

                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Provider rows go to the service in the same consuming batches; a
                            // failed batch stays at the front of the list.
                            await service.UploadProviderAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Uploads the insurance carrier async.
        /// </summary>
        public async Task UploadInsuranceCarrierAsync(List<InsuranceCarrierDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {

                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Carrier batches; after a failure, the unsent carriers are still in
                            // the caller's list.
                            await service.UploadInsuranceCarrierAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Uploads the ardetail async.
        /// </summary>
        public async Task UploadARDetailAsync(List<ARDataDetailDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {

                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // For the empty list that ExtractArDetailList returns, the loop never
                            // runs and progress is never reported.
                            await service.UploadARDataDetailAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the procedure description async.
        /// </summary>
        public async Task UploadProcedureDescriptionAsync(List<ProcDescriptionDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {

                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Procedure descriptions are sent in consuming batches, and the count
                            // grows by the size of each batch.
                            await service.UploadProcedureDescriptionAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the appointment async.
        /// </summary>
        public async Task UploadAppointmentAsync(List<AppointmentDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {

                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        // Unlike the other uploads, this one walks the list with an offset and
                        // removes nothing. The appointments therefore remain available to
                        // ExtractAppointmentProviderList afterwards.
                        int skip = 0;
                        while (skip < list.Count)
                        {
                            // Skip then Take selects the current window. With 250 items and a
                            // batch size of 100, skip goes 0, 100, 200, and the last window holds
                            // 50.
                            var currentBatch = list.Skip(skip).Take(AppSettings.BatchSize);

                            await service.UploadAppointmentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            // Advancing by the actual batch count ends the loop exactly when skip
                            // reaches list.Count.
                            skip += currentBatch.Count();
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the procedure async.
        /// </summary>
        public async Task UploadProcedureAsync(List<ProcedureDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {

                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Procedure batches are removed from the caller's list as each one
                            // succeeds.
                            await service.UploadProcedureAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the payment async.
        /// </summary>
        public async Task UploadPaymentAsync(List<PaymentDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Patient payment rows, already filled with payment type names, are
                            // sent in consuming batches.
                            await service.UploadPaymentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the insurance payment async.
        /// </summary>
        public async Task UploadInsurancePaymentAsync(List<InsurancePaymentDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Insurance payment rows are sent with the same batching and progress
                            // reporting.
                            await service.UploadInsurancePaymentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the adjustment list.
        /// </summary>
        public async Task UploadAdjustmentAsync(List<AdjustmentDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // The list holds both adjustments and the write-offs combined into it
                            // during extraction, and both kinds go up in the same batches.
                            await service.UploadAdjustmentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the patient async.
        /// </summary>
        public async Task UploadPatientAsync(List<PatientDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // The full patient set from the extraction is sent batch by batch and
                            // emptied from the caller's list.
                            await service.UploadPatientAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the referral async.
        /// </summary>
        public async Task UploadReferralAsync(List<ReferralDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Referral rows are sent in consuming batches.
                            await service.UploadReferralAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the fee schedule async.
        /// </summary>
        public async Task UploadFeeScheduleAsync(List<FeeScheduleDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Fee schedule rows, with ProcCode already mapped through _adaCodes,
                            // are sent batch by batch.
                            await service.UploadFeeScheduleAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the appointment provider async.
        /// </summary>
        public async Task UploadAppointmentProviderAsync(List<ApptProviderDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Appointment-provider rows built from the retained appointment list
                            // are sent in consuming batches.
                            await service.UploadAppointmentProviderAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the ar current async.
        /// </summary>
        public async Task UploadARCurrentAsync(List<ArDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Current AR rows go to their own service method, even though they
                            // share the ArDTO type with the credit and insurance AR rows.
                            await service.UploadARCurrentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the ar credit async.
        /// </summary>
        public async Task UploadARCreditAsync(List<ArDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Credit AR rows are sent separately from the current AR rows,
                            // although both come from the same balance query.
                            await service.UploadARCreditAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the ar insurance async.
        /// </summary>
        public async Task UploadARInsuranceAsync(List<ArDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Insurance AR rows are sent through the insurance-specific service
                            // method.
                            await service.UploadARInsuranceAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the appointment reason async.
        /// </summary>
        public Task UploadAppointmentReasonAsync(List<ApptReasonDTO> list, IProgress<int> progress)
        {
            //Blank for Open Dental
            return Task.FromResult(0);
        }

        /// <summary>
        /// Uploads the recall type async.
        /// </summary>
        public async Task UploadRecallTypeAsync(List<RecallTypeDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Recall types go up in batches, and the list is emptied as each batch
                            // succeeds.
                            await service.UploadRecallTypesAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the recall patients async.
        /// </summary>
        public async Task UploadRecallPatientsAsync(List<RecallPatientDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Recall patient rows are sent with the same batching and cumulative
                            // progress.
                            await service.UploadRecallPatientsAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uploads the payment types async.
        /// </summary>
        public async Task UploadPaymentTypesAsync(List<PaymentTypeDTO> list, IProgress<int> progress)
        {
            try
            {
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        _currentUploadCount = 0;
                        while (list.Any())
                        {

                            var currentBatch = list.Take(AppSettings.BatchSize);

                            // Payment types go up in batches. Their ids are the same
                            // nine-character values used as keys in _paymentTypes.
                            await service.UploadPaymentTypesAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();

                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Uploads the walkout payment async.
        /// </summary>
        public Task UploadWalkoutPaymentAsync(List<PaymentDTO> list, IProgress<int> progress)
        {
            //Blank for Open Dental
            return Task.FromResult(0);
        }

        /// <summary>
        /// Uploads the billing type async.
        /// </summary>
        public Task UploadBillingTypeAsync(List<BillingTypeDTO> list, IProgress<int> progress)
        {
            //Blank for Open Dental
            return Task.FromResult(0);
        }
        #endregion

        #region SQL Queries
        private const string _clinicQuery = "SELECT ClinicNum as ClinicNumber FROM clinic WHERE Description like '%{0}%'";
        /// <summary>
        /// {0} is the appointment start date inside the date literal, and {1} is the clinic list,
        /// used twice. Doubled braces become single literal braces after string.Format, which
        /// yields {d'...'}. Notes are cut to 950 characters. The security log join, at its fixed
        /// permission type, supplies PMCreatedDate. The procedure join supplies ProcCode1 and
        /// ApptAmount, so one appointment can produce several rows.
        /// </summary>
        private const string _appointmentQuery = @"SELECT ap.AptNum as PMID, RIGHT(CAST(ap.PatNum as char), 9) as PMPatientID, pc.ProcCode ProcCode1, ap.AptStatus as ApptStatus, ap.ProvNum as PMProviderID, ap.op as PMOperatoryID, 
       AptDateTime as ApptDate, LEFT(Note, 950) as ApptReason, ProcFee as ApptAmount, sl.LogDateTime as PMCreatedDate, Pattern as Pattern, ap.IsHygiene as HygieneAppt, ap.ProvHyg as ProviderHyg FROM appointment ap LEFT JOIN securitylog sl ON sl.FKey = ap.AptNum and sl.PermType = 25 LEFT JOIN procedurelog pl ON pl.AptNum = ap.AptNum AND pl.ClinicNum IN ({1}) LEFT JOIN procedurecode pc ON pl.CodeNum = pc.CodeNum WHERE AptDateTime >= {{d'{0}'}} AND ap.ClinicNum IN ({1})";

        /// <summary>
        /// {0} is the fee schedule description, {1} the start date and {2} the clinic list. Amount
        /// is the fee times the units, minus any write-off: a fee of 100 with UnitQty 1, BaseUnits
        /// 0 and a write-off of 20 gives 80. With no write-off row, IFNULL makes it 100. Dates
        /// before 1900-01-01 are raised to that date, and rows with ProcStatus 6 are left out. The
        /// proctp join on ProcNumOrig is the lookup served by the index that ExtractProcedureList
        /// creates.
        /// </summary>
        private const string _proceduresQuery = @"SELECT pl.ProcNum as PMID, RIGHT(CAST(pl.PatNum as char), 9) as PMPatientID, pl.ProcDate as ProcDate, pl.ProvNum as PMProviderID, pc.ProcCode as ProcCode,
       pl.ProcFee * (pl.UnitQty + pl.BaseUnits) - IFNULL(cp.Writeoff,0) as Amount,
       (CASE WHEN pl.DateEntryC < '1900-01-01' THEN '1900-01-01' ELSE pl.DateEntryC END) AS PMCreatedDate,
       (CASE WHEN pl.ProcDate < '1900-01-01' THEN '1900-01-01' ELSE pl.ProcDate END) AS ProcDate,
       pl.AptNum as PMApptID, pl.ProcStatus as ChartStatus, sf.Amount as Standard_Fee, pt.TreatPlanNum as PMTreatPlanID FROM procedurelog pl LEFT JOIN procedurecode pc on pc.CodeNum = pl.CodeNum LEFT JOIN claimproc cp ON pl.ProcNum = cp.ProcNum AND cp.Status='7' AND cp.ClinicNum IN ({2}) LEFT JOIN (select Amount, CodeNum
           FROM fee f
           INNER JOIN feesched fs on f.Feesched = fs.feeschednum
           WHERE Description = '{0}' AND f.ClinicNum IN ({2})) as sf ON pl.CodeNum = sf.CodeNum LEFT JOIN proctp pt ON pl.ProcNum = pt.ProcNumOrig AND pt.secusernumentry != 0 WHERE pl.ProcDate >= {{d'{1}'}} AND ProcStatus != 6 AND pl.ClinicNum IN ({2})";

        /// <summary>
        /// Takes each patient's plans at ordinals 1 and 2. PMProviderID is the primary provider
        /// alone, or the primary and secondary joined by a comma, so providers 3 and 7 give 3,7. A
        /// missing plan becomes -1, and PMInsCarrierID repeats the primary plan number. GROUP BY
        /// PatNum returns one row per patient even when the plan joins match more than once, and
        /// ClinicID is always NULL.
        /// </summary>
        private const string _patientsQuery = @"SELECT RIGHT(CAST(p.PatNum as char), 9) as PMID,p.PatNum as PMChartNum, Gender, PatStatus, Guarantor AS PMGuarantorID, NULL AS ClinicID, 
	   (CASE WHEN isnull(SecProv) then PriProv else concat(PriProv,',', SecProv) End) as PMProviderID, 
	   (CASE WHEN Birthdate < '1900-01-01' THEN '1900-01-01' ELSE Birthdate END) AS BirthDate,
       (CASE WHEN DateFirstVisit < '1900-01-01' THEN '1900-01-01' ELSE DateFirstVisit END) AS FirstVisitDate,
       (CASE WHEN isnull(ib1.plannum) then -1 else RIGHT(CAST(ib1.PlanNum as char), 9) end) as PMPInsID,
       (CASE WHEN isnull(ib2.plannum) then -1 else RIGHT(CAST(ib2.PlanNum as char), 9) end) as PMSInsID,
       (CASE WHEN isnull(ib1.plannum) then -1 else RIGHT(CAST(ib1.PlanNum as char), 9) end) as PMInsCarrierID FROM patient p
  LEFT JOIN patplan pp1 ON p.PatNum=pp1.PatNum
      AND pp1.Ordinal=1
  LEFT JOIN inssub ib1 ON ib1.InsSubNum=pp1.InsSubNum
  LEFT JOIN patplan pp2 ON p.PatNum=pp2.PatNum
      AND pp2.Ordinal=2
  LEFT JOIN inssub ib2 ON ib2.InsSubNum=pp2.InsSubNum
  GROUP BY p.PatNum";

        private const string _providersQuery = "SELECT ProvNum as PMID, FName as FirstName, LName as LastName, IsSecondary as IsHygienist FROM provider";

        /// <summary>
        /// Reads the aging buckets stored on every patient row; they map to ArDTO's four aging
        /// amounts, the contract balance and InsEst.
        /// </summary>
        private const string _arCurrentQuery = "SELECT Bal_0_30 as Aging0Amount, Bal_31_60 as Aging30Amount, Bal_61_90 as Aging60Amount, BalOver90 Aging90Amount, BalTotal as ContractBalance, InsEst FROM patient";

        /// <summary>
        /// Each claim carries only DateSent and the combined estimate, which is all that the
        /// insurance aging calculation receives.
        /// </summary>
        private const string _arInsuranceQuery = "SELECT DateSent, (InsPayEst + WriteOff) as Estimated FROM claim WHERE claimStatus != 'R' AND ClinicNum IN ({0})";

        private const string _insuranceCarriersQuery = @"SELECT RIGHT(CAST(PlanNum as char), 9) as PMID, CarrierName, GroupName, RIGHT(CAST(FeeSched as char), 9) as FeeScheduleId FROM insplan ip INNER JOIN carrier cr ON ip.carrierNum = cr.CarrierNum";

        /// <summary>
        /// {0} is the extraction start date. The left join to refattach keeps referrals with no
        /// attached patient, leaving PMPatientID null for them. CONCAT_WS joins the trimmed first
        /// and last names with a space and skips a null part, so a referral with only a last name
        /// gives just that name.
        /// </summary>
        private const string _referralActsQuery = @"SELECT rf.ReferralNum as PMID, RefDate as ReferralDate, RIGHT(CAST(ra.PatNum as char), 9) as PMPatientID, rf.NotPerson as PMReferredByType, rf.IsDoctor as PMReferralActType, CONCAT_WS(' ',trim(FName) , trim(LName)) as Source FROM referral rf LEFT JOIN refattach ra ON rf.ReferralNum = ra.ReferralNum WHERE RefDate >= {{d'{0}'}}";

        private const string _procedureDescriptionsQuery = "SELECT proccode as ServiceCode, descript as Description FROM procedurecode";

        /// <summary>
        /// {0} is the start date and {1} the clinic list. The payment join is a left join, so a
        /// split without a payment record still appears, with a null PayTypeID. Each split becomes
        /// its own payment row, keyed by SplitNum.
        /// </summary>
        private const string _nonInsurancePaymentsQuery = @"SELECT  (CASE WHEN ps.DatePay < '1900-01-01' THEN '1900-01-01' ELSE ps.DatePay END) as PaymentDate, SplitAmt * -1 as Amount, SplitNum as PMID, (CASE WHEN ps.DateEntry < '1900-01-01' THEN '1900-01-01' ELSE ps.DateEntry END) as PMCreatedDate, RIGHT(CAST(PayType as char), 9) as PayTypeID, ProvNum as PMProviderID FROM paysplit ps LEFT JOIN payment py ON py.PayNum = ps.PayNum WHERE ps.DatePay >= {{d'{0}'}} AND ps.ClinicNum IN ({1}) ";

        /// <summary>
        /// The inner join excludes claim procedures that are not attached to a claim payment. Rows
        /// are keyed by claimProcNum.
        /// </summary>
        private const string _insurancePaymentsQuery = @"SELECT InsPayamt * -1 as Amount, claimProcNum as PMID , ProvNum as PMProviderID, (CASE WHEN cpa.CheckDate < '1900-01-01' THEN '1900-01-01' ELSE cpa.CheckDate END) as PaymentDate, (CASE WHEN DateEntry < '1900-01-01' THEN '1900-01-01' ELSE DateEntry END) as PMCreatedDate FROM claimproc cpr INNER JOIN claimpayment cpa ON cpr.ClaimPaymentNum = cpa.ClaimPaymentNum WHERE cpa.CheckDate >= {{d'{0}'}} AND cpr.ClinicNum IN ({1})";

        /// <summary>
        /// AdjType is returned as Description, which is the value the adjustment type lookup
        /// resolves. ProcNum is returned under the ProcCode name, and AdjDate bounds the window.
        /// </summary>
        private const string _adjustmentsQuery = @"SELECT AdjNum as PMID, ProvNum as PMProviderID, AdjDate as AdjustmentDate, AdjAmt as Amount, RIGHT(CAST(AdjType as char), 4),
       (CASE WHEN DateEntry < '1900-01-01' THEN '1900-01-01' ELSE DateEntry END) AS PMCreatedDate,
       AdjType as Description, RIGHT(CAST(PatNum as char), 9) as PMPatientID, ProcNum as ProcCode FROM adjustment WHERE AdjDate >= {{d'{0}'}} AND ClinicNum IN ({1}) ";

        /// <summary>
        /// Write-offs come from claim procedures with a nonzero WriteOff in the three listed
        /// statuses, dated by ProcDate and keyed by claimProcNum. The carrier name is joined
        /// through the plan and returned as Description; a plan without a carrier leaves it null.
        /// </summary>
        private const string _writeOffsQuery = @"SELECT WriteOff as Amount, claimProcNum as PMID, ProvNum as PMProviderID, ProcDate as AdjustmentDate, RIGHT(CAST(PatNum as char), 9) as PMPatientID, ProcNum as ProcCode, CarrierName as Description,
   (CASE WHEN DateEntry < '1900-01-01' THEN '1900-01-01' ELSE DateEntry END) AS PMCreatedDate FROM claimproc cp LEFT JOIN (SELECT PlanNum, CarrierName
           FROM insplan ip
           INNER JOIN carrier cr ON ip.carrierNum = cr.CarrierNum) as cn ON cp.PlanNum = cn.PlanNum WHERE writeoff != 0 AND (cp.Status=1 OR cp.Status=4 OR cp.Status=0)
      AND ProcDate >= {{d'{0}'}} AND ClinicNum IN ({1}) ";

        /// <summary>
        /// Only fee schedules with IsHidden = 0 are read, and only fees whose ClinicNum is in the
        /// list. CodeNum is returned as ProcCode and later mapped through _adaCodes.
        /// </summary>
        private const string _feeSchedulesQuery = @"SELECT f.FeeSched as PMID, Description as Name, CodeNum as ProcCode, Amount as Amount, f.SecDateEntry as CreatedDate FROM fee f INNER JOIN feesched fs on f.FeeSched = fs.FeeSchedNum and fs.IsHidden = 0 WHERE ClinicNum IN ({0})";

        /// <summary>
        /// DefaultInterval arrives as IntervalInt, and ConvertIntervalOD changes it after the read.
        /// </summary>
        private const string _recallTypesQuery = "SELECT RecallTypeNum as PMID, Description, DefaultInterval as IntervalInt FROM recalltype";

        /// <summary>
        /// Reads every recall row and raises DueDate, DatePrevious and DateTStamp to 1900-01-01
        /// when they are earlier.
        /// </summary>
        private const string _recallPatientsQuery = @"SELECT PatNum as PMPatientID, RecallTypeNum as PMRecallTypeID,
   (CASE WHEN DateDue < '1900-01-01' THEN '1900-01-01' ELSE DateDue END) as DueDate,
   (CASE WHEN DatePrevious < '1900-01-01' THEN '1900-01-01' ELSE DatePrevious END) as DatePrevious,
   (CASE WHEN DateTStamp < '1900-01-01' THEN '1900-01-01' ELSE DateTStamp END) as CreatedDate FROM recall";
        #endregion

    }
}
