/*
 * Prepares appointment rows for storage. It swaps procedure codes for ADA codes and flags hygiene
 * appointments, either from recall codes and reason keywords or from a list of hygienist provider
 * IDs. CreateAppointmentListOD collapses consecutive rows that share a PMID into one appointment,
 * maps statuses through GetApptStatusOD and runs one of the hygiene checks on each result. The two
 * provider-list builders turn appointments into provider-time records, measured from an OD pattern
 * string or from a DX byte pattern and time unit. AddAppointmentTime folds the hour and minute
 * fields into ApptDate. The hygiene checks only ever set HygieneAppt to true and never clear it.
 */
namespace WeldaNor.Business.AppointmentManagement
{
    using WeldaNor.DTO;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using WeldaNor.Business.Support;

    public static class AppointmentManager
    {        
        /// <summary>
        /// Codes that are empty or "0" are left as they are. Every other code is replaced by what
        /// CommonMethods.GetAdaCode returns for it.
        /// </summary>
        public static void FillAppointmentProcedures(List<AppointmentDTO> appointmentList, Dictionary<string, string> adaCodes)
        {
            try
            {
                foreach (AppointmentDTO appointmentDTO in appointmentList)
                {
                    // proc code 1
                    if (!string.IsNullOrEmpty(appointmentDTO.ProcCode1) && appointmentDTO.ProcCode1 != "0")
                    {
                        appointmentDTO.ProcCode1 = CommonMethods.GetAdaCode(adaCodes, appointmentDTO.ProcCode1);
                    }

                    // proc code 2
                    if (!string.IsNullOrEmpty(appointmentDTO.ProcCode2) && appointmentDTO.ProcCode2 != "0")
                    {
                        appointmentDTO.ProcCode2 = CommonMethods.GetAdaCode(adaCodes, appointmentDTO.ProcCode2);
                    }

                    // proc code 3
                    if (!string.IsNullOrEmpty(appointmentDTO.ProcCode3) && appointmentDTO.ProcCode3 != "0")
                    {
                        appointmentDTO.ProcCode3 = CommonMethods.GetAdaCode(adaCodes, appointmentDTO.ProcCode3);
                    }

                    // proc code 4
                    if (!string.IsNullOrEmpty(appointmentDTO.ProcCode4) && appointmentDTO.ProcCode4 != "0")
                    {
                        appointmentDTO.ProcCode4 = CommonMethods.GetAdaCode(adaCodes, appointmentDTO.ProcCode4);
                    }
                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the single-appointment check on each item. An appointment already flagged stays
        /// flagged.
        /// </summary>
        public static void CheckHygAppointmentsWithReasons(this List<AppointmentDTO> appointmentList)
        {
            try
            {
                foreach (AppointmentDTO appointment in appointmentList)
                {
                    CheckHygAppointmentWithReasons(appointment);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Reflection visits every public property whose name starts with "ProcCode", in the order
        /// GetProperties returns them. A decimal suffix is cut before matching, so "ABC.1" is
        /// tested as "ABC". The reason test sits inside the loop, so it runs after each property
        /// that did not match, and the loop stops at the first hit of either kind.
        /// </summary>
        public static void CheckHygAppointmentWithReasons(AppointmentDTO appointment)
        {
            try
            {
                foreach (PropertyInfo prop in appointment.GetType().GetProperties().Where(x => x.Name.StartsWith("ProcCode")))
                {
                    if (prop != null)
                    {
                        object value = prop.GetValue(appointment, null); // value of property
                        if (value != null)
                        {
                            var procCode = value.ToString();
                            if (procCode.Contains("."))
                            {
                                procCode = procCode.Substring(0, procCode.IndexOf('.'));
                            }
                            if (RecareCodes.Codes.Contains(procCode))
                            {
                                appointment.HygieneAppt = true;
                                break;
                            }
                        }
                    }

                    // check reason
                    if (!string.IsNullOrEmpty(appointment.ApptReason))
                    {
                        // The reason is trimmed and lowercased before an ordinal Contains, so only
                        // keywords stored in lower case can match.
                        if (RecareCodes.Keywords.Any(x => appointment.ApptReason.Trim().ToLower().Contains(x)))
                        {
                            // An excluded keyword cancels the flag even when an included keyword
                            // matched.
                            if (!RecareCodes.ExcludedKeywords.Any(x => appointment.ApptReason.Trim().ToLower().Contains(x)))
                            {
                                appointment.HygieneAppt = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public static void CheckHygAppointmentsWithProviders(this List<AppointmentDTO> appointmentList, List<string> hygienistIds)
        {
            try
            {
                foreach (AppointmentDTO appointment in appointmentList)
                {
                    CheckHygAppointmentWithProviders(appointment, hygienistIds);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sets the flag when PMProviderID is in the hygienist list, and never clears it.
        /// </summary>
        public static void CheckHygAppointmentWithProviders(AppointmentDTO appointment, List<string> hygienistIds)
        {            
            try
            {
                if (hygienistIds.Contains(appointment.PMProviderID))
                {
                    appointment.HygieneAppt = true;
                }                
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Rows for one appointment must be adjacent, because each row is compared only with the
        /// last appointment added. The first row creates the appointment with ApptLength equal to 5
        /// times the pattern length, so "XXXX//" gives 30. Later rows add their amount and their
        /// ProcCode1. For example, five rows for PMID "A" with codes P,Q,R,S,T at 10 each give
        /// ProcCode1 to ProcCode4 of P,Q,R,S and an amount of 50.
        /// </summary>
        public static List<AppointmentDTO> CreateAppointmentListOD(List<AppointmentDTO> appointmentList, List<string> hygienistIds, bool useApptReasons)
        {
            try
            {
                List<AppointmentDTO> appointmentFinalList = new List<AppointmentDTO>();

                int procCnt = 0;

                foreach (AppointmentDTO appointment in appointmentList)
                {
                    // add new appointment
                    AppointmentDTO newAppointment = new AppointmentDTO();
                    newAppointment.OfficeId = appointment.OfficeId;
                    newAppointment.PMID = appointment.PMID;

                    // Gets the appointment that the current row may belong to.
                    var lastAppt = appointmentFinalList.Any() ? appointmentFinalList.Last() : null;

                    // check for duplicate
                    if (lastAppt != null && newAppointment.PMID == lastAppt.PMID)
                    {
                        // procCnt counts the extra codes already merged into the current
                        // appointment and goes back to 0 whenever a new appointment starts. Once
                        // it reaches 3, further rows only add their amount. The hygiene check runs
                        // again after each merge because the new code may be a recall code.
                        switch (procCnt)
                        {
                            case 0: lastAppt.ApptAmount += appointment.ApptAmount; lastAppt.ProcCode2 = appointment.ProcCode1; procCnt++; break;
                            case 1: lastAppt.ApptAmount += appointment.ApptAmount; lastAppt.ProcCode3 = appointment.ProcCode1; procCnt++; break;
                            case 2: lastAppt.ApptAmount += appointment.ApptAmount; lastAppt.ProcCode4 = appointment.ProcCode1; procCnt++; break;
                            default: lastAppt.ApptAmount += appointment.ApptAmount; break;
                        }

                        // check is "hygiene appt"
                        if (useApptReasons)
                        {
                            CheckHygAppointmentWithReasons(lastAppt);
                        }
                        else
                        {
                            CheckHygAppointmentWithProviders(lastAppt, hygienistIds);
                        }
                    }
                    else
                    {                        
                        // status
                        newAppointment.ApptStatus = GetApptStatusOD(appointment.ApptStatus);

                        // copy properties
                        newAppointment.ApptAmount = appointment.ApptAmount;
                        newAppointment.PMPatientID = appointment.PMPatientID;
                        newAppointment.PMOperatoryID = appointment.PMOperatoryID;
                        newAppointment.ProcCode1 = appointment.ProcCode1;
                        newAppointment.HygieneAppt = appointment.HygieneAppt;
                        newAppointment.ApptReason = appointment.ApptReason;
                        newAppointment.Pattern = appointment.Pattern;

                        // check is "hygiene appt"
                        if (useApptReasons)
                        {
                            CheckHygAppointmentWithReasons(newAppointment);
                        }
                        else
                        {
                            CheckHygAppointmentWithProviders(newAppointment, hygienistIds);
                        }

                        // hygienist/ XRayist
                        if (newAppointment.HygieneAppt && !string.IsNullOrEmpty(appointment.ProviderHyg) && !appointment.ProviderHyg.Equals("0"))
                        {
                            newAppointment.PMProviderID = appointment.ProviderHyg;
                        }
                        else
                        {
                            newAppointment.PMProviderID = appointment.PMProviderID;
                        }

                        // dates
                        newAppointment.PMCreatedDate = appointment.PMCreatedDate;

                        // appointment length; a row without a pattern has none
                        newAppointment.ApptLength = (appointment.Pattern?.Length ?? 0) * 5;

                        // With mapped status 100, the date is stored only as BrokenDate, and
                        // ApptDate stays unset.
                        if (newAppointment.ApptStatus == 100)
                        {
                            newAppointment.BrokenDate = appointment.ApptDate;
                        }
                        else
                        {
                            newAppointment.ApptDate = appointment.ApptDate;
                        }
                        
                        // counter                        
                        procCnt = 0;

                        // add to list
                        appointmentFinalList.Add(newAppointment);
                    }
                }

                return appointmentFinalList;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// A null list gives an empty result, and null items are skipped. Time is 5 minutes per 'X'
        /// in the pattern, or per '/' when there is no 'X'. So "//XXX/" gives 15, "////" gives 20
        /// and "----" gives 0. Rows with zero time or status 100 are left out. CreatedOn is the
        /// current UTC time.
        /// </summary>
        public static List<ApptProviderDTO> CreateAppointmentProviderListOD(List<AppointmentDTO> appointmentList)
        {
            try
            {
                List<ApptProviderDTO> appointments = new List<ApptProviderDTO>();
                if (appointmentList != null)
                {
                    foreach (AppointmentDTO appointment in appointmentList)
                    {
                        if (appointment != null)
                        {
                            ApptProviderDTO appt = new ApptProviderDTO();
                            int patternLength = string.IsNullOrEmpty(appointment.Pattern) ? 0 : appointment.Pattern.Count(c => c == 'X') * 5;
                            patternLength = patternLength > 0 || string.IsNullOrEmpty(appointment.Pattern) ? patternLength : appointment.Pattern.Count(c => c == '/') * 5;
                            if (appointment.ApptStatus != 100 && patternLength > 0)
                            {
                                appt.OfficeID = appointment.OfficeId;
                                appt.PMID = !string.IsNullOrEmpty(appointment.PMID) ? appointment.PMID : string.Empty;
                                appt.PMProviderID = !string.IsNullOrEmpty(appointment.PMProviderID) ? appointment.PMProviderID : string.Empty;
                                appt.ApptDate = appointment.ApptDate;
                                appt.ProviderTime = patternLength;
                                appt.CreatedOn = DateTime.UtcNow;
                                appointments.Add(appt);
                            }
                        }
                    }
                }

                return appointments;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Only rows with a length, a date and a time unit count. For example, a length of 60 with
        /// unit 3 gives a 15-minute span and 4 units. If the first four pattern characters are
        /// "2211", two '2's give a ProviderTime of 30. Rows with no '2' in range are left out.
        /// Every span is at least 5, so the division cannot be by zero.
        /// </summary>
        public static List<ApptProviderDTO> CreateAppointmentProviderListDX(this List<AppointmentDTO> appointmentList)
        {
            try
            {
                List<ApptProviderDTO> appointments = new List<ApptProviderDTO>();

                foreach (AppointmentDTO appt in appointmentList)
                {
                    if (appt.ApptLength.HasValue && appt.ApptDate.HasValue && appt.TimeUnit.HasValue)
                    {
                        int patternTimeSpan = GetDXTimeUnit(appt.TimeUnit.Value);

                        int patternUnits = appt.ApptLength.Value / patternTimeSpan;

                        int patternLength = CommonMethods.ByteArrayToString(appt.PatternDX)
                                                            .Take(patternUnits)
                                                            .Where(x => x == '2')
                                                            .Count();

                        if (patternLength >= 1)
                        {
                            ApptProviderDTO apptDTO = new ApptProviderDTO();
                            apptDTO.OfficeID = appt.OfficeId;
                            apptDTO.PMID = appt.PMID;
                            apptDTO.PMProviderID = appt.PMProviderID;
                            apptDTO.ProviderTime = patternTimeSpan * patternLength;
                            apptDTO.ApptDate = appt.ApptDate;

                            appointments.Add(apptDTO);
                        }
                    }
                }

                return appointments;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Statuses other than 2, 3 and 5 pass through unchanged.
        /// </summary>
        private static int GetApptStatusOD(int apptStatus)
        {
            int status = apptStatus;

            switch (status)
            {
                case 2: status = -106; break; // broken
                case 3: status = -101; break; // unscheduled
                case 5: status = 100; break;  // complete
            }

            return status;
        }

        /// <summary>
        /// Maps a unit code to minutes. Code 5, and any code not listed, gives the default of 10.
        /// </summary>
        private static int GetDXTimeUnit(int unitEnum)
        {
            int unit = 10;

            switch (unitEnum)
            {
                case 1: unit = 5; break;
                case 2: unit = 10; break;
                case 3: unit = 15; break;
                case 4: unit = 20; break;                
                case 6: unit = 30; break;
            }

            return unit;
        }

        /// <summary>
        /// Adds the hour and minute to the date, treating missing parts as zero, so midnight with
        /// hour 9 and minute 30 becomes 09:30. Each call adds them again. The same list is returned
        /// so the call can be chained.
        /// </summary>
        internal static List<AppointmentDTO> AddAppointmentTime(this List<AppointmentDTO> appointmentList)
        {
            try
            {
                foreach (AppointmentDTO appointment in appointmentList)
                {
                    if (appointment.ApptDate.HasValue)
                    {
                        appointment.ApptDate = appointment.ApptDate.Value.AddHours(appointment.ApptHour.GetValueOrDefault()).AddMinutes(appointment.ApptMinute.GetValueOrDefault());
                    }
                }

                return appointmentList;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


    }
}
