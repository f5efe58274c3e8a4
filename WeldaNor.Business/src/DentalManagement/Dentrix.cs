/*
 * Pulls practice data out of a database over ODBC and pushes it to an upload service in batches.
 * Initialize copies office and client settings into the static OfficeValues, FillDictionaries then
 * loads lookup maps into instance fields, and each Extract method opens its own connection, runs
 * one of the SQL constants below with a start date filled in, and post-processes the rows in
 * memory, sometimes using those maps. The Upload methods take the extracted lists, resolve an
 * IServiceUpload from the Autofac container, and send them in slices of AppSettings.BatchSize
 * while reporting a running count. Three static helpers work without an instance: one gets a
 * connection string from a native API, one lists fee schedule names, and one tests a connection.
 */
using AutoMapper;
using Autofac;
using WeldaNor.Business.AdjustmentManagement;
using WeldaNor.Business.AppointmentManagement;
using WeldaNor.Business.Configuration;
using WeldaNor.Business.DataManagement;
using WeldaNor.Business.PatientManagement;
using WeldaNor.Business.PaymentManagement;
using WeldaNor.Business.ProcedureManagement;
using WeldaNor.Business.ReferralManagement;
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using WeldaNor.Interfaces;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Odbc;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace WeldaNor.Business.DentalManagement
{
    /// <summary>
    /// Implements IDental against the practice database: Initialize, then FillDictionaries, must
    /// run before the Extract methods, because those read the static OfficeValues settings and the
    /// lookup dictionaries filled here.
    /// </summary>
    public class Dentrix : IDental
    {
        #region Variables
        /// <summary>
        /// Payment type descriptions keyed by defid from the deftype 6 rows of admin.fulldef. It
        /// stays null until FillDictionaries runs, and each run replaces it with a new dictionary
        /// rather than adding to the old one.
        /// </summary>
        private Dictionary<int, string> _paymentTypes;
        /// <summary>
        /// Adjustment descriptions keyed by defid from the deftype 9 rows. ExtractAdjustmentList
        /// hands it to FillAdjustmentDescriptions, so it must be filled first or that call receives
        /// null.
        /// </summary>
        private Dictionary<int, string> _adjustmentTypes;
        /// <summary>
        /// ADA codes keyed by procedure code id held as text. Only codes whose adacode is not null
        /// are in it, so a lookup for a code without one finds no entry.
        /// </summary>
        private Dictionary<string, string> _adaCodes;
        /// <summary>
        /// Plan id keyed by insured id. ExtractPatientList passes it to FillInsuranceIds after
        /// reading patients whose PMPInsID and PMSInsID columns hold insured ids.
        /// </summary>
        private Dictionary<int, int> _insuredList;
        /// <summary>
        /// Provider rscid values, as strings, for hygiene providers. Read only when
        /// OfficeValues.UseApptReasons is false.
        /// </summary>
        private List<string> _hygienistIds;
        /// <summary>
        /// Running total of items sent in the current upload call, which is the number progress
        /// receives. It starts each upload at zero and grows by the size of each batch, so its last
        /// value equals the number of items sent in that call.
        /// </summary>
        private int _currentUploadCount { get; set; }
        #endregion

        #region DENTRIX API
        private const string DtxAPI = "Dentrix.API.dll";

        /// <summary>
        /// Registers this process with the native API using the key file at the given path, passed
        /// as an ANSI string. GetConnectionString_G6_2 treats only a return of 0 as success. The
        /// DLL is located by name on the first call; if it cannot be loaded, the call throws
        /// DllNotFoundException, which reaches the caller of GetConnectionString_G6_2.
        /// </summary>
        [DllImport("Dentrix.API.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        internal static extern int DENTRIXAPI_RegisterUser([MarshalAs(UnmanagedType.LPStr)] string szKeyFilePath);

        /// <summary>
        /// Writes an ANSI connection string into the StringBuilder, limited by
        /// ConnectionStringSize. It returns nothing, so an empty buffer afterwards is the only sign
        /// that no string was produced.
        /// </summary>
        [DllImport("Dentrix.API.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        internal static extern void DENTRIXAPI_GetConnectionString(
           [MarshalAs(UnmanagedType.LPStr)] string szUserId,
           [MarshalAs(UnmanagedType.LPStr)] string szPassword,
           StringBuilder szConnectionsString,
           int ConnectionStringSize);

        #endregion

        #region Startup Methods
        /// <summary>
        /// Runs on a thread-pool thread and touches no database; it only copies settings into
        /// static state. FillDictionaries and every Extract method that queries read
        /// OfficeValues.ConnectionString and the dates set here, so Initialize must complete first.
        /// A second call overwrites all of these values for every instance at once.
        /// </summary>
        public async Task Initialize(OfficeDTO office, ClientSettingsDTO clientSettings)
        {
            // Exceptions thrown inside the lambda, such as the one from reading PMSID, surface
            // when the caller awaits the returned task.
            await Task.Run(() =>
            {
                try
                {
                    // All upload methods share this counter and reset it when they start. Uploads
                    // on one instance should therefore run one after another, or their progress
                    // numbers mix.
                    _currentUploadCount = 0;
                    // OfficeValues is static, so these settings apply to every Dentrix instance
                    // and to the static helpers such as GetFeeSchedules.
                    OfficeValues.OfficeID = office.OfficeID;
                    // Throws if the office has no PMSID, since .Value is read from a nullable.
                    OfficeValues.PMSID = office.PMSID.Value;
                    // A null or empty name makes ExtractProcedureList skip the fee schedule join
                    // and give every procedure a fee of 0.
                    OfficeValues.FeeScheduleName = clientSettings.FeeScheduleName;
                    // This text is placed inside the {d'...'} escapes of the payment, insurance
                    // payment, adjustment and referral queries, so FormatExtractionDate has to
                    // produce the form that escape accepts. Unlike AppointmentStartDate it has no
                    // seven-month reach-back and no lower bound.
                    OfficeValues.ExtractionStartDate = office.LastDataPullDate.FormatExtractionDate();
                    // Appointments reach back seven months before the last pull, but never earlier
                    // than 2017-01-01. A last pull of 2018-03-15 gives 2017-08-15; a last pull of
                    // 2017-05-01 would give 2016-10-01, so 2017-01-01 is used instead.
                    OfficeValues.AppointmentStartDate = office.LastDataPullDate.AddMonths(-7) < new DateTime(2017, 1, 1) ?
                        new DateTime(2017, 1, 1).FormatExtractionDate() :
                        office.LastDataPullDate.AddMonths(-7).FormatExtractionDate();
                    // Every instance method that queries opens its own connection from this
                    // string. GetFeeSchedules and TestConnection take a connection string argument
                    // instead.
                    OfficeValues.ConnectionString = office.ConnString;
                    // Chooses which hygiene check ExtractAppointmentList applies: the reason-based
                    // check when true, the _hygienistIds provider list when false.
                    OfficeValues.UseApptReasons = clientSettings.UseApptReasons;
                    // UpdateRecareCodes is called on the type, not on an instance, so whatever it
                    // stores is not tied to this object.
                    RecareCodes.UpdateRecareCodes(clientSettings.RecareCodes);
                    // Called on every Initialize, after all office values above are set.
                    MapperConfig.RegisterDentrixMappings();
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Opens one connection and loads every lookup table in turn. ExtractPaymentList,
        /// ExtractAdjustmentList, ExtractPatientList and ExtractAppointmentList read these fields,
        /// so this must finish before they run.
        /// </summary>
        public async Task FillDictionaries()
        {
            // Task.Run keeps the ODBC calls, which are synchronous, off the caller's thread.
            await Task.Run(() =>
            {
                try
                {
                    // One connection serves all five lookups. If any query throws, the using block
                    // disposes the connection and the remaining fills are skipped, so those fields
                    // keep whatever they held before, which is null on a first run.
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // The fills do not depend on one another; their order only decides which
                        // fields are already set when one of them fails. For example, a failure in
                        // FillAdaCodes leaves _paymentTypes refreshed but _adaCodes,
                        // _adjustmentTypes, _insuredList and _hygienistIds as they were.
                        FillPaymentTypes(connection);
                        FillAdaCodes(connection);
                        FillAdjustmentTypes(connection);
                        FillInsuredList(connection);
                        FillHygienistList(connection);
                        connection.Close();
                    }
                }
                catch (Exception) { throw; }
            });
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the fee schedule names for a picker. Index 0 is always the "Please select..."
        /// placeholder, so a list with only that entry means the database has no schedules.
        /// </summary>
        public static List<string> GetFeeSchedules(string connectionString)
        {
            // Static, so it needs no instance and no FillDictionaries, but it still passes
            // OfficeValues.OfficeID to RunQuery, which holds whatever the last Initialize set.
            try
            {
                List<string> retValue = new List<string> { "Please select..." };
                // The connection is opened from the argument, not from
                // OfficeValues.ConnectionString, so this can run before Initialize has set one.
                using (OdbcConnection connection = new OdbcConnection(connectionString))
                {
                    connection.Open();
                    // Names are appended in query order after the placeholder, and repeated names
                    // in admin.feeschedulenames are kept, so the same name can appear more than
                    // once.
                    retValue.AddRange(DataManager.RunQuery<OdbcCommand, FeeScheduleDTO>(OfficeValues.OfficeID, connection, FeeSchedListQuery).Select(s => s.Name).ToList());
                    connection.Close();
                }
                return retValue;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Returns nothing on success; any exception from DataManager.TestConnection reaches the
        /// caller unchanged, and that is the only way a failure is reported.
        /// </summary>
        public static void TestConnection(string connectionString)
        {
            try
            {
                DataManager.TestConnection<OdbcConnection>(connectionString);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Registers with the vendor API using a key file under the common application data folder,
        /// then asks the API for an ODBC connection string. Returns an empty string when
        /// registration does not return 0 or the API writes nothing, so callers must check for
        /// empty rather than null.
        /// </summary>
        public static string GetConnectionString_G6_2(Action<string> diagnostics = null)
        {
            try
            {
                // CommonApplicationData is the machine-wide data folder, so every user on the
                // machine resolves the same key file path.
                string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"ElriNix\mHbEYMPX.dtxkey");

                // The optional callback reports only whether the key file exists, the registration
                // code and whether a string came back. The connection string itself is never
                // passed to it.
                if (diagnostics != null)
                {
                    diagnostics("api.key-present=" + File.Exists(filePath));
                }

                // Registration is attempted even when the key file is missing; the existence check
                // above only feeds the diagnostics callback, and the API's result code decides
                // what happens next.
                int resultID = DENTRIXAPI_RegisterUser(filePath);

                if (diagnostics != null)
                {
                    diagnostics("api.registration-result=" + resultID);
                }

                // Only a result of 0 goes on to request the string. Any other code returns empty.
                if (resultID == 0)
                {
                    // The capacity given to the StringBuilder and the size passed to the API must
                    // match, or the native side could write past the buffer. Strings longer than
                    // 512 characters do not fit.
                    int connectionStringSize = 512;
                    StringBuilder szConnectionString = new StringBuilder(connectionStringSize);
                    string connectionString = string.Empty;

                    lock (szConnectionString)
                    {
                        // The user name and password come from app settings. A missing key passes
                        // null to the API.
                        DENTRIXAPI_GetConnectionString(
                          ConfigurationManager.AppSettings["DentrixUserName"],
                          ConfigurationManager.AppSettings["DentrixPassword"],
                          szConnectionString,
                          connectionStringSize);

                        if (diagnostics != null)
                        {
                            diagnostics("api.connection-string-present=" + (!string.IsNullOrWhiteSpace(szConnectionString.ToString())));
                        }

                        // A blank or whitespace-only result is treated the same as no result.
                        if (!string.IsNullOrWhiteSpace(szConnectionString.ToString()))
                        {
                            connectionString = szConnectionString.ToString();
                        }
                    }

                    // Reached on a registration result of 0, whether or not a string was obtained.
                    return connectionString;
                }
                // Reached for every non-zero registration result; the connection string API is not
                // called at all.
                return string.Empty;
            }
            catch (Exception) { throw; }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Column names passed to GetDictionary must match the query's aliases: PaymentTypeQuery
        /// renames defid to PMID and descript to Description, so those are the names used here.
        /// </summary>
        private void FillPaymentTypes(OdbcConnection connection)
        {
            try
            {
                // Maps payment type id to description. ExtractPaymentList uses this map through
                // FillPayments.
                _paymentTypes = DataManager.RunQuery<OdbcCommand, OdbcDataAdapter>(connection, PaymentTypeQuery).GetDictionary<int, string>("PMID", "Description");
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Keys are read as string even though proccodeid is an id column, so any lookup against
        /// this map must use the same text form.
        /// </summary>
        private void FillAdaCodes(OdbcConnection connection)
        {
            try
            {
                // Maps procedure code id to ADA code. Codes without an ADA code are left out by
                // the query.
                _adaCodes = DataManager.RunQuery<OdbcCommand, OdbcDataAdapter>(connection, AdaCodeQuery).GetDictionary<string, string>("proccodeid", "adacode");
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// AdjustmentTypeQuery selects every column, so the raw column names defid and descript are
        /// used here instead of aliases; renaming them in that query would break this call.
        /// </summary>
        private void FillAdjustmentTypes(OdbcConnection connection)
        {
            try
            {
                // Maps adjustment definition id to description, read from the defid and descript
                // columns of the deftype 9 definitions.
                _adjustmentTypes = DataManager.RunQuery<OdbcCommand, OdbcDataAdapter>(connection, AdjustmentTypeQuery).GetDictionary<int, string>("defid", "descript");
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Both insuredid and insplanid are read as int, and the whole admin.insured table is read
        /// with no filter.
        /// </summary>
        private void FillInsuredList(OdbcConnection connection)
        {
            try
            {
                // Maps insured id to insurance plan id. ExtractPatientList uses this map to fill
                // insurance ids on patients.
                _insuredList = DataManager.RunQuery<OdbcCommand, OdbcDataAdapter>(connection, InsuredQuery).GetDictionary<int, int>("insuredid", "insplanid");
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// GetList reads the single rscid column that HygienistQuery returns into a list of
        /// strings, in query order.
        /// </summary>
        private void FillHygienistList(OdbcConnection connection)
        {
            try
            {
                // Provider ids whose specialty description contains "hyg". ExtractAppointmentList
                // uses them to flag hygiene appointments when appointment reasons are turned off.
                _hygienistIds = CommonMethods.GetList<OdbcCommand, OdbcDataAdapter, string>(OfficeValues.OfficeID, connection, HygienistQuery);
            }
            catch (Exception) { throw; }
        }
        #endregion

        #region Extraction Methods
        /// <summary>
        /// Always returns an empty list. Its matching upload therefore sends nothing.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArInsuranceList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    return new List<ArDTO>();
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Always returns an empty list.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArCurrentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    return new List<ArDTO>();
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Always returns an empty list.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArCreditList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    return new List<ArDTO>();
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Reads admin.aging with no date filter, so every run returns the full current aging for
        /// each qualifying guarantor.
        /// </summary>
        public async Task<List<ARDataDetailDTO>> ExtractArDetailList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ARDataDetailDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, ARDataDetailDTO>(OfficeValues.OfficeID, connection, ArDetailsQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Reads all rows of the v_appt_status_codes view; no start date applies.
        /// </summary>
        public async Task<List<AppointmentStatusDTO>> ExtractAppointmentStatusList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<AppointmentStatusDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, AppointmentStatusDTO>(OfficeValues.OfficeID, connection, ApptStatusQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Builds the list from appointments already extracted, without querying the database, so
        /// pass the output of ExtractAppointmentList.
        /// </summary>
        public async Task<List<ApptProviderDTO>> ExtractAppointmentProviderList(List<AppointmentDTO> appointmentList)
        {
            return await Task.Run(() =>
            {
                try
                {
                    return appointmentList.CreateAppointmentProviderListDX();
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Returns every resource row with rsctype 1. The left join keeps providers whose specialty
        /// has no deftype 25 definition; those get IsHygienist 0.
        /// </summary>
        public async Task<List<ProviderDTO>> ExtractProviderList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ProviderDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, ProviderDTO>(OfficeValues.OfficeID, connection, ProviderQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Carriers without an employer row still appear, with a null EmployerName, because
        /// InsCarrierQuery left-joins admin.employer.
        /// </summary>
        public async Task<List<InsuranceCarrierDTO>> ExtractInsuranceCarrierList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<InsuranceCarrierDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, InsuranceCarrierDTO>(OfficeValues.OfficeID, connection, InsCarrierQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Unlike AdaCodeQuery, ProcDescriptionQuery does not filter on adacode, so codes without
        /// an ADA code come back with a null ServiceCode.
        /// </summary>
        public async Task<List<ProcDescriptionDTO>> ExtractProcedureDescriptionList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ProcDescriptionDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, ProcDescriptionDTO>(OfficeValues.OfficeID, connection, ProcDescriptionQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Queries appointments since AppointmentStartDate, adds appointment times in memory, then
        /// flags hygiene appointments. With UseApptReasons false it reads _hygienistIds, so
        /// FillDictionaries must have run first.
        /// </summary>
        public async Task<List<AppointmentDTO>> ExtractAppointmentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<AppointmentDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Dentrix G6.2 uses the query that reads ADA codes from v_proccodes. G5/G6
                        // uses the query that resolves codes through fullproclog and proccode.
                        if (OfficeValues.PMSID == (int)Enums.PMSIds.DentrixG6_2)
                        {
                            // The start date fills {0}. The doubled braces in the query become one
                            // brace, which gives the ODBC date escape {d'yyyy-mm-dd'}. Broken
                            // appointments (apptbrokenclass = 1) are returned whatever their date.
                            list = DataManager.RunQuery<OdbcCommand, AppointmentDTO>(OfficeValues.OfficeID, connection,
                                String.Format(ApptQueryG6, OfficeValues.AppointmentStartDate));
                        }
                        else
                        {
                            // Every PMSID other than DentrixG6_2 takes this branch, including any
                            // value not named in Enums.PMSIds.
                            list = DataManager.RunQuery<OdbcCommand, AppointmentDTO>(OfficeValues.OfficeID, connection,
                                String.Format(ApptQuery, OfficeValues.AppointmentStartDate));
                        }
                        connection.Close();
                    }

                    //fill appointment time
                    list = list.AddAppointmentTime();

                    //check hygienist appointments
                    if (OfficeValues.UseApptReasons)
                    {
                        // Reason-based check; _hygienistIds is not read on this path.
                        list.CheckHygAppointmentsWithReasons();
                    }
                    else
                    {
                        // If FillDictionaries has not run, _hygienistIds is null when passed here.
                        list.CheckHygAppointmentsWithProviders(_hygienistIds);
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Reads procedures since AppointmentStartDate, not ExtractionStartDate, and links each to
        /// an appointment through a second query on the same connection.
        /// </summary>
        public async Task<List<ProcedureDTO>> ExtractProcedureList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ProcedureDTO> list;
                    // Both queries run on this one connection, the appointment map first and the
                    // procedures second. As an example of the quoting below, a FeeScheduleName of
                    // Kid's Fees is written into the join as the literal 'Kid''s Fees'.
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // When a fee schedule name is set, each procedure is joined to that
                        // schedule's fee. Duplicate names collapse to their lowest category id,
                        // and single quotes in the name are doubled so the SQL literal stays
                        // valid. When no name is set, every procedure gets a fee of 0 through an
                        // inner join that keeps all procedure codes.
                        string feeScheduleQuery = !String.IsNullOrEmpty(OfficeValues.FeeScheduleName) ?
                            @"left join (select feename, min(feeschedcategoryid) as feeschedcategoryid from admin.feeschedulenames group by feename) fn on fn.feename = '" + OfficeValues.FeeScheduleName.Replace("'", "''") + @"' left join admin.feeschedule f on f.proccodeid = p.proccodeid and f.feeschedcategoryid = fn.feeschedcategoryid " :
                            "inner join (select 0 as amt, proccodeid from admin.proccode) f on f.proccodeid = p.proccodeid ";
                        // Maps each procedure code to the highest appointment id that uses it, in
                        // any of the 20 code slots, since the start date. FillProcedureAppts uses
                        // this map to attach appointments to procedures.
                        Dictionary<string, string> apptList = DataManager.RunQuery<OdbcCommand, string, string>(
                            connection,
                            String.Format(ProcApptQuery, OfficeValues.AppointmentStartDate), "ProcCode", "ApptId");

                        // {0} takes the fee schedule join and {1} takes the start date. Chart
                        // status 90 is excluded here; the payment and adjustment queries select
                        // only that status. Distinct removes duplicates according to
                        // ProcedureDTO's equality.
                        list = DataManager.RunQuery<OdbcCommand, ProcedureDTO>(OfficeValues.OfficeID, connection, String.Format(ProcedureQuery, feeScheduleQuery,
                            OfficeValues.AppointmentStartDate))
                            .Distinct().ToList();
                        // Runs on the de-duplicated list and receives only the map and the list,
                        // not the connection.
                        ProcedureManager.FillProcedureAppts(apptList, list);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Reads payments since ExtractionStartDate. Each payment carries proclogorder as
        /// PayTypeID, while the map handed to FillPayments is keyed by defid of the deftype 6
        /// definitions.
        /// </summary>
        public async Task<List<PaymentDTO>> ExtractPaymentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PaymentDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // Payments use the last-pull extraction date, not the seven-month
                        // appointment window.
                        list = DataManager.RunQuery<OdbcCommand, PaymentDTO>(OfficeValues.OfficeID, connection, String.Format(PaymentQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }

                    // Needs _paymentTypes from FillDictionaries.
                    list.FillPayments(_paymentTypes);
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Needs no lookup field, so unlike ExtractPaymentList it works without FillDictionaries.
        /// The primary and secondary paid amounts come straight from the proclog columns.
        /// </summary>
        public async Task<List<InsurancePaymentDTO>> ExtractInsurancePaymentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<InsurancePaymentDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, InsurancePaymentDTO>(OfficeValues.OfficeID, connection, String.Format(InsPaymentQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// AdjustmentQuery left-joins proccode, so adjustments with no matching procedure code
        /// still appear with a null ProcCode. OrderX carries proclogorder.
        /// </summary>
        public async Task<List<AdjustmentDTO>> ExtractAdjustmentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<AdjustmentDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, AdjustmentDTO>(OfficeValues.OfficeID, connection, String.Format(AdjustmentQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }

                    // Needs _adjustmentTypes from FillDictionaries.
                    list.FillAdjustmentDescriptions(_adjustmentTypes);
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Reads every patient with no date filter. PMPInsID and PMSInsID hold insured ids, and
        /// FillInsuranceIds works on them with the insured-id-to-plan-id map.
        /// </summary>
        public async Task<List<PatientDTO>> ExtractPatientList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PatientDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        // PatientQuery is run without String.Format because its braces are single
                        // ODBC escapes. Passing it through Format would throw.
                        list = DataManager.RunQuery<OdbcCommand, PatientDTO>(OfficeValues.OfficeID, connection, PatientQuery);
                        connection.Close();
                    }
                    // Needs _insuredList from FillDictionaries.
                    list.FillInsuranceIds(_insuredList);
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Source is the referral's trimmed first and last names joined by one space. The inner
        /// join drops referral actions whose refid has no referral row.
        /// </summary>
        public async Task<List<ReferralDTO>> ExtractReferralList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ReferralDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, ReferralDTO>(OfficeValues.OfficeID, connection, String.Format(ReferralQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }
                    // Referrals are filtered by the extraction date, unlike patients, which are
                    // always pulled in full.
                    ReferralManager.FillDXReferredByTypes(list);
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Returns one row per fee: PMID is the schedule's category id, so it repeats for every
        /// code in that schedule. Inner joins drop fees that lack a matching schedule name or
        /// procedure code row.
        /// </summary>
        public async Task<List<FeeScheduleDTO>> ExtractFeeScheduleList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<FeeScheduleDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, FeeScheduleDTO>(OfficeValues.OfficeID, connection, FeeSchedQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        public async Task<List<ApptReasonDTO>> ExtractAppointmentReasonList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Always returns an empty list.
                    return new List<ApptReasonDTO>();
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Reads every pending recall that has a due date; no start date applies.
        /// </summary>
        public async Task<List<RecallPatientDTO>> ExtractRecallPatientList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<RecallPatientDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, RecallPatientDTO>(OfficeValues.OfficeID, connection, RecallPatientsQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Only recall types with flags = 0 are returned, with the unit code turned into a text
        /// interval by RecallTypesQuery.
        /// </summary>
        public async Task<List<RecallTypeDTO>> ExtractRecallTypeList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<RecallTypeDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, RecallTypeDTO>(OfficeValues.OfficeID, connection, RecallTypesQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Runs the same PaymentTypeQuery as FillPaymentTypes but maps the rows to DTOs for upload
        /// instead of building the lookup map, and leaves _paymentTypes untouched.
        /// </summary>
        public async Task<List<PaymentTypeDTO>> ExtractPaymentTypesList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PaymentTypeDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, PaymentTypeDTO>(OfficeValues.OfficeID, connection, PaymentTypeQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }

        public async Task<List<PaymentDTO>> ExtractWalkoutPaymentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Always returns an empty list.
                    return new List<PaymentDTO>();
                }
                catch (Exception) { throw; }
            });
        }

        /// <summary>
        /// Reads the v_billing_types view in full.
        /// </summary>
        public async Task<List<BillingTypeDTO>> ExtractBillingTypeList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<BillingTypeDTO> list;
                    using (OdbcConnection connection = new OdbcConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        list = DataManager.RunQuery<OdbcCommand, BillingTypeDTO>(OfficeValues.OfficeID, connection, BillingTypesQuery);
                        connection.Close();
                    }
                    return list;
                }
                catch (Exception) { throw; }
            });
        }
        #endregion

        #region Upload Methods
        /// <summary>
        /// Opens a child Autofac scope and resolves IServiceUpload from it for this call only; both
        /// are disposed when the loop ends or an upload throws. A batch is removed only after its
        /// upload returns, so a failure leaves exactly the unsent items, the failed batch included,
        /// in the caller's list. AppSettings.BatchSize must be above zero: with zero, Take yields
        /// nothing, nothing is removed and the loop does not end. progress must not be null, since
        /// Report is called on it directly.
        /// </summary>
        public async Task UploadAppointmentStatusCodeAsync(List<AppointmentStatusDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    // Each pass sends the first BatchSize items and then removes them, so the
                    // caller's list is empty afterwards. An empty list sends nothing and never
                    // reports progress. Progress reports a running item count, not a percentage;
                    // for example 250 items with a batch size of 100 report 100, 200, 250.
                    while (list.Any())
                    {
                        // Take is lazy. Count and RemoveRange must run after the upload and before
                        // the list changes, or the batch would see different items.
                        IEnumerable<AppointmentStatusDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadAppointmentStatusAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Sends providers through UploadProviderAsync with the same remove-after-send batching as
        /// UploadAppointmentStatusCodeAsync, so the list is empty on success.
        /// </summary>
        public async Task UploadProviderAsync(List<ProviderDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<ProviderDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadProviderAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Carriers go out through UploadInsuranceCarrierAsync batch by batch, each batch removed
        /// from the front once its call returns.
        /// </summary>
        public async Task UploadInsuranceCarrierAsync(List<InsuranceCarrierDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<InsuranceCarrierDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadInsuranceCarrierAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The service method here is UploadARDataDetailAsync; a list of 0 items makes no call and
        /// reports nothing.
        /// </summary>
        public async Task UploadARDetailAsync(List<ARDataDetailDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<ARDataDetailDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadARDataDetailAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// For example, 150 descriptions with a batch size of 100 make two calls, of 100 and then
        /// 50 items, and report 100 and then 150.
        /// </summary>
        public async Task UploadProcedureDescriptionAsync(List<ProcDescriptionDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<ProcDescriptionDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadProcedureDescriptionAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        public async Task UploadAppointmentAsync(List<AppointmentDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;
                    // This method, unlike the other uploads, walks the list with an offset and
                    // leaves it unchanged, so the caller can still use the appointments
                    // afterwards, for example in ExtractAppointmentProviderList.
                    int skip = 0;
                    // Example: 250 appointments with a batch size of 100 give skip values of 0,
                    // 100, 200 and then 250, where the loop stops because skip equals Count.
                    while (skip < list.Count)
                    {
                        // Because the list is never modified, both Count() calls below rerun Skip
                        // and Take over the same items and return the same number.
                        IEnumerable<AppointmentDTO> currentBatch = list.Skip(skip).Take(AppSettings.BatchSize);
                        await service.UploadAppointmentAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        // Advancing by the actual batch size rather than BatchSize makes the last
                        // short batch leave skip exactly at list.Count.
                        skip += currentBatch.Count();
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Procedures are sent through UploadProcedureAsync. Since the list is emptied, pass a copy
        /// if the procedures are needed afterwards.
        /// </summary>
        public async Task UploadProcedureAsync(List<ProcedureDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<ProcedureDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadProcedureAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Payments from ExtractPaymentList go out here; walkout payments go through
        /// UploadWalkoutPaymentAsync, which sends nothing.
        /// </summary>
        public async Task UploadPaymentAsync(List<PaymentDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<PaymentDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadPaymentAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Insurance payments use UploadInsurancePaymentAsync. OfficeValues.OfficeID is read for
        /// each batch, so it reflects the latest Initialize.
        /// </summary>
        public async Task UploadInsurancePaymentAsync(List<InsurancePaymentDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<InsurancePaymentDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadInsurancePaymentAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Adjustments are sent in list order, since each batch is taken from the front and then
        /// removed.
        /// </summary>
        public async Task UploadAdjustmentAsync(List<AdjustmentDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<AdjustmentDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadAdjustmentAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Patients are sent with UploadPatientAsync. When an upload throws, the failed and later
        /// patients stay in the list, so calling again resends from that batch onward.
        /// </summary>
        public async Task UploadPatientAsync(List<PatientDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<PatientDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadPatientAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Referrals go to UploadReferralAsync in front-first batches, and the list is empty once
        /// all calls succeed.
        /// </summary>
        public async Task UploadReferralAsync(List<ReferralDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<ReferralDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadReferralAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Fee schedule rows repeat PMID for each code and are sent as rows, so one schedule can
        /// span several batches.
        /// </summary>
        public async Task UploadFeeScheduleAsync(List<FeeScheduleDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<FeeScheduleDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadFeeScheduleAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// With the list from ExtractArInsuranceList, which is always empty, the loop never runs
        /// and no progress is reported.
        /// </summary>
        public async Task UploadARInsuranceAsync(List<ArDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<ArDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadARInsuranceAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// ExtractAppointmentReasonList returns an empty list, so when fed from it this method
        /// makes no service call.
        /// </summary>
        public async Task UploadAppointmentReasonAsync(List<ApptReasonDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<ApptReasonDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadAppointmentReasonAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Takes the output of ExtractAppointmentProviderList and empties it as it sends.
        /// </summary>
        public async Task UploadAppointmentProviderAsync(List<ApptProviderDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<ApptProviderDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadAppointmentProviderAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// The service method is UploadRecallTypesAsync, plural, unlike this method's name.
        /// </summary>
        public async Task UploadRecallTypeAsync(List<RecallTypeDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<RecallTypeDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadRecallTypesAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Recall patients are sent with UploadRecallPatientsAsync. The counter is reset first, so
        /// progress starts again from the first batch.
        /// </summary>
        public async Task UploadRecallPatientsAsync(List<RecallPatientDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<RecallPatientDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadRecallPatientsAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Completes at once without uploading, matching the empty AR current extraction.
        /// </summary>
        public Task UploadARCurrentAsync(List<ArDTO> list, IProgress<int> progress)
        {
            // Returns an already completed task: the list is left as it is and progress is never
            // reported.
            return Task.FromResult(0);
        }

        /// <summary>
        /// Completes at once without uploading.
        /// </summary>
        public Task UploadARCreditAsync(List<ArDTO> list, IProgress<int> progress)
        {
            // As with UploadARCurrentAsync, neither the list nor progress is touched.
            return Task.FromResult(0);
        }

        /// <summary>
        /// Payment types use UploadPaymentTypesAsync with the same remove-after-send batching.
        /// </summary>
        public async Task UploadPaymentTypesAsync(List<PaymentTypeDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<PaymentTypeDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadPaymentTypesAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Completes at once without uploading.
        /// </summary>
        public Task UploadWalkoutPaymentAsync(List<PaymentDTO> list, IProgress<int> progress)
        {
            // Nothing is sent; any payments in the list stay there.
            return Task.FromResult(0);
        }

        /// <summary>
        /// Billing types go through UploadBillingTypesAsync, and the list is emptied on success.
        /// </summary>
        public async Task UploadBillingTypeAsync(List<BillingTypeDTO> list, IProgress<int> progress)
        {
            try
            {
                using (ILifetimeScope scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                using (IServiceUpload service = scope.Resolve<IServiceUpload>())
                {
                    _currentUploadCount = 0;

                    while (list.Any())
                    {
                        IEnumerable<BillingTypeDTO> currentBatch = list.Take(AppSettings.BatchSize);
                        await service.UploadBillingTypesAsync(OfficeValues.OfficeID, currentBatch);
                        _currentUploadCount += currentBatch.Count();
                        progress.Report(_currentUploadCount);
                        list.RemoveRange(0, currentBatch.Count());
                    }
                }
            }
            catch (Exception) { throw; }
        }

        #endregion

        #region Queries
        /// <summary>
        /// The PMID and Description aliases are the names FillPaymentTypes reads and the names the
        /// rows are mapped under for PaymentTypeDTO.
        /// </summary>
        private const string PaymentTypeQuery = @"SELECT defid as PMID, descript as Description FROM admin.fulldef Where deftype = 6";

        /// <summary>
        /// Returns proccodeid and adacode under their own names, which FillAdaCodes reads as string
        /// keys and values.
        /// </summary>
        private const string AdaCodeQuery = @"Select proccodeid, adacode From admin.proccode Where adacode Is Not Null";

        /// <summary>
        /// Selects every column; FillAdjustmentTypes depends on the raw names defid and descript.
        /// </summary>
        private const string AdjustmentTypeQuery = @"SELECT * FROM admin.fulldef Where deftype = 9";

        /// <summary>
        /// Unfiltered, so every insured row is read.
        /// </summary>
        private const string InsuredQuery = "Select insuredid, insplanid From admin.insured";

        /// <summary>
        /// The Name alias is what GetFeeSchedules projects into the picker list.
        /// </summary>
        private const string FeeSchedListQuery = @"select feename as Name from admin.feeschedulenames";

        /// <summary>
        /// Because of the inner join, a provider without a matching deftype 25 specialty is never
        /// listed. ProviderQuery applies the same rsctype 1 and '%hyg%' tests, so both agree on who
        /// is a hygienist.
        /// </summary>
        private const string HygienistQuery = @"select p.rscid from admin.rsc p inner join admin.fulldef s on s.defid = p.specialty where p.rsctype = 1 and s.deftype = 25 and s.descript like '%hyg%'";

        private const string MultiCodeQuery = @"Select adacode, proccodeid, multicode1id, multicode2id, multicode3id, multicode4id, multicode5id, multicode6id, multicode7id, multicode8id From admin.proccode Where adacode Is Not Null And multicode = 1";

        /// <summary>
        /// StatusCode and Description are the names the rows are mapped under.
        /// </summary>
        private const string ApptStatusQuery = "Select defid as StatusCode, descript as Description from admin.v_appt_status_codes";

        /// <summary>
        /// Dates outside the 1900 to 9999 range are replaced with 1900-01-01 so they can be mapped
        /// as dates. Each code slot holds a procedure id when a fullproclog row matches, otherwise
        /// the code id, and either one is then turned into an ADA code.
        /// </summary>
        private const string ApptQuery = "select PMID, ApptReason, ApptDate, ApptHour, ApptMinute, PMPatientID, BrokenDate, PMOperatoryID, PMProviderID, ApptLength, ApptAmount, ApptStatus, PMCreatedDate, pr1.adacode as ProcCode1, pr2.adacode as ProcCode2, pr3.adacode as ProcCode3, pr4.adacode as ProcCode4 from (select apptid as PMID, apptreason as ApptReason, a.patid as PMPatientID, opid as PMOperatoryID, a.provid as PMProviderID, apptlen as ApptLength, a.amt as ApptAmount, status as ApptStatus, \t    case when a.createdate < '1900-01-01' or a.createdate > '9999-01-01' then '1900-01-01' else a.createdate end as PMCreatedDate,        case when a.apptdate < '1900-01-01' or a.apptdate > '9999-01-01' then '1900-01-01' else a.apptdate end as ApptDate,        case when a.brokendate < '1900-01-01' or a.brokendate > '9999-01-01' then '1900-01-01' else a.brokendate end as BrokenDate,        timehr as ApptHour, timemin as ApptMinute, \t    (case when p1.proccodeid is not null then p1.proccodeid else a.codeid1 end) as ProcCode1, \t    (case when p2.proccodeid is not null then p2.proccodeid else a.codeid2 end) as ProcCode2, \t    (case when p3.proccodeid is not null then p3.proccodeid else a.codeid3 end) as ProcCode3, \t    (case when p4.proccodeid is not null then p4.proccodeid else a.codeid4 end) as ProcCode4  from admin.appt a left join admin.fullproclog p1 on p1.procid = a.codeid1 left join admin.fullproclog p2 on p2.procid = a.codeid2 left join admin.fullproclog p3 on p3.procid = a.codeid3 left join admin.fullproclog p4 on p4.procid = a.codeid4 Where apptdate >= {{d'{0}'}} or apptbrokenclass = 1) appts left join admin.proccode pr1 on pr1.proccodeid = appts.ProcCode1 left join admin.proccode pr2 on pr2.proccodeid = appts.ProcCode2 left join admin.proccode pr3 on pr3.proccodeid = appts.ProcCode3 left join admin.proccode pr4 on pr4.proccodeid = appts.ProcCode4 ";

        /// <summary>
        /// Takes ADA codes straight from v_proccodes by proccodeid, with no fullproclog step, so it
        /// needs no outer join on proccode. Out-of-range dates and broken appointments are handled
        /// as in ApptQuery, and only the first four code slots are read.
        /// </summary>
        private const string ApptQueryG6 = "select PMID, ApptReason, ApptDate, ApptHour, ApptMinute, PMPatientID, BrokenDate, PMOperatoryID, PMProviderID, ApptLength, ApptAmount, ApptStatus, PMCreatedDate, ProcCode1, ProcCode2, ProcCode3, ProcCode4 from (select apptid as PMID, apptreason as ApptReason, a.patid as PMPatientID, opid as PMOperatoryID, a.provid as PMProviderID, apptlen as ApptLength, a.amt as ApptAmount, status as ApptStatus, \t    case when a.createdate < '1900-01-01' or a.createdate > '9999-01-01' then '1900-01-01' else a.createdate end as PMCreatedDate,        case when a.apptdate < '1900-01-01' or a.apptdate > '9999-01-01' then '1900-01-01' else a.apptdate end as ApptDate,        case when a.brokendate < '1900-01-01' or a.brokendate > '9999-01-01' then '1900-01-01' else a.brokendate end as BrokenDate,        timehr as ApptHour, timemin as ApptMinute, \t    p1.adacode as ProcCode1, \t    p2.adacode as ProcCode2, \t    p3.adacode as ProcCode3, \t    p4.adacode as ProcCode4  from admin.appt a left join admin.v_proccodes p1 on p1.proccodeid = a.codeid1 left join admin.v_proccodes p2 on p2.proccodeid = a.codeid2 left join admin.v_proccodes p3 on p3.proccodeid = a.codeid3 left join admin.v_proccodes p4 on p4.proccodeid = a.codeid4 Where apptdate >= {{d'{0}'}} or apptbrokenclass = 1) appts ";
        
        /// <summary>
        /// The inner join on proccode drops procedures whose proccodeid has no code row. {0} must
        /// supply a join aliased f that exposes amt, since Standard_Fee reads f.amt; both strings
        /// built in ExtractProcedureList do.
        /// </summary>
        private const string ProcedureQuery = @"select f.amt as Standard_Fee, txcaseid as PMTreatPlanID, p.patid as PMPatientID, p.guarid as PMGuarantorID, procid as PMID, procdate as ProcDate, p.createdate as PMCreatedDate, pr.adacode as ProcCode, p.provid as PMProviderID, p.amt as Amount, amtpriminspaid as PrInsPaidAmt, amtsecinspaid as ScInsPaidAmt, amtpreauth as PrPreAuthAmt, amtsecpreauthdollar as ScPreAuthDollars, amtsecpreauthcents as ScPreAuthCents, materialcost as MaterialCost, p.labexpense as LabExpense, chartstatus as ChartStatus, authstatus as AuthStatus  from admin.fullproclog p inner join admin.proccode pr on pr.proccodeid = p.proccodeid {0} where procdate >= {{d'{1}'}} and chartstatus != 90";

        /// <summary>
        /// {0} appears in every branch and must receive the same start date. Slots holding 0 are
        /// skipped as empty.
        /// </summary>
        private const string ProcApptQuery = @"select codeid1 as ProcCode, max(apptid) as ApptId from admin.appt where codeid1 != 0 and apptdate >= {{d'{0}'}} group by codeid1 union select codeid2 as ProcCode, max(apptid) as ApptId from admin.appt where codeid2 != 0 and apptdate >= {{d'{0}'}} group by codeid2 union select codeid3 as ProcCode, max(apptid) as ApptId from admin.appt where codeid3 != 0 and apptdate >= {{d'{0}'}} group by codeid3 union select codeid4 as ProcCode, max(apptid) as ApptId from admin.appt where codeid4 != 0 and apptdate >= {{d'{0}'}} group by codeid4 union select codeid5 as ProcCode, max(apptid) as ApptId from admin.appt where codeid5 != 0 and apptdate >= {{d'{0}'}} group by codeid5 union select codeid6 as ProcCode, max(apptid) as ApptId from admin.appt where codeid6 != 0 and apptdate >= {{d'{0}'}} group by codeid6 union select codeid7 as ProcCode, max(apptid) as ApptId from admin.appt where codeid7 != 0 and apptdate >= {{d'{0}'}} group by codeid7 union select codeid8 as ProcCode, max(apptid) as ApptId from admin.appt where codeid8 != 0 and apptdate >= {{d'{0}'}} group by codeid8 union select codeid9 as ProcCode, max(apptid) as ApptId from admin.appt where codeid9 != 0 and apptdate >= {{d'{0}'}} group by codeid9 union select codeid10 as ProcCode, max(apptid) as ApptId from admin.appt where codeid10 != 0 and apptdate >= {{d'{0}'}} group by codeid10 union select codeid11 as ProcCode, max(apptid) as ApptId from admin.appt where codeid11 != 0 and apptdate >= {{d'{0}'}} group by codeid11 union select codeid12 as ProcCode, max(apptid) as ApptId from admin.appt where codeid12 != 0 and apptdate >= {{d'{0}'}} group by codeid12 union select codeid13 as ProcCode, max(apptid) as ApptId from admin.appt where codeid13 != 0 and apptdate >= {{d'{0}'}} group by codeid13 union select codeid14 as ProcCode, max(apptid) as ApptId from admin.appt where codeid14 != 0 and apptdate >= {{d'{0}'}} group by codeid14 union select codeid15 as ProcCode, max(apptid) as ApptId from admin.appt where codeid15 != 0 and apptdate >= {{d'{0}'}} group by codeid15 union select codeid16 as ProcCode, max(apptid) as ApptId from admin.appt where codeid16 != 0 and apptdate >= {{d'{0}'}} group by codeid16 union select codeid17 as ProcCode, max(apptid) as ApptId from admin.appt where codeid17 != 0 and apptdate >= {{d'{0}'}} group by codeid17 union select codeid18 as ProcCode, max(apptid) as ApptId from admin.appt where codeid18 != 0 and apptdate >= {{d'{0}'}} group by codeid18 union select codeid19 as ProcCode, max(apptid) as ApptId from admin.appt where codeid19 != 0 and apptdate >= {{d'{0}'}} group by codeid19 union select codeid20 as ProcCode, max(apptid) as ApptId from admin.appt where codeid20 != 0 and apptdate >= {{d'{0}'}} group by codeid20";

        /// <summary>
        /// proclogclass 1 selects payments, 3 insurance payments and 2 adjustments. All three also
        /// require chart status 90.
        /// </summary>
        private const string PaymentQuery = @"Select procid as PMID, procdate as PaymentDate, createdate as PMCreatedDate, provid as PMProviderID, p.amt as Amount, proclogorder as PayTypeID From admin.fullproclog p where procdate >= {{d'{0}'}} and proclogclass = 1 and chartstatus = 90";

        /// <summary>
        /// Same filters as PaymentQuery except proclogclass 3; the primary and secondary paid
        /// columns fill the insurance amount fields.
        /// </summary>
        private const string InsPaymentQuery = @"Select procid as PMID, procdate as PaymentDate, createdate as PMCreatedDate, provid as PMProviderID, amtpriminspaid as PrInsPaidAmount, amtsecinspaid as ScInsPaidAmount, p.amt as Amount From admin.fullproclog p where procdate >= {{d'{0}'}} and proclogclass = 3 and chartstatus = 90";

        /// <summary>
        /// Unlike the two payment queries, this one selects patid, so adjustments carry a patient
        /// id.
        /// </summary>
        private const string AdjustmentQuery = @"select procid as PMID, patid as PMPatientID, provid as PMProviderID, pr.adacode as ProcCode, p.amt as Amount, procdate as AdjustmentDate, createdate as PMCreatedDate, proclogorder as OrderX From admin.fullproclog p left join admin.proccode pr on pr.proccodeid = p.proccodeid where procdate >= {{d'{0}'}} and proclogclass = 2 and chartstatus = 90";

        /// <summary>
        /// Dates with a year before 1753 are returned as 1900-01-01. The provider id is both
        /// provider columns joined with ", ".
        /// </summary>
        private const string PatientQuery = @"Select provid1 + ', ' + provid2 as PMProviderID, patid as PMID, chartnum as ChartNum, gender as Gender, status as PatStatus, case when year(firstvisitdate) < 1753 then {d'1900-01-01'} else firstvisitdate end as FirstVisitDate, case when year(lastvisitdate) < 1753 then {d'1900-01-01'} else lastvisitdate end as LastVisitDate, case when year(consentdate) < 1753 then {d'1900-01-01'} else consentdate end as ConsentDate, case when year(birthdate) < 1753 then {d'1900-01-01'} else birthdate end as BirthDate, priminsuredid as PMPInsID, guarid as PMGuarantorID, secinsuredid as PMSInsID, case when year(lastmissedappt) < 1753 then {d'1900-01-01'} else lastmissedappt end as LastMissedApptDate From admin.patient";

        /// <summary>
        /// A provider is a hygienist when the specialty description contains "hyg", the same test
        /// HygienistQuery uses.
        /// </summary>
        private const string ProviderQuery = @"select p.rscid as PMID, p.firstname as FirstName, p.lastname as LastName,        case when s.descript like '%hyg%' then 1 else 0 end as IsHygienist from admin.rsc p left join admin.fulldef s on s.defid = p.specialty and s.deftype = 25 where p.rsctype = 1";

        private const string ArInsuranceQuery = @"Select datesent as DateSent, totalbilled, est as Estimated, resentdate From admin.claim where datereceived Is Null And claimtype = 2 And status = 1";

        /// <summary>
        /// The date filter is on refactdate, the date of the referral action, not on the referral
        /// itself.
        /// </summary>
        private const string ReferralQuery = @"select trim(rf.firstname) + ' ' + trim(rf.lastname) as Source, r.refactsid as PMID, r.refactstype as PMReferralActType, r.refid as RefId, r.refactdate as ReferralDate, r.refbytype as PMReferredByType, r.patid as PMPatientID, rf.nonpersonflag as NonPersonFlag from admin.refacts r inner join admin.referral rf on rf.refid = r.refid  Where refactdate >= {{d'{0}'}}";

        /// <summary>
        /// feesched is returned as FeeScheduleId without being matched to a schedule name.
        /// </summary>
        private const string InsCarrierQuery = @"Select i.insid as PMID, i.insconame as CarrierName, i.groupname as GroupName, e.name as EmployerName, i.feesched as FeeScheduleId From admin.inscarrier i Left Join admin.employer e on e.empid = i.empid";

        private const string InsuredPatientsQuery = @"Select insuredid, insplanid, insconame, groupname From admin.insured i left join admin.inscarrier ins on ins.insid = i.insplanid ";

        /// <summary>
        /// No filter or join, so each proccode row gives exactly one description row.
        /// </summary>
        private const string ProcDescriptionQuery = @"Select adacode as ServiceCode, descript as Description from admin.proccode";

        /// <summary>
        /// The unqualified amt comes from feeschedule, and CreatedDate is that fee row's
        /// automodifiedtimestamp.
        /// </summary>
        private const string FeeSchedQuery = @"select fn.feeschedcategoryid as PMID, fn.feename as Name, pr.adacode as ProcCode, amt as Amount, f.automodifiedtimestamp as CreatedDate from admin.feeschedulenames fn inner join admin.feeschedule f on f.feeschedcategoryid = fn.feeschedcategoryid inner join admin.proccode pr on pr.proccodeid = f.proccodeid";

        private const string ApptReasonQuery = @"select descript as Reason, modified_time_stamp as ModifiedDate from admin.v_initial_reasons";

        /// <summary>
        /// Only guarantors with a non-zero id and at least one non-zero aging bucket are returned.
        /// </summary>
        private const string ArDetailsQuery = @"Select guarid as GuarantorID, aging0To30 as Rec0Amount, aging31To60 as Rec30Amount, aging61To90 as Rec60Amount, aging91Plus as Rec90Amount, billingtype as BillingType From admin.aging Where guarid != 0 and (aging0to30 != 0 or aging31to60 != 0 or aging61to90 != 0 or aging91Plus != 0)";

        /// <summary>
        /// Units -124, -125 and -126 map to Year, Month and Week. Any other unit maps to Day.
        /// </summary>
        private const string RecallTypesQuery = "select recallid as PMID,        case when unit = -124 then 'Year' \t\t\twhen unit = -125 then 'Month' \t\t\twhen unit = -126 then 'Week' \t\t\telse 'Day' end as IntervalType, \t   qty as IntervalValue, \t   descript as Description from admin.recalltype where flags = 0";

        /// <summary>
        /// Only rows with a due date are returned, and dates outside 1900 to 9999 become
        /// 1900-01-01.
        /// </summary>
        private const string RecallPatientsQuery = "select patid as PMPatientID, recallid as PMRecallTypeID, \t    case when duedate < '1900-01-01' or duedate > '9999-01-01' then '1900-01-01' else duedate end as DueDate, \t    case when priordate < '1900-01-01' or priordate > '9999-01-01' then '1900-01-01' else priordate end as DatePrevious, \t    case when setdate < '1900-01-01' or setdate > '9999-01-01' then '1900-01-01' else setdate end as CreatedDate from admin.recallpending where duedate is not null ";

        /// <summary>
        /// The view's id column is def_id, with an underscore, unlike defid in admin.fulldef.
        /// </summary>
        private const string BillingTypesQuery = "select def_id as PMID, \t   descript as Description from admin.v_billing_types";


        #endregion
    }
}
