/*
 * Pulls practice data from a SQL Anywhere database and sends it in batches to an upload service.
 * Initialize stores the connection string, start dates and settings in the static OfficeValues.
 * FillDictionaries loads lookup tables into instance fields over one connection. Each querying
 * extract then opens its own connection, formats its query with a start date and may pass the rows
 * to a manager class that fills or reshapes them. The upload methods send those lists through an
 * IServiceUpload resolved from an Autofac scope and empty them as they go. Calls must therefore
 * run as Initialize, FillDictionaries, the extracts and then the uploads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using WeldaNor.Business.ARManagement;
using WeldaNor.Business.AdjustmentManagement;
using WeldaNor.Business.AppointmentManagement;
using WeldaNor.Business.Configuration;
using WeldaNor.Business.DataManagement;
using WeldaNor.Business.PaymentManagement;
using WeldaNor.Business.PatientManagement;
using WeldaNor.Business.ProcedureManagement;
using WeldaNor.Business.ReferralManagement;
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using WeldaNor.Interfaces;
using iAnywhere.Data.SQLAnywhere;

namespace WeldaNor.Business.DentalManagement
{
    /// <summary>
    /// An instance holds the lookup dictionaries and the upload counter. Connection details, dates
    /// and settings live in the static OfficeValues, so every instance in a process reads the same
    /// office settings. GetFeeSchedules, TestConnection and GetConnectionStringV18 are static, need
    /// no instance, and work from a connection string of their own. Several entities have no data
    /// here: their extracts return empty lists and their uploads complete without sending anything.
    /// </summary>
    public class EagleSoft : IDental
    {
        /// <summary>
        /// Maps a payment type id to its description. FillPaymentTypes fills it, and
        /// ExtractPaymentList hands it to PaymentManager.FillPayments. It stays null until
        /// FillDictionaries has run.
        /// </summary>
        private Dictionary<int, string> _paymentTypes;
        /// <summary>
        /// Maps an adjustment_type_id to its description, so that the OrderX ids returned by
        /// AdjustmentQuery can be given names in ExtractAdjustmentList.
        /// </summary>
        private Dictionary<int, string> _adjustmentTypes;
        /// <summary>
        /// Maps a service_code to its ADA code. It holds only services whose ADA code is neither
        /// null nor empty, and FillAdaCodes replaces it on each FillDictionaries call.
        /// </summary>
        private Dictionary<string, string> _adaCodes;
        /// <summary>
        /// Read by PatientManager.FillInsuranceIds during ExtractPatientList. It stays null until
        /// FillDictionaries has run.
        /// </summary>
        private Dictionary<int, int> _insuredList;
        /// <summary>
        /// Provider ids whose position description starts with "Hyg", held as strings.
        /// ExtractAppointmentList reads them only when UseApptReasons is false.
        /// </summary>
        private List<string> _hygienistIds;

        /// <summary>
        /// The running total of rows sent by the upload in progress. It is the value each batched
        /// upload reports through IProgress, and only the upload methods read or write it.
        /// </summary>
        private int _currentUploadCount { get; set; }

        #region Queries
        /// <summary>
        /// This query has two callers. FillPaymentTypes reads the PMID and Description columns by
        /// name into _paymentTypes, and ExtractPaymentTypesList maps the same rows onto
        /// PaymentTypeDTO. Renaming either alias therefore affects both.
        /// </summary>
        private const string PaymentTypeQuery = "Select paytype_id as PMID, description as Description from paytype";
        /// <summary>
        /// FillAdaCodes reads the service_code and ada_code columns by these names. The
        /// empty-string test is needed as well as the null test, because a blank code would
        /// otherwise be stored in _adaCodes.
        /// </summary>
        private const string AdaCodeQuery = "Select service_code, ada_code from services where ada_code is not null and ada_code != ''";
        /// <summary>
        /// Every column is selected, but FillAdjustmentTypes reads only adjustment_type_id and
        /// description, so the table must keep those two column names.
        /// </summary>
        private const string AdjustmentTypeQuery = "Select * from adjustment_type";
        /// <summary>
        /// This maps each insurance company to an employer row. Rows missing either id are left
        /// out.
        /// </summary>
        private const string InsuredQuery = "Select insurance_company_id, employer_id from employer where insurance_company_id is not null and employer_id is not null";
        /// <summary>
        /// Only active schedules are listed. The Name alias matches FeeScheduleDTO.Name, which
        /// GetFeeSchedules projects. There is no ORDER BY, so names come back in whatever order the
        /// database returns them.
        /// </summary>
        private const string FeeSchedListQuery = "select standard_fee_description as Name from standard_fee where active = 'A'";
        /// <summary>
        /// A position whose description starts with "Hyg" marks the provider as a hygienist. This
        /// list is used when appointment reasons are off.
        /// </summary>
        private const string HygienistQuery = "select pr.provider_id from provider pr inner join positions p on p.position_id = pr.position_id where p.description like 'Hyg%'";

        /// <summary>
        /// The provider is the first row of appointment_provider by start_time, and the procedure
        /// codes are the first four planned services by line_number. Any fifth or later planned
        /// service on an appointment is not included in these columns. "distinct" removes repeats
        /// that the joins can produce. The WHERE clause keeps appointments that start on or after
        /// the day given in {0}.
        /// </summary>
        private const string ApptQuery = "select distinct a.appointment_id as PMID, apt.description as ApptReason, confirmation_status as ConfirmationStatus, s1.ada_code as ProcCode1, s2.ada_code as ProcCode2, s3.ada_code as ProcCode3, s4.ada_code as ProcCode4, " +
                                            "       case when a.start_time < '1900-01-01' or a.start_time > '9999-01-01' then '1900-01-01' else a.start_time end as ApptDate, " +
                                            "       a.patient_id as PMPatientID, " +
                                            "        classification as ApptStatus, " +
                                            "        location_id as PMOperatoryID, " +
                                            "        ap.provider_id as PMProviderID, " +
                                            "        DATEDIFF(minute, a.start_time, a.end_time) as ApptLength, dollars_scheduled as ApptAmount, " +
                                            "       case when date_appointed < '1900-01-01' or date_appointed > '9999-01-01' then '1900-01-01' else date_appointed end as PMCreatedDate from appointment a " +
                                            "inner join (select *, row_number() over (partition by appointment_id order by appointment_id, start_time) as RowNo from appointment_provider) ap on ap.appointment_id = a.appointment_id and RowNo = 1 " +
                                            "inner join appt_types apt on apt.type_id = a.appointment_type_id " +
                                            "left join(select *, row_number() over (partition by appt_id order by appt_id, line_number) as RowNo from planned_services) ps1 on ps1.appt_id = a.appointment_id and ps1.RowNo = 1 " +
                                            "left join(select *, row_number() over (partition by appt_id order by appt_id, line_number) as RowNo from planned_services) ps2 on ps2.appt_id = a.appointment_id and ps2.RowNo = 2 " +
                                            "left join(select *, row_number() over (partition by appt_id order by appt_id, line_number) as RowNo from planned_services) ps3 on ps3.appt_id = a.appointment_id and ps3.RowNo = 3 " +
                                            "left join(select *, row_number() over (partition by appt_id order by appt_id, line_number) as RowNo from planned_services) ps4 on ps4.appt_id = a.appointment_id and ps4.RowNo = 4 " +
                                            "left join services s1 on s1.service_code = ps1.service_code " +
                                            "left join services s2 on s2.service_code = ps2.service_code " +
                                            "left join services s3 on s3.service_code = ps3.service_code " +
                                            "left join services s4 on s4.service_code = ps4.service_code " +
                                        "where DATEDIFF(day, '{0}', a.start_time) > -1";

        /// <summary>
        /// {0} must receive the fee fragment built in ExtractProcedureList, which finishes the
        /// derived table opened on the standard_fee line. {1} is the start date. The PMProviderID
        /// case expression is copied into every transaction query, and the copies must stay
        /// identical so that a transaction is credited to the same provider in every extract. Only
        /// posted rows (type 'S', impacts 'P', detail status 1) are read here.
        /// </summary>
        private const string ProcedureQuery = "select th.tran_num as PMID, th.statement_num as StatementNum, td.patient_id as PMPatientID, resp_party_id as PMGuarantorID, s.ada_code as ProcCode, td.amount as Amount, sff.fee as Standard_Fee, paid_primary as PrInsPaidAmt, paid_secondary as ScInsPaidAmt, (th.lab_fee + th.lab_fee2) as LabExpense, " +
                                                "       case when tran_date < '1900-01-01' or tran_date > '9999-01-01' then '1900-01-01' else tran_date end as ProcDate, " +
                                                "       case when date_entered < '1900-01-01' or date_entered > '9999-01-01' then '1900-01-01' else date_entered end as PMCreatedDate, case when th.type in ( 'D','S','B','R','F') then case when th.impacts = 'C' then td.collections_go_to else case when th.impacts in( 'P','D') then td.provider_id else td.collections_go_to end end else case when th.impacts = 'P' or ((th.type = 'C') and (th.status = 'V')) then td.provider_id else td.collections_go_to end end as PMProviderID, 102 as ChartStatus from transactions_header th " +
                                                "inner join transactions_detail td on td.tran_num = th.tran_num " +
                                                "inner join services s on s.service_code = th.service_code " +
                                                "left join (select *, row_number() over (order by active, standard_fee_id desc) as RowNo from standard_fee " +
                                                "           where Active = 'A' {0} " +
                                                "left join standard_fee_fees sff on sff.service_code = th.service_code and sf.standard_fee_id = sff.standard_fee_id " +
                                            "where tran_date >= '{1}' and " +
                                            "      type = 'S' and " +
                                            "      td.status = 1 and " +
                                            "      th.impacts = 'P' ";
        /// <summary>
        /// This is used with the same {0}/{1} slots as ProcedureQuery. ProcDate is the appointment
        /// start when the service is on an appointment, and otherwise the date it was planned, with
        /// the same clamping applied to each.
        /// </summary>
        private string PlannedServicesQuery = "select ps.line_number as PMID, tpi.treatment_plan_id as PMTreatPlanID, ps.appt_id as PMApptID, ps.patient_id as PMPatientID, ps.provider_id as PMProviderID, s.ada_code as ProcCode, ps.fee as Amount, sff.fee as Standard_Fee, ps.status as Status, " +
                                                "       case when ps.date_planned < '1900-01-01' or ps.date_planned > '9999-01-01' then '1900-01-01' else ps.date_planned end as PMCreatedDate, " +
                                                "       case when appt.start_time is not null then " +
                                                "               case when appt.start_time < '1900-01-01' or appt.start_time > '9999-01-01' then '1900-01-01' else appt.start_time end when appt.start_time is null then " +
                                                "               case when ps.date_planned < '1900-01-01' or ps.date_planned > '9999-01-01' then '1900-01-01' else ps.date_planned end end as ProcDate from services s " +
                                                "inner join planned_services ps on ps.service_code = s.service_code " +
                                                "left join appointment appt on appt.appointment_id = ps.appt_id " +
                                                "left join treatment_plan_items tpi on tpi.line_number = ps.line_number and tpi.patient_id = ps.patient_id " +
                                                "left join treatment_plans tp on tp.treatment_plan_id = tpi.treatment_plan_id " +
                                                "left join (select *, row_number() over (order by active, standard_fee_id desc) as RowNo from standard_fee " +
                                                "           where Active = 'A' {0} " +
                                                "left join standard_fee_fees sff on sff.service_code = ps.service_code and sf.standard_fee_id = sff.standard_fee_id " +
                                            "where ps.date_planned >= '{1}'";
        /// <summary>
        /// For each responsible party, the outstanding insurance amount on each claimed transaction
        /// is the estimated primary plus secondary minus the paid primary plus secondary, floored
        /// at zero by GREATER. The amounts are then summed across all parties. For example,
        /// estimates of 100 and 50 with 80 paid leave 70; if 160 had been paid, the result would be
        /// 0. The bucket is chosen by the days from aging_date, or from tran_date when aging_date
        /// is null, up to the date written into the text.
        /// </summary>
        private string ArInsuranceQuery = "select sum(aging0To30) as Aging0Amount, sum(aging31To60) as Aging30Amount, sum(aging61To90) as Aging60Amount, sum(aging91Plus) as Aging90Amount from (select TH.resp_party_id, ISNULL(SUM(if(DAYS(ISNULL(TH.aging_date,TH.tran_date),'" +
                                            DateTime.Now.Date.ToString("yyyy-MM-dd") +
                                            "') < 31) then if(TH.claim_id is not null) and((select insurance_claim.prim_status from insurance_claim where insurance_claim.claim_id = TH.claim_id) in( 'P','E','O') or(select insurance_claim.sec_status from insurance_claim where insurance_claim.claim_id = TH.claim_id) in( 'U','P','E','O')) then GREATER((ISNULL(TH.est_primary,0)+ISNULL(TH.est_secondary,0))-(ISNULL(TH.paid_primary,0)+ISNULL(TH.paid_secondary,0)),0) else 0 endif endif),0) as aging0To30, ISNULL(SUM(if(DAYS(ISNULL(TH.aging_date,TH.tran_date),'" +
                                            DateTime.Now.Date.ToString("yyyy-MM-dd") +
                                            "') between 31 and 60) then if(TH.claim_id is not null) and((select insurance_claim.prim_status from insurance_claim where insurance_claim.claim_id = TH.claim_id) in( 'P','E','O') or(select insurance_claim.sec_status from insurance_claim where insurance_claim.claim_id = TH.claim_id) in( 'U','P','E','O')) then GREATER((ISNULL(TH.est_primary,0)+ISNULL(TH.est_secondary,0))-(ISNULL(TH.paid_primary,0)+ISNULL(TH.paid_secondary,0)),0) else 0 endif endif),0) as aging31To60, ISNULL(SUM(if(DAYS(ISNULL(TH.aging_date,TH.tran_date),'" +
                                            DateTime.Now.Date.ToString("yyyy-MM-dd") +
                                            "') between 61 and 90) then if(TH.claim_id is not null) and((select insurance_claim.prim_status from insurance_claim where insurance_claim.claim_id = TH.claim_id) in( 'P','E','O') or(select insurance_claim.sec_status from insurance_claim where insurance_claim.claim_id = TH.claim_id) in( 'U','P','E','O')) then GREATER((ISNULL(TH.est_primary,0)+ISNULL(TH.est_secondary,0))-(ISNULL(TH.paid_primary,0)+ISNULL(TH.paid_secondary,0)),0) endif endif),0) as aging61To90, ISNULL(SUM(if(DAYS(ISNULL(TH.aging_date,TH.tran_date),'" +
                                            DateTime.Now.Date.ToString("yyyy-MM-dd") +
                                            "') > 90) then if(TH.claim_id is not null) and((select insurance_claim.prim_status from insurance_claim where insurance_claim.claim_id = TH.claim_id) in( 'P','E','O') or(select insurance_claim.sec_status from insurance_claim where insurance_claim.claim_id = TH.claim_id) in( 'U','P','E','O')) then GREATER((ISNULL(TH.est_primary,0)+ISNULL(TH.est_secondary,0))-(ISNULL(TH.paid_primary,0)+ISNULL(TH.paid_secondary,0)),0) else 0 endif endif),0) as aging91Plus from transactions_header as TH group by TH.resp_party_id) ARInsurance";

        /// <summary>
        /// This query is shared by the current AR extract and the credit AR extract. They differ
        /// only in the ARManager step that follows.
        /// </summary>
        private const string ARCurrentQuery = "select current_bal as Aging0Amount, thirty_day as Aging30Amount, sixty_day as Aging60Amount, ninety_day as Aging90Amount, contract_balance as ContractBalance, estimated_insurance as EstInsurance from patient";
        /// <summary>
        /// Reads patient payments from ExtractionStartDate onward, with one row per detail line, so
        /// a transaction with several detail rows gives several rows sharing a PMID. With impacts
        /// fixed at 'C' and type 'A' or 'Y', the copied PMProviderID expression always returns
        /// td.collections_go_to through its outer else branch. 'A' is not in the
        /// ('D','S','B','R','F') list, impacts is not 'P' and type is not 'C'. These types do not
        /// overlap those of InsPaymentQuery.
        /// </summary>
        private const string PaymentQuery = "select th.tran_num as PMID, paytype_id as PayTypeID, td.amount as Amount, " +
                                                "       case when tran_date < '1900-01-01' or tran_date > '9999-01-01' then '1900-01-01' else tran_date end as PaymentDate, " +
                                                "       case when date_entered < '1900-01-01' or date_entered > '9999-01-01' then '1900-01-01' else date_entered end as PMCreatedDate, " +
                                                "case when th.type in ( 'D','S','B','R','F') then case when th.impacts = 'C' then td.collections_go_to else case when th.impacts in( 'P','D') then td.provider_id else td.collections_go_to end end else case when th.impacts = 'P' or ((th.type = 'C') and (th.status = 'V')) then td.provider_id else td.collections_go_to end end as PMProviderID from transactions_header th " +
                                            "inner join transactions_detail td on td.tran_num = th.tran_num " +
                                            "where tran_date >= '{0}' and " +
                                            "      th.impacts = 'C' and " +
                                            "      td.status = 1 and " +
                                            "      type in ('A', 'Y')";
        /// <summary>
        /// For a voided patient charge, the discount or surcharge is added back into Amount. Every
        /// other row uses the detail amount as it stands. Description takes a fixed label for
        /// deleted rows and for certain untyped rows, and otherwise takes the transaction's own
        /// description. adjustment_type is returned as OrderX so that names can be filled later
        /// from _adjustmentTypes.
        /// </summary>
        private const string AdjustmentQuery = "select th.tran_num as PMID, th.impacts as Impacts, td.patient_id as PMPatientID, s.ada_code as ProcCode, adjustment_type as OrderX, type as ESType, " +
                                                    "       case when tran_date < '1900-01-01' or tran_date > '9999-01-01' then '1900-01-01' else tran_date end as AdjustmentDate, " +
                                                    "       case when date_entered < '1900-01-01' or date_entered > '9999-01-01' then '1900-01-01' else date_entered end as PMCreatedDate, " +
                                                    "case when th.impacts = 'P' and type = 'C' and th.status = 'V'     then 'Deleted'   when th.status in ('V', 'D') and th.type = 'D'     then 'Deleted Credits'   when th.status in ('V', 'D') and th.type = 'C'     then 'Deleted Debits'   when adjustment_type is null and type = 'R'     then 'Returned Check Charge'   when adjustment_type is null and type = 'B'     then 'Billing Charge'   when adjustment_type is null and type = 'W'     then 'Write Off'   when adjustment_type is null and type = 'F'     then 'Finance Charge'   else th.Description end as Description, case when th.impacts = 'P' and type = 'C' and th.status = 'V'     then (td.amount + th.discount_surcharge)     else td.amount end as Amount, case when th.type in ( 'D','S','B','R','F') then case when th.impacts = 'C' then td.collections_go_to else case when th.impacts in( 'P','D') then td.provider_id else td.collections_go_to end end else case when th.impacts = 'P' or ((th.type = 'C') and (th.status = 'V')) then td.provider_id else td.collections_go_to end end as PMProviderID from transactions_header th " +
                                                    "left join services s on s.service_code = th.service_code " +
                                                    "inner join transactions_detail td on td.tran_num = th.tran_num " +
                                                    "where tran_date >= '{0}' and " +
                                                    "      th.impacts in ('A', 'D', 'C', 'P') and " +
                                                    "      type not in ('A', 'Y', 'P', 'I', 'S') and td.status = 1";
        /// <summary>
        /// Reads insurance payments with the same impacts and detail status as PaymentQuery but
        /// with types 'P' and 'I', so a transaction can land in only one of the two payment
        /// extracts. Amount comes from the detail line, while PrInsPaidAmount and ScInsPaidAmount
        /// come from the header and repeat on each detail row. As in PaymentQuery, every row here
        /// resolves PMProviderID to td.collections_go_to.
        /// </summary>
        private const string InsPaymentQuery = "select th.tran_num as PMID, td.amount as Amount, paid_primary as PrInsPaidAmount, paid_secondary as ScInsPaidAmount, " +
                                                    "       case when tran_date < '1900-01-01' or tran_date > '9999-01-01' then '1900-01-01' else tran_date end as PaymentDate, " +
                                                    "       case when date_entered < '1900-01-01' or date_entered > '9999-01-01' then '1900-01-01' else date_entered end as PMCreatedDate, " +
                                                    "case when th.type in ( 'D','S','B','R','F') then case when th.impacts = 'C' then td.collections_go_to else case when th.impacts in( 'P','D') then td.provider_id else td.collections_go_to end end else case when th.impacts = 'P' or ((th.type = 'C') and (th.status = 'V')) then td.provider_id else td.collections_go_to end end as PMProviderID from transactions_header th " +
                                                "inner join transactions_detail td on td.tran_num = th.tran_num " +
                                                "where tran_date >= '{0}' and " +
                                                "      th.impacts = 'C' and " +
                                                "      td.status = 1 and " +
                                                "      type in ('P', 'I')";
        /// <summary>
        /// The discount or surcharge is negated so that it can be uploaded as an adjustment amount.
        /// Only patient-impact rows with a non-zero value are read.
        /// </summary>
        private const string DiscountQuery = @"select th.discount_surcharge * -1 as Amount, th.impacts as Impacts, th.tran_num as PMID, td.patient_id as PMPatientID, s.ada_code as ProcCode, 
                                                    case when tran_date < '1900-01-01' or tran_date > '9999-01-01' then '1900-01-01' else tran_date end as AdjustmentDate, 
                                                    case when date_entered < '1900-01-01' or date_entered > '9999-01-01' then '1900-01-01' else date_entered end as PMCreatedDate, case when th.type in ( 'D','S','B','R','F') then case when th.impacts = 'C' then td.collections_go_to else case when th.impacts in( 'P','D') then td.provider_id else td.collections_go_to end end else case when th.impacts = 'P' or ((th.type = 'C') and (th.status = 'V')) then td.provider_id else td.collections_go_to end end as PMProviderID, case when th.status = 'A' then 'Discount' else 'Deleted Discount' end as Description from transactions_header th 
                                                inner join transactions_detail td on td.tran_num = th.tran_num 
                                                left join services s on s.service_code = th.service_code 
                                            where tran_date >= '{0}' and 
                                                  th.impacts = 'P' and 
                                                  td.status = 1 and 
                                                  th.status in ('A', 'V', 'D') and 
                                                  th.discount_surcharge != 0 ";
        /// <summary>
        /// PMProviderID joins the preferred dentist and the preferred hygienist with ", ".
        /// LastMissedApptDate is the latest start among the patient's appointments with
        /// classification 16, and it stays null when there are none. Because of this aggregate,
        /// every other selected column must also appear in the GROUP BY.
        /// </summary>
        private const string PatientQuery = "select p.patient_id as PMID, sex as GenderString, " +
                                                "       case when birth_date < '1900-01-01' or birth_date > '9999-01-01' then '1900-01-01' else birth_date end as BirthDate, " +
                                                "       p.status as PatStatusString, responsible_party as PMGuarantorID, preferred_dentist + ', ' + preferred_hygienist as PMProviderID, " +
                                                "       case when first_visit_date < '1900-01-01' or first_visit_date > '9999-01-01' then '1900-01-01' else first_visit_date end as FirstVisitDate, " +
                                                "       case when last_date_seen < '1900-01-01' or last_date_seen > '9999-01-01' then '1900-01-01' else last_date_seen end as LastVisitDate, " +
                                                "       case when hipaa_consent_date < '1900-01-01' or hipaa_consent_date > '9999-01-01' then '1900-01-01' else hipaa_consent_date end as ConsentDate, " +
                                                "       e1.insurance_company_id as PMPInsID, e2.insurance_company_id as PMSInsID, MAX(a.start_time) as LastMissedApptDate from patient p " +
                                            "left join employer e1 on e1.employer_id = p.prim_employer_id " +
                                            "left join employer e2 on e2.employer_id = p.sec_employer_id " +
                                            "left join appointment a on a.patient_id = p.patient_id and a.classification = 16 " +
                                                "group by p.patient_id, sex, birth_date, p.status, responsible_party, preferred_dentist, preferred_hygienist, first_visit_date, last_date_seen, hipaa_consent_date, e1.insurance_company_id, e2.insurance_company_id";
        /// <summary>
        /// The 'Hyg%' test must match HygienistQuery, so that the IsHygienist flag agrees with the
        /// list used to mark hygiene appointments.
        /// </summary>
        private const string ProviderQuery = "select pr.provider_id as PMID, pr.first_name as FirstName, pr.last_name as LastName, " +
                                                "             case when p.description like 'Hyg%' then 1 else 0 end as IsHygienist from provider pr " +
                                            "inner join positions p on p.position_id = pr.position_id ";
        /// <summary>
        /// PMReferredByType is 0 when the referrer is a patient and 1 when it is a provider or
        /// other source; it is null when none of these is set. Source picks the referrer's name
        /// using the same order of precedence. Names are trimmed before the first and last names
        /// are joined.
        /// </summary>
        private const string ReferralQuery = "select referred_patient as PMID, " +
                                                    "referred_patient as PMPatientID, o.notes as Note, o.other_referral_id as OtherReferralID, rb.provider_id as ProviderID, " +
                                                    "       case when pp.date_entered < '1900-01-01' or pp.date_entered > '9999-01-01' then '1900-01-01' else pp.date_entered end as ReferralDate, " +
                                                    "case when rb.patient_id is not null then 0 else case when rb.provider_id is not null or rb.other_referral_id is not null then 1 end end as PMReferredByType, " +
                                                    "case when rb.patient_id is not null then trim(p.first_name) + ' ' + trim(p.last_name) else case when rb.provider_id is not null then trim(pr.first_name) + ' ' + trim(pr.last_name) else case when rb.other_referral_id is not null then trim(o.name) end end end as Source from referred_by rb " +
                                                "inner join patient pp on pp.patient_id = rb.referred_patient " +
                                                "left join patient p on p.patient_id = rb.patient_id " +
                                                "left join provider pr on pr.provider_id = rb.provider_id " +
                                                "left join other_referral o on o.other_referral_id = rb.other_referral_id " +
                                            "where pp.date_entered >= '{0}'";
        /// <summary>
        /// Joins each active carrier to its employer rows. PMID is the employer id, not the carrier
        /// id. Because the join is a left join, an active carrier with no employer still gives one
        /// row, with PMID, EmployerName and FeeScheduleId null. distinct collapses rows that repeat
        /// all four columns.
        /// </summary>
        private const string InsCarrierQuery = @"select distinct e.employer_id as PMID, ic.name as CarrierName, e.name as EmployerName, e.fee_schedule as FeeScheduleId from insurance_company ic 
                                                    left join employer e on e.insurance_company_id = ic.insurance_company_id 
                                                 where ic.status = 'A'";
        private const string InsuredPatientsQuery = "select patient_id, e1.employer_id, e1.name, e1.group_name from patient p " +
                                                           "inner join employer e1 on e1.employer_id = p.prim_employer_id ";
        /// <summary>
        /// The rows are keyed by ADA code rather than service code. Two services that share an ADA
        /// code therefore give two rows with the same ServiceCode, each with its own description.
        /// The null and empty filter is the same as in AdaCodeQuery.
        /// </summary>
        private const string ProcDescriptionQuery = "select ada_code as ServiceCode, description as Description from services where ada_code is not null and ada_code != ''";
        /// <summary>
        /// Returns one row per fee in each active schedule. The inner joins drop any fee whose
        /// service_code has no services row. ProcCode can still be null, because no ADA filter is
        /// applied here.
        /// </summary>
        private const string FeeSchedQuery = "select sf.standard_fee_id as PMID, sf.standard_fee_description as Name, s.ada_code as ProcCode, sff.fee as Amount from standard_fee sf " +
                                                "inner join standard_fee_fees sff on sf.standard_fee_id = sff.standard_fee_id " +
                                                "inner join services s on s.service_code = sff.service_code " +
                                            "where sf.active = 'A'";
        /// <summary>
        /// This covers appointments starting on or after the day given in {0}. Classifications 16,
        /// 32 and 64 are left out. Each provider on an appointment gives its own row, with its own
        /// minutes.
        /// </summary>
        private const string AppointmentProvidersQuery = "select ap.appointment_id as PMID, ap.provider_id as PMProviderID, DATEDIFF(minute, ap.start_time, ap.end_time) as ProviderTime, a.start_time as ApptDate from appointment a " +
                                                         "inner join appointment_provider ap on ap.appointment_id = a.appointment_id " +
                                                         "where a.classification not in (16, 32, 64) and DATEDIFF(day, '{0}', a.start_time) > -1";
        /// <summary>
        /// Interval letters Y, M and W map to their names. Any other value, including null, becomes
        /// Day.
        /// </summary>
        private const string RecallTypesQuery = @"select recall_id as PMID, 
	       case when interval_type = 'Y' then 'Year' 
			    when interval_type = 'M' then 'Month' 
			    when interval_type = 'W' then 'Week' 
			    else 'Day' end as IntervalType, 
	   interval as IntervalValue, 
	   description as Description from recalls";
        /// <summary>
        /// DatePrevious is clamped only when it is present, so a missing last recall date stays
        /// null. Only patients with a next recall date are read.
        /// </summary>
        private const string RecallPatientsQuery = @"select patient_id as PMPatientID, recall_id as PMRecallTypeID, 
        case when next_recall_date < '1900-01-01' or next_recall_date > '9999-01-01' then '1900-01-01' else next_recall_date end as DueDate, 
        case when last_recall_date is not null and (last_recall_date < '1900-01-01' or last_recall_date > '9999-01-01') then '1900-01-01' else last_recall_date end as DatePrevious, 
        case when date_added < '1900-01-01' or date_added > '9999-01-01' then '1900-01-01' else date_added end as CreatedDate from patient_recalls where next_recall_date is not null order by patient_id";
        /// <summary>
        /// This selects active 'A' transactions that share a statement with an active 'S' row.
        /// "distinct" keeps one row per transaction when the statement has several such rows.
        /// </summary>
        private const string WalkoutPaymentQuery = "select distinct th1.tran_num as PMID from transactions_header th1 " +
                                                        "inner join transactions_header th2 on th1.statement_num = th2.statement_num and th2.type = 'S' and th2.status = 'A' " +
                                                    "where th1.type = 'A' and " +
                                                        "     th1.status = 'A' and " +
                                                        "     th1.tran_date >= '{0}'";
        #endregion

        /// <summary>
        /// This must run before any extract method, because every extract reads the connection
        /// string, dates and settings stored in OfficeValues here.
        /// </summary>
        public async Task Initialize(OfficeDTO office, ClientSettingsDTO clientSettings)
        {
            // The setup itself is synchronous. Task.Run moves it to a thread-pool thread, and
            // awaiting that task makes any exception from the lambda surface at the caller's
            // await.
            await Task.Run(() =>
            {
                try
                {
                    // OfficeID is passed to the DTO-mapping RunQuery calls, to
                    // CommonMethods.GetList and to every upload service call made by this class.
                    OfficeValues.OfficeID = office.OfficeID;
                    // A null or empty name leaves the fee fragment in ExtractProcedureList without
                    // a name filter. The schedule joined is then the active one with the highest
                    // standard_fee_id: for example, with active ids 3 and 7, id 7 gets RowNo 1.
                    OfficeValues.FeeScheduleName = clientSettings.FeeScheduleName;
                    // ExtractionStartDate fills the start-date slot of the payment, insurance
                    // payment, adjustment, discount, referral and walkout queries. Those queries
                    // wrap it in single quotes and compare it against dates.
                    OfficeValues.ExtractionStartDate = CommonMethods.FormatExtractionDate(office.LastDataPullDate);
                    // The appointment window reaches seven months behind the last pull so that
                    // recently changed older appointments are sent again, but never earlier than
                    // 2017-01-01. For example, a last pull of 2019-03-15 gives 2018-08-15, while a
                    // last pull of 2017-05-01 would give 2016-10-01 and is raised to 2017-01-01.
                    // Procedures and appointment providers use this same wider window.
                    OfficeValues.AppointmentStartDate = office.LastDataPullDate.AddMonths(-7) < new DateTime(2017, 1, 1) ? CommonMethods.FormatExtractionDate(new DateTime(2017, 1, 1)) : CommonMethods.FormatExtractionDate(office.LastDataPullDate.AddMonths(-7));
                    // FillDictionaries and each extract that queries build a new SAConnection from
                    // this string. The static helpers take their own string instead.
                    OfficeValues.ConnectionString = office.ConnString;
                    // Read in ExtractAppointmentList to choose which AppointmentManager hygiene
                    // check runs.
                    OfficeValues.UseApptReasons = clientSettings.UseApptReasons;
                    // RecareCodes is updated from the client settings as part of the same office
                    // setup, before any extract runs.
                    RecareCodes.UpdateRecareCodes(clientSettings.RecareCodes);

                    // The mappings are registered during initialization so that they exist before
                    // any query result is mapped to a DTO.
                    MapperConfig.RegisterEagleSoftMappings();
                }
                catch (Exception ex)
                {
                    // The bare throw rethrows the caught exception with its original stack trace,
                    // so callers see the failure as it was raised inside the setup. The same
                    // catch-and-rethrow pattern is used throughout the class.
                    throw;
                }
            });
        }

        /// <summary>
        /// This must run after Initialize and before the payment, adjustment, patient and
        /// appointment extracts, since those read the dictionaries filled here. All five lookups
        /// share one open connection.
        /// </summary>
        public async Task FillDictionaries()
        {
            // As in Initialize, the blocking database work runs on a thread-pool thread.
            await Task.Run(() =>
            {
                try
                {
                    // The using block disposes the connection even when a fill throws. The fills
                    // run one after another, so after a failure the dictionaries from that point
                    // on keep their earlier values, or null if they were never filled.
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        // The connection is opened once here because none of the Fill methods
                        // calls Open; each runs its query on the connection it is given.
                        connection.Open();
                        // The five lookups do not depend on one another. Their order here only
                        // decides which ones have already been replaced if a later one fails.
                        FillPaymentTypes(connection);
                        FillAdaCodes(connection);
                        FillAdjustmentTypes(connection);
                        FillInsuredList(connection);
                        // This list is loaded even when UseApptReasons is true, although only the
                        // provider-based hygiene check reads it.
                        FillHygienistList(connection);
                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// The first entry is a prompt placeholder, so a real schedule name starts at index 1.
        /// </summary>
        public static List<string> GetFeeSchedules(string connectionString)
        {
            // Because this method is static, it can run before Initialize, using a connection
            // string given by the caller. It still passes OfficeValues.OfficeID, which holds
            // whatever value it has at that moment.
            try
            {
                // When there are no active schedules, the list holds only this entry.
                List<string> output = new List<string> {"Please select..."};
                using (var connection = new SAConnection(connectionString))
                {
                    connection.Open();
                    // Duplicate schedule names are kept, and names are appended in the order the
                    // query returns them.
                    output.AddRange(DataManager.RunQuery<SACommand, FeeScheduleDTO>(OfficeValues.OfficeID, connection, FeeSchedListQuery).Select(s => s.Name).ToList());
                    connection.Close();
                }
                return output;
            }
            catch(Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Delegates to DataManager.TestConnection, typed to SAConnection. It uses the caller's
        /// string rather than OfficeValues.ConnectionString, so a string can be checked before
        /// Initialize stores one. Any exception it raises reaches the caller unchanged.
        /// </summary>
        public static void TestConnection(string connectionString)
        {
            try
            {
                DataManager.TestConnection<SAConnection>(connectionString);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The settings component is created late-bound from its ProgID. SetToken must return true
        /// before the connection string is requested, and a false result throws.
        /// </summary>
        public static string GetConnectionStringV18()
        {
            try
            {
                // GetTypeFromProgID returns null when the ProgID is not registered.
                // Activator.CreateInstance then throws ArgumentNullException, which reaches the
                // caller through the catch below.
                Type type = Type.GetTypeFromProgID("EaglesoftSettings.EaglesoftSettings");
                // The component is created late-bound, so its members are reached only by name
                // through InvokeMember. Names and argument types are not checked at compile time.
                var ES = Activator.CreateInstance(type);

                object[] parms = new object[] { "YOUR_APP_NAME", "YOUR_ES_TOKEN" };
                // The result is cast straight to bool, so a return value of any other type throws
                // InvalidCastException instead of being treated as false.
                bool valid = (bool)type.InvokeMember("SetToken", System.Reflection.BindingFlags.InvokeMethod, null, ES, parms);
                if (valid)
                {
                    parms = new object[] { true };
                    // The returned object is converted with ToString, so a null result throws
                    // NullReferenceException.
                    return type.InvokeMember("GetLegacyConnectionString", System.Reflection.BindingFlags.InvokeMethod, null, ES, parms).ToString();
                }
                else
                    throw new Exception("ES Token is invalid!");
            }
            catch (Exception ex)
            {
                // The invalid-token exception thrown in the else branch also passes through this
                // catch and is rethrown as it is.
                throw;
            }
        }

        #region Fill Dictionaries
        /// <summary>
        /// Replaces _paymentTypes with a new dictionary on each call, so earlier entries are
        /// discarded. CommonMethods.GetDictionary reads the PMID column as the int key and the
        /// Description column as the string value.
        /// </summary>
        private void FillPaymentTypes(SAConnection connection)
        {
            try
            {
                _paymentTypes = CommonMethods.GetDictionary<int, string>(DataManager.RunQuery<SACommand, SADataAdapter>(connection, PaymentTypeQuery), "PMID", "Description");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the other dictionaries, this one is keyed by string, because service_code is read
        /// as text.
        /// </summary>
        private void FillAdaCodes(SAConnection connection)
        {
            try
            {
                _adaCodes = CommonMethods.GetDictionary<string, string>(DataManager.RunQuery<SACommand, SADataAdapter>(connection, AdaCodeQuery), "service_code", "ada_code");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// These int keys are what AdjustmentManager.FillAdjustmentDescriptions receives together
        /// with the OrderX id of each adjustment row.
        /// </summary>
        private void FillAdjustmentTypes(SAConnection connection)
        {
            try
            {
                _adjustmentTypes = CommonMethods.GetDictionary<int, string>(DataManager.RunQuery<SACommand, SADataAdapter>(connection, AdjustmentTypeQuery), "adjustment_type_id", "description");
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Both columns are read as int. A dictionary holds one value per key, so a company listed
        /// on several employer rows maps to a single employer_id here.
        /// </summary>
        private void FillInsuredList(SAConnection connection)
        {
            try
            {
                _insuredList = CommonMethods.GetDictionary<int, int>(DataManager.RunQuery<SACommand, SADataAdapter>(connection, InsuredQuery), "insurance_company_id", "employer_id");
            }
            
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses CommonMethods.GetList rather than GetDictionary, and passes the office id, so the
        /// result is a flat list of provider ids read as strings.
        /// </summary>
        private void FillHygienistList(SAConnection connection)
        {
            try
            {
                _hygienistIds = CommonMethods.GetList<SACommand, SADataAdapter, string>(OfficeValues.OfficeID, connection, HygienistQuery);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion

        #region Extract

        /// <summary>
        /// The query text is an instance field, so its date was fixed when this object was
        /// constructed, and a long-lived instance keeps ageing against that day. Buckets count the
        /// days from aging_date to that day. Thirty days or fewer, including future dates that give
        /// negative counts, go to the first bucket. For example, 45 days goes to Aging30Amount and
        /// 91 goes to Aging90Amount. With no outer GROUP BY, the result is always a single row
        /// summed across all parties.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArInsuranceList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ArDTO> output;
                    // Each extract that queries builds its own SAConnection from
                    // OfficeValues.ConnectionString, so Initialize must have run first. No
                    // connection is held open between extracts.
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, ArDTO>(OfficeValues.OfficeID, connection, ArInsuranceQuery);
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Reads every patient's stored balances with no date filter, so each run passes the whole
        /// patient table through ARManager.CalculateESArCurrent, and the list it returns replaces
        /// output.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArCurrentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ArDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, ArDTO>(OfficeValues.OfficeID, connection, ARCurrentQuery);
                        connection.Close();
                    }
                    // The raw patient balances are reshaped by ARManager before upload.
                    // ExtractArCreditList runs the same query but uses a different calculation.
                    output = ARManager.CalculateESArCurrent(output);
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Runs ARCurrentQuery again on its own connection rather than reusing the rows from
        /// ExtractArCurrentList. It then replaces output with the list that
        /// ARManager.CalculateESArCredit returns.
        /// </summary>
        public async Task<List<ArDTO>> ExtractArCreditList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ArDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, ArDTO>(OfficeValues.OfficeID, connection, ARCurrentQuery);
                        connection.Close();
                    }

                    output = ARManager.CalculateESArCredit(output);
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// No connection is opened here. The Task.Run wrapper only keeps the same asynchronous
        /// shape as the extracts that do query.
        /// </summary>
        public async Task<List<ARDataDetailDTO>> ExtractArDetailList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    // This source has no AR detail, so an empty list is returned to satisfy
                    // IDental.
                    return new List<ARDataDetailDTO>();
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Returns a new empty list on each call without touching the database, and
        /// UploadAppointmentStatusCodeAsync in turn sends nothing.
        /// </summary>
        public async Task<List<AppointmentStatusDTO>> ExtractAppointmentStatusList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    return new List<AppointmentStatusDTO>();
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Uses the same AppointmentStartDate window as ExtractAppointmentList. This query drops
        /// classifications 16, 32 and 64 while ApptQuery does not, so an appointment can be
        /// extracted with no provider rows here. An appointment with two providers gives two rows,
        /// whereas ApptQuery keeps only its earliest provider.
        /// </summary>
        public async Task<List<ApptProviderDTO>> ExtractAppointmentProviderList(List<AppointmentDTO> appointmentList)
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ApptProviderDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {

                        connection.Open();
                        output = DataManager.RunQuery<SACommand, ApptProviderDTO>(OfficeValues.OfficeID, connection, string.Format(AppointmentProvidersQuery, OfficeValues.AppointmentStartDate));
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// The inner join to positions drops any provider whose position_id has no positions row,
        /// so such a provider is not extracted at all. There is no date filter, so every other
        /// provider is sent on each run.
        /// </summary>
        public async Task<List<ProviderDTO>> ExtractProviderList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ProviderDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, ProviderDTO>(OfficeValues.OfficeID, connection, ProviderQuery);
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// The list maps straight from InsCarrierQuery with no further step. Each row stands either
        /// for an employer under an active carrier or for a bare carrier with null ids.
        /// </summary>
        public async Task<List<InsuranceCarrierDTO>> ExtractInsuranceCarrierList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<InsuranceCarrierDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, InsuranceCarrierDTO>(OfficeValues.OfficeID, connection, InsCarrierQuery);
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Every service with an ADA code is read on each run; there is no start date for this
        /// extract.
        /// </summary>
        public async Task<List<ProcDescriptionDTO>> ExtractProcedureDescriptionList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ProcDescriptionDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, ProcDescriptionDTO>(OfficeValues.OfficeID, connection, ProcDescriptionQuery);
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Uses AppointmentStartDate, the wider window set in Initialize, rather than
        /// ExtractionStartDate.
        /// </summary>
        public async Task<List<AppointmentDTO>> ExtractAppointmentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<AppointmentDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {

                        connection.Open();
                        // ApptQuery's inner joins drop any appointment that has no
                        // appointment_provider row or whose appointment_type_id matches no
                        // appt_types row, so such appointments are never extracted.
                        output = DataManager.RunQuery<SACommand, AppointmentDTO>(OfficeValues.OfficeID, connection, string.Format(ApptQuery, OfficeValues.AppointmentStartDate));
                        connection.Close();
                    }

                    // The hygiene split is decided either from the appointment's procedures or
                    // from whether its provider is listed in _hygienistIds.
                    if (OfficeValues.UseApptReasons)
                    {
                        // this checks which appointments need to be an hyg appointment
                        // based on the procs inside it
                        // it is possible for appointments to be all hyg, part hyg or no hyg
                        AppointmentManager.CheckHygAppointmentsWithReasons(output);
                    }
                    else
                    {
                        // _hygienistIds is null if FillDictionaries has not run, and in that case
                        // the null is passed on as it is.
                        AppointmentManager.CheckHygAppointmentsWithProviders(output, _hygienistIds);
                    }

                    // The hygiene check is called for its effect on the list passed in, and output
                    // is returned after it.
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        public async Task<List<ProcedureDTO>> ExtractProcedureList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Both queries use AppointmentStartDate rather than ExtractionStartDate, so
                    // procedures and planned services reach back as far as appointments do.
                    List<ProcedureDTO> output, plannedServices;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        // One open connection serves both queries. Every posted row is type 'S'
                        // with impacts 'P', so its copied PMProviderID expression always resolves
                        // to td.provider_id through the inner branch for impacts in ('P','D').
                        connection.Open();

                        // This text fills the {0} slot inside the fee schedule derived table in
                        // ProcedureQuery and PlannedServicesQuery. It adds the optional name
                        // filter and then closes that table as "sf". Single quotes in the name are
                        // doubled so that a name with an apostrophe stays one SQL string literal.
                        string feeScheduleQuery = !String.IsNullOrEmpty(OfficeValues.FeeScheduleName) ? "and standard_fee_description = '" + OfficeValues.FeeScheduleName.Replace("'", "''") + "' " : "";
                        // The closing parenthesis and the "sf on sf.RowNo = 1" join must be added
                        // even when no fee schedule name is set, or the SQL is left unbalanced.
                        // RowNo 1 is the first row after ordering by active and then
                        // standard_fee_id descending, so exactly one schedule is joined.
                        feeScheduleQuery += ") sf on sf.RowNo  = 1 ";

                        // The same fee fragment goes into both queries, so procedures and planned
                        // services are priced against the same schedule.
                        output = DataManager.RunQuery<SACommand, ProcedureDTO>(OfficeValues.OfficeID, connection, string.Format(ProcedureQuery, feeScheduleQuery, OfficeValues.AppointmentStartDate));

                        // also need to extract planned services
                        plannedServices = DataManager.RunQuery<SACommand, ProcedureDTO>(OfficeValues.OfficeID, connection, string.Format(PlannedServicesQuery, feeScheduleQuery, OfficeValues.AppointmentStartDate));
                        connection.Close();
                    }

                    // Only planned services need their chart status filled here. Posted procedures
                    // already carry a fixed ChartStatus column from ProcedureQuery.
                    ProcedureManager.FillESChartStatus(plannedServices);
                    // Planned services are appended after the posted procedures, so the caller
                    // gets one list holding both kinds.
                    output.AddRange(plannedServices);
                    // PMID is tran_num for posted rows and line_number for planned ones, so a
                    // posted row and a planned row can carry the same PMID in the merged list.
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Uses ExtractionStartDate, the shorter window, unlike the procedure and appointment
        /// extracts.
        /// </summary>
        public async Task<List<PaymentDTO>> ExtractPaymentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PaymentDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, PaymentDTO>(OfficeValues.OfficeID, connection, string.Format(PaymentQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }

                    // Payment type names come from _paymentTypes, so FillDictionaries must have
                    // run first.
                    PaymentManager.FillPayments(output, _paymentTypes);

                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Returned exactly as mapped. Unlike ExtractPaymentList, no payment type names are
        /// attached.
        /// </summary>
        public async Task<List<InsurancePaymentDTO>> ExtractInsurancePaymentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<InsurancePaymentDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, InsurancePaymentDTO>(OfficeValues.OfficeID, connection, string.Format(InsPaymentQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        public async Task<List<AdjustmentDTO>> ExtractAdjustmentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<AdjustmentDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, AdjustmentDTO>(OfficeValues.OfficeID, connection, string.Format(AdjustmentQuery, OfficeValues.ExtractionStartDate));
                        // Discount rows are appended after the adjustment rows and read over the
                        // same connection. Every discount row has impacts 'P', so its PMProviderID
                        // always resolves to td.provider_id. A voided patient charge with a
                        // non-zero discount_surcharge is read by both queries, so its tran_num can
                        // appear twice in the merged list.
                        output.AddRange(DataManager.RunQuery<SACommand, AdjustmentDTO>(OfficeValues.OfficeID, connection, string.Format(DiscountQuery, OfficeValues.ExtractionStartDate)));
                        connection.Close();
                    }

                    // Adjustment names come from _adjustmentTypes, which is filled in
                    // FillDictionaries.
                    AdjustmentManager.FillAdjustmentDescriptions(output, _adjustmentTypes);

                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Every patient row is read on each run, with no date filter. The GROUP BY folds the left
        /// join to missed appointments back up, so those appointments do not multiply a patient's
        /// rows.
        /// </summary>
        public async Task<List<PatientDTO>> ExtractPatientList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PatientDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, PatientDTO>(OfficeValues.OfficeID, connection, PatientQuery);
                        connection.Close();
                    }

                    // Insurance ids are resolved through _insuredList before gender, status and
                    // dates are converted.
                    PatientManager.FillInsuranceIds(output, _insuredList);
                    // Gender and status start as the raw GenderString and PatStatusString text
                    // from PatientQuery, and PatientManager converts them on the list passed in.
                    PatientManager.ConvertESGender(output);
                    PatientManager.ConvertESPatStatus(output);
                    PatientManager.ValidatePatientDates(output);

                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Rows are chosen by the referred patient's date_entered, which also serves as
        /// ReferralDate. PMID repeats PMPatientID, so a patient with several referred_by rows gives
        /// several rows that share one PMID.
        /// </summary>
        public async Task<List<ReferralDTO>> ExtractReferralList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<ReferralDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, ReferralDTO>(OfficeValues.OfficeID, connection, string.Format(ReferralQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }

                    // PMReferredByType from the query is converted into the values used
                    // downstream.
                    ReferralManager.FillESReferredByTypes(output);

                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// All fees of every active schedule are sent on each run, with no date or name filter.
        /// Procedures, by contrast, are priced against a single schedule.
        /// </summary>
        public async Task<List<FeeScheduleDTO>> ExtractFeeScheduleList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<FeeScheduleDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, FeeScheduleDTO>(OfficeValues.OfficeID, connection, FeeSchedQuery);
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Returns an empty list without a query, whether or not UseApptReasons is set.
        /// </summary>
        public async Task<List<ApptReasonDTO>> ExtractAppointmentReasonList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    return new List<ApptReasonDTO>();
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Reads every patient recall that has a due date, with no start-date filter. The rows come
        /// back ordered by patient_id.
        /// </summary>
        public async Task<List<RecallPatientDTO>> ExtractRecallPatientList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<RecallPatientDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, RecallPatientDTO>(OfficeValues.OfficeID, connection, RecallPatientsQuery);
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Reads every recall definition, and no manager step converts these rows.
        /// </summary>
        public async Task<List<RecallTypeDTO>> ExtractRecallTypeList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<RecallTypeDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, RecallTypeDTO>(OfficeValues.OfficeID, connection, RecallTypesQuery);
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Runs PaymentTypeQuery afresh rather than reading _paymentTypes, so it needs Initialize
        /// but not FillDictionaries.
        /// </summary>
        public async Task<List<PaymentTypeDTO>> ExtractPaymentTypesList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PaymentTypeDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, PaymentTypeDTO>(OfficeValues.OfficeID, connection, PaymentTypeQuery);
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }

        /// <summary>
        /// Only PMID is selected, so no other PaymentDTO member is filled from the database. Rows
        /// are limited by th1.tran_date against ExtractionStartDate.
        /// </summary>
        public async Task<List<PaymentDTO>> ExtractWalkoutPaymentList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    List<PaymentDTO> output;
                    using (var connection = new SAConnection(OfficeValues.ConnectionString))
                    {
                        connection.Open();
                        output = DataManager.RunQuery<SACommand, PaymentDTO>(OfficeValues.OfficeID, connection, string.Format(WalkoutPaymentQuery, OfficeValues.ExtractionStartDate));
                        connection.Close();
                    }
                    return output;
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }
        
        /// <summary>
        /// Returns an empty list without a query, and UploadBillingTypeAsync likewise sends
        /// nothing.
        /// </summary>
        public async Task<List<BillingTypeDTO>> ExtractBillingTypeList()
        {
            return await Task.Run(() =>
            {
                try
                {
                    return new List<BillingTypeDTO>();
                }
                catch (Exception ex)
                {
                    throw;
                }
            });
        }
        #endregion

        #region Upload
        /// <summary>
        /// Every batched upload has this shape: a new Autofac lifetime scope per call, one
        /// IServiceUpload resolved from it, and a loop that sends the list in slices of
        /// AppSettings.BatchSize, in list order. Here the list is the output of
        /// ExtractAppointmentList after its hygiene check.
        /// </summary>
        public async Task UploadAppointmentAsync(List<AppointmentDTO> list, IProgress<int> progress)
        {
            try
            {
                // The inner using disposes the service first, and disposing the scope then
                // releases whatever else it resolved.
                using (var scope = IoCContainer.BaseContainer.BeginLifetimeScope())
                {
                    using (var service = scope.Resolve<IServiceUpload>())
                    {
                        // The counter is a field shared by every upload method and is reset at the
                        // start of each one. Progress therefore counts from zero per entity, and
                        // two uploads running at once would mix their counts.
                        _currentUploadCount = 0;
                        // An empty list makes no service call and reports no progress.
                        while (list.Any())
                        {
                            // Take is lazy. currentBatch reads from the list each time it is
                            // enumerated, so both Count calls below must run before RemoveRange.
                            // Counting after the removal would measure the next batch instead.
                            IEnumerable<AppointmentDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            // Each batch is awaited before the next is taken, so batches go out
                            // one at a time. AppSettings.BatchSize must be at least 1. With 0 or
                            // less, Take yields nothing, RemoveRange removes nothing and the loop
                            // never ends.
                            await service.UploadAppointmentAsync(OfficeValues.OfficeID, currentBatch);

                            // The list has not changed since Take, so Count gives the size just
                            // sent: BatchSize, or fewer on the last pass. For example, 1200 rows
                            // with a batch size of 500 give a last count of 200.
                            _currentUploadCount += currentBatch.Count();
                            // The reported value is cumulative. For example, with a batch size of
                            // 500 and 1200 rows, the reports are 500, 1000 and then 1200.
                            progress.Report(_currentUploadCount);

                            // Removing the sent rows is what ends the loop, so the caller's list
                            // is empty afterwards. If an upload throws, batches already sent are
                            // gone and the unsent rows stay in the list.
                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the per-provider appointment rows, where one appointment can account for several
        /// entries. The batching, counting and emptying of the list match UploadAppointmentAsync.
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
                            IEnumerable<ApptProviderDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadAppointmentProviderAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the provider rows from ExtractProviderList, each carrying its IsHygienist flag.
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
                            IEnumerable<ProviderDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadProviderAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends carrier rows, including any bare-carrier rows whose PMID is null.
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
                            IEnumerable<InsuranceCarrierDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadInsuranceCarrierAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends ADA code descriptions. Rows that share a ServiceCode are sent as separate items.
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
                            IEnumerable<ProcDescriptionDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadProcedureDescriptionAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Receives posted procedures followed by planned services in one list, so a single batch
        /// can hold both kinds.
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
                            IEnumerable<ProcedureDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadProcedureAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends patient payments with the names filled in by PaymentManager.FillPayments.
        /// UploadWalkoutPaymentAsync takes the same DTO type but calls a different service method.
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
                            IEnumerable<PaymentDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadPaymentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends insurance payments as they were mapped from InsPaymentQuery.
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
                            IEnumerable<InsurancePaymentDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadInsurancePaymentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends adjustments and discounts together as one list, in the order ExtractAdjustmentList
        /// appended them.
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
                            IEnumerable<AdjustmentDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadAdjustmentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends patients after the PatientManager conversions in ExtractPatientList.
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
                            IEnumerable<PatientDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadPatientAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends referral rows, several of which can share a PMID.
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
                            IEnumerable<ReferralDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadReferralAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends every fee of every active schedule.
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
                            IEnumerable<FeeScheduleDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadFeeScheduleAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the list produced by ARManager.CalculateESArCurrent.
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
                            IEnumerable<ArDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadARCurrentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sends the list produced by ARManager.CalculateESArCredit. It is a separate list from the
        /// current AR one, even though both came from ARCurrentQuery.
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
                            IEnumerable<ArDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadARCreditAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// The insurance AR list holds the single summed row from ExtractArInsuranceList. With any
        /// batch size of 1 or more, this loop runs once and reports 1.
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
                            IEnumerable<ArDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadARInsuranceAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// The service method called here is UploadRecallTypesAsync, in the plural, unlike this
        /// method's name.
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
                            IEnumerable<RecallTypeDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadRecallTypesAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Rows arrive ordered by patient_id from RecallPatientsQuery, so each batch covers a
        /// contiguous run of patients in that order.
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
                            IEnumerable<RecallPatientDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadRecallPatientsAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Nothing is uploaded for this entity from this source. The call completes at once.
        /// </summary>
        public Task UploadAppointmentStatusCodeAsync(List<AppointmentStatusDTO> list, IProgress<int> progress)
        {
            // Task.FromResult(0) returns a task that has already completed. The list is left as
            // given and progress is never reported, unlike the batched uploads, which empty the
            // list.
            return Task.FromResult(0);
        }
        /// <summary>
        /// No AR detail is sent. The list is left untouched and nothing is reported.
        /// </summary>
        public Task UploadARDetailAsync(List<ARDataDetailDTO> list, IProgress<int> progress)
        {
            return Task.FromResult(0);
        }
        /// <summary>
        /// Completes at once without sending any appointment reasons.
        /// </summary>
        public Task UploadAppointmentReasonAsync(List<ApptReasonDTO> list, IProgress<int> progress)
        {
            return Task.FromResult(0);
        }
        /// <summary>
        /// Sends the payment types read by ExtractPaymentTypesList.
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
                            IEnumerable<PaymentTypeDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadPaymentTypesAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends walkout rows that carry only the transaction number, through
        /// UploadWalkoutPaymentAsync rather than UploadPaymentAsync.
        /// </summary>
        public async Task UploadWalkoutPaymentAsync(List<PaymentDTO> list, IProgress<int> progress)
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
                            IEnumerable<PaymentDTO> currentBatch = list.Take(AppSettings.BatchSize);
                            await service.UploadWalkoutPaymentAsync(OfficeValues.OfficeID, currentBatch);

                            _currentUploadCount += currentBatch.Count();
                            progress.Report(_currentUploadCount);

                            list.RemoveRange(0, currentBatch.Count());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Completes at once, since billing types are neither extracted nor sent from this source.
        /// </summary>
        public Task UploadBillingTypeAsync(List<BillingTypeDTO> list, IProgress<int> progress)
        {
            return Task.FromResult(0);
        }
        #endregion

    }
}
