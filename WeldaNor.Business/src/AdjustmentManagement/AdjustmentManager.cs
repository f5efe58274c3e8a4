/*
 * Turns adjustment rows into readable descriptions and order codes, changing the DTOs in place.
 * One path looks up a numeric OrderX in an int-keyed table. Another takes the last four characters
 * of a description as OrderX and then replaces the description from a string-keyed table. A third
 * turns write-off rows into negated, carrier-labelled adjustments and appends them to an
 * adjustment list. Both GetAdjustmentType overloads fall back to "Unknown", and nothing is kept
 * between calls, so custom write-off codes restart at 1017 on every call.
 */
namespace WeldaNor.Business.AdjustmentManagement
{
    using WeldaNor.DTO;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.VisualBasic;

    using WeldaNor.Business.Support;

    public static class AdjustmentManager
    {
        /// <summary>
        /// A non-empty OrderX is parsed and looked up. For example, "1004" gives the table entry
        /// for 1004, or "Unknown" if there is none. A non-numeric OrderX makes Convert.ToInt32
        /// throw FormatException. With no OrderX, an existing description is kept and only an empty
        /// one becomes "Unknown".
        /// </summary>
        public static void FillAdjustmentDescriptions(this List<AdjustmentDTO> adjustments, Dictionary<int, string> adjustmentTypes)
        {
            try
            {
                foreach (AdjustmentDTO adjustment in adjustments)
                {
                    if (!string.IsNullOrEmpty(adjustment.OrderX))
                    {
                        adjustment.Description = GetAdjustmentType(adjustmentTypes, Convert.ToInt32(adjustment.OrderX));
                    }
                    else if (string.IsNullOrEmpty(adjustment.Description))
                    {
                        adjustment.Description = "Unknown";
                    }                    
                }
            }
            catch (Exception ex)
            {
                // Rethrows the same exception with its stack trace unchanged.
                throw;
            }
        }
        public static void SetDescriptionAndOrderxOD(List<AdjustmentDTO> adjustments, Dictionary<string, string> adjustmentTypes)
        {
            foreach (AdjustmentDTO adjustment in adjustments)
            {
                // This must run before the next line overwrites Description. Strings.Right keeps
                // the last four characters, so "Adj 1004" gives OrderX "1004", and a shorter
                // description is taken whole.
                adjustment.OrderX = Strings.Right(adjustment.Description, 4);
                // The lookup key is the whole original description, not the four characters just
                // taken.
                adjustment.Description = GetAdjustmentType(adjustmentTypes, adjustment.Description);
            }
        }

        
        /// <summary>
        /// Each write-off is changed in place and the same object is appended, so the caller's
        /// write-off list sees the changes. Carriers are tried in list order, and the first whose
        /// alias occurs in the name, ignoring case, wins. For example, "Delta Dental Ins" becomes
        /// "OD - Write Off - Delta" with OrderX "1006".
        /// </summary>
        public static void AddWriteOffsToAdjustmentListOD(List<AdjustmentDTO> adjustmentList, List<AdjustmentDTO> writeoffList)
        {
            try
            {
                // write off mappings
                var mappings = new List<Tuple<string, string, int>>()
                {
                    new Tuple<string, string, int>("Metlife|Met Life|Met|MetLife", "Metlife", 1001),
                    new Tuple<string, string, int>("Aetna|Aenta", "Aetna", 1002),
                    new Tuple<string, string, int>("Anthem", "Anthem", 1003),
                    new Tuple<string, string, int>("Blue|BC/BS|BCBS|BC BS|BCBC|B/C", "Blue Cross", 1004),
                    new Tuple<string, string, int>("Cigna|Cinga", "Cigna", 1005),
                    new Tuple<string, string, int>("Delta|Detla", "Delta", 1006),
                    new Tuple<string, string, int>("Guardian|Gaurdian", "Guardian", 1007),
                    new Tuple<string, string, int>("United Concordia", "United Concordia", 1008),
                    new Tuple<string, string, int>("United Healthcare|United Health Care|UHC", "United Healthcare", 1009),
                    new Tuple<string, string, int>("Medicaid", "Medicaid", 1010),
                    new Tuple<string, string, int>("Labors|Laborers", "Labors", 1011),                    
                    new Tuple<string, string, int>("Tricare", "Tricare", 1012),
                    new Tuple<string, string, int>("Humana", "Humana", 1013),
                    new Tuple<string, string, int>("Assurant", "Assurant", 1014),
                    new Tuple<string, string, int>("Ameritas", "Ameritas", 1015),
                    new Tuple<string, string, int>("Dentaquest|Dentequest", "Denta Quest", 1016),
                };

                // Custom codes start right after the last fixed code, 1016.
                int custMapId = 1017; // +1 for each mapping

                // process write off
                foreach (AdjustmentDTO writeOff in writeoffList)
                {
                    writeOff.PMID = "w" + writeOff.PMID;

                    // Flips the sign, so 50 becomes -50.
                    writeOff.Amount = writeOff.Amount * -1;

                    // The carrier name is read before Description is overwritten. A null
                    // Description throws NullReferenceException in the matching below.
                    string carrierName = writeOff.Description;

                    // "-1" marks "not matched yet" until the check below, because any match
                    // replaces it with an "OD - Write Off" label.
                    writeOff.Description = "-1";

                    // compare to mappings
                    foreach (var mapping in mappings)
                    {
                        string[] carriers = mapping.Item1.Split('|');

                        if (carriers.Any(x => carrierName.ToUpperInvariant().Contains(x.ToUpperInvariant())))
                        {
                            writeOff.Description = $"OD - Write Off - {mapping.Item2}";
                            writeOff.OrderX = mapping.Item3.ToString();
                            break;
                        }
                    }

                    if (writeOff.Description == "-1")
                    {
                        // For an unmatched carrier, its first word becomes both the label and the
                        // new alias. For example, "Acme Dental" becomes "OD - Write Off - Acme"
                        // with code 1017, and later names containing "Acme" reuse 1017. A blank
                        // name is no alias, as every name contains it.
                        carrierName = carrierName.Trim().Split(' ')[0];

                        writeOff.Description = $"OD - Write Off - {carrierName}";
                        writeOff.OrderX = custMapId.ToString();

                        // add custom mapping
                        if (carrierName.Length > 0)
                            mappings.Add(new Tuple<string, string, int>(carrierName, carrierName, custMapId));

                        // A code is used up even for a blank name, so two blank names get 1017 and
                        // 1018 and neither is reused.
                        custMapId++;
                    }

                    // add to list                                       
                    adjustmentList.Add(writeOff);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns "Unknown" for a null id or a key not in the table.
        /// </summary>
        private static string GetAdjustmentType(Dictionary<int, string> adjustmentTypes, int? defid)
        {
            if (defid.HasValue && adjustmentTypes.ContainsKey(defid.Value))
            {
                return adjustmentTypes[defid.Value];
            }
            else
            {
                return "Unknown";
            }
        }
        /// <summary>
        /// Empty or null ids are caught first, because Dictionary.ContainsKey throws
        /// ArgumentNullException on a null key.
        /// </summary>
        private static string GetAdjustmentType(Dictionary<string, string> adjustmentTypes, string defid)
        {
            if (string.IsNullOrEmpty(defid))
            { 
                return "Unknown";
            }
            else if (adjustmentTypes.ContainsKey(defid))
            {
                return adjustmentTypes[defid];
            }
            else
            {
                return "Unknown";
            }
        }

    }
}
