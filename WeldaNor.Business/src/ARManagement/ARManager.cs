using WeldaNor.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WeldaNor.Business.ARManagement
{
    /// <summary>
    /// Manages AR (Accounts Receivable) calculations and aging analysis
    /// Aging categories: Current, 30, 60, and 90+ days
    /// </summary>
    public static class ARManager
    {
        /// <summary>
        /// Calculates ES AR current balances for records whose total balance is zero or positive
        /// Contract balance and estimated insurance are added to the current aging amount
        /// </summary>
        /// <param name="arList">List of AR records to process</param>
        /// <returns>Aggregated AR summary with aging breakdowns</returns>
        public static List<ArDTO> CalculateESArCurrent(List<ArDTO> arList)
        {
            try
            {
                // With an empty list the result is still one record, with OfficeID Guid.Empty and
                // every bucket at zero. OfficeID is taken from the first record, so all records
                // are expected to belong to the same office.
                ArDTO currentAR = new ArDTO()
                {
                    OfficeID = arList.Any() ? arList.FirstOrDefault().OfficeID : Guid.Empty,
                    Aging0Amount = 0,
                    Aging30Amount = 0,
                    Aging60Amount = 0,
                    Aging90Amount = 0,
                };
                
                // A record counts as current when the sum of its aging amounts, ContractBalance
                // and EstInsurance is zero or more. CalculateESArCredit uses the opposite test, so
                // each record goes into exactly one of the two summaries.
                foreach (var ar in arList)
                {
                    var total = ar.Aging0Amount + ar.Aging30Amount + ar.Aging60Amount + ar.Aging90Amount + ar.ContractBalance + ar.EstInsurance;
                    if (total >= 0)
                    {
                        // ContractBalance and EstInsurance are added to the current bucket only.
                        // Example: aging 100/50/0/0, contract 20, est. insurance 30 adds 150 to
                        // Aging0 and 50 to Aging30.
                        currentAR.Aging0Amount = currentAR.Aging0Amount + (ar.Aging0Amount + ar.ContractBalance + ar.EstInsurance);
                        currentAR.Aging30Amount = currentAR.Aging30Amount + ar.Aging30Amount;
                        currentAR.Aging60Amount = currentAR.Aging60Amount + ar.Aging60Amount;
                        currentAR.Aging90Amount = currentAR.Aging90Amount + ar.Aging90Amount;
                    }
                }
                // A single summary record is always returned, wrapped in a list.
                return new List<ArDTO>() { currentAR };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Calculates OD AR current balances for records whose contract balance is zero or positive
        /// </summary>
        /// <param name="arList">List of AR records to process</param>
        /// <returns>Aggregated AR summary with aging breakdowns</returns>
        public static List<ArDTO> CalculateODArCurrent(List<ArDTO> arList)
        {
            try
            {
                ArDTO currentAR = new ArDTO()
                {
                    OfficeID = arList.Any() ? arList.FirstOrDefault().OfficeID : Guid.Empty,
                    Aging0Amount = 0,
                    Aging30Amount = 0,
                    Aging60Amount = 0,
                    Aging90Amount = 0,
                };
                foreach (var ar in arList)
                {
                    // Current and credit are split by the sign of ContractBalance alone, not by
                    // the aging total. ContractBalance is not added to any bucket here.
                    if (ar.ContractBalance >= 0)
                    {
                        currentAR.Aging0Amount = currentAR.Aging0Amount + ar.Aging0Amount;
                        currentAR.Aging30Amount = currentAR.Aging30Amount + ar.Aging30Amount;
                        currentAR.Aging60Amount = currentAR.Aging60Amount + ar.Aging60Amount;
                        currentAR.Aging90Amount = currentAR.Aging90Amount + ar.Aging90Amount;
                    }
                }
                return new List<ArDTO>() { currentAR };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Calculates ES AR credit balances for records whose total balance is negative
        /// Contract balance and estimated insurance are added to the current aging amount
        /// </summary>
        /// <param name="arList">List of AR records to process</param>
        /// <returns>Aggregated AR summary for negative balances with aging breakdowns</returns>
        public static List<ArDTO> CalculateESArCredit(List<ArDTO> arList)
        {
            try
            {
                ArDTO creditAR = new ArDTO()
                {
                    OfficeID = arList.Any() ? arList.FirstOrDefault().OfficeID : Guid.Empty,
                    Aging0Amount = 0,
                    Aging30Amount = 0,
                    Aging60Amount = 0,
                    Aging90Amount = 0,
                };
                
                // Mirror of CalculateESArCurrent: it takes only records whose combined total is
                // below zero and sums them with the same bucket rules. The result holds the net
                // credit split across buckets, so a single bucket can still be positive.
                foreach (var ar in arList)
                {
                    var total = ar.Aging0Amount + ar.Aging30Amount + ar.Aging60Amount + ar.Aging90Amount + ar.ContractBalance + ar.EstInsurance;
                    if (total < 0)
                    {
                        creditAR.Aging0Amount = creditAR.Aging0Amount + (ar.Aging0Amount + ar.ContractBalance + ar.EstInsurance);
                        creditAR.Aging30Amount = creditAR.Aging30Amount + ar.Aging30Amount;
                        creditAR.Aging60Amount = creditAR.Aging60Amount + ar.Aging60Amount;
                        creditAR.Aging90Amount = creditAR.Aging90Amount + ar.Aging90Amount;
                    }
                }
                return new List<ArDTO>() { creditAR };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Calculates OD AR credit balances from negative contract balances
        /// </summary>
        /// <param name="arList">List of AR records to process</param>
        /// <returns>AR credit summary with amounts assigned to Aging0Amount</returns>
        public static List<ArDTO> CalculateODArCredit(List<ArDTO> arList)
        {
            try
            {
                ArDTO creditAR = new ArDTO()
                {
                    OfficeID = arList.Any() ? arList.FirstOrDefault().OfficeID : Guid.Empty,
                    Aging0Amount = 0,
                    Aging30Amount = 0,
                    Aging60Amount = 0,
                    Aging90Amount = 0,
                };
                foreach (var ar in arList)
                {
                    // Only the negative ContractBalance is summed, and only into Aging0. The aging
                    // amounts of these records are left out, so Aging30, Aging60 and Aging90
                    // always stay zero.
                    if (ar.ContractBalance < 0)
                    {
                        creditAR.Aging0Amount = creditAR.Aging0Amount + ar.ContractBalance;
                    }
                }
                return new List<ArDTO>() { creditAR };
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Calculates insurance AR with date-based aging for claims awaiting reimbursement
        /// Assigns aging categories based on days since claim was sent to insurance
        /// Aging categories: Current (0-30), 30, 60, 90+ days
        /// </summary>
        /// <param name="claimList">List of claims awaiting reimbursement</param>
        /// <returns>Insurance AR summary with date-based aging assignment</returns>
        public static List<ArDTO> CalculateDXandODArInsurance(List<ClaimDTO> claimList)
        {
            // Days are whole days since DateSent, measured against the current Eastern time, so
            // DateSent is assumed to be in Eastern time too. Example: sent 45 days and 6 hours ago
            // gives 45, which lands in Aging30Amount.
            try
            {
                DateTime estTime = Business.Support.CommonMethods.ConvertToEST(DateTime.UtcNow);
                // With no claims the result is one record with OfficeID Guid.Empty and every
                // bucket at zero, as in the other calculations.
                ArDTO insuranceAR = new ArDTO()
                {
                    OfficeID = claimList.Any() ? claimList.FirstOrDefault().OfficeID : Guid.Empty,
                    Aging0Amount = 0,
                    Aging30Amount = 0,
                    Aging60Amount = 0,
                    Aging90Amount = 0,
                };
                foreach (var claim in claimList)
                {
                    // A claim with no DateSent is left out of every bucket, so its Estimated
                    // amount is missing from the summary.
                    if (claim.DateSent != null) //Check if DateSent is available
                    {
                        var interval = estTime - claim.DateSent.Value;    //Get the time difference between current time and DateSent time
                        int days = interval.Days; //Get the number of days
                        // Buckets: 0-30 days to Aging0, 31-60 to Aging30, 61-90 to Aging60, 91 and
                        // up to Aging90. A DateSent in the future gives a negative day count,
                        // which falls into Aging0.
                        if (days < 31)
                        {
                            insuranceAR.Aging0Amount = insuranceAR.Aging0Amount + claim.Estimated;
                        }
                        else if (days > 30 && days < 61)
                        {
                            insuranceAR.Aging30Amount = insuranceAR.Aging30Amount + claim.Estimated;
                        }
                        else if (days > 60 && days < 91)
                        {
                            insuranceAR.Aging60Amount = insuranceAR.Aging60Amount + claim.Estimated;
                        }
                        else if (days > 90)
                        {
                            insuranceAR.Aging90Amount = insuranceAR.Aging90Amount + claim.Estimated;
                        }
                    }
                }
                return new List<ArDTO>() { insuranceAR };
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
