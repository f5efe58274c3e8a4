/*
 * Sets each payment's PayType text in place, as an extension call such as
 * payments.FillPayments(types), with FillPayments looping over the list and the private
 * GetPaymentType turning each ID into text.
 */
using WeldaNor.DTO;
using System.Collections.Generic;

namespace WeldaNor.Business.PaymentManagement
{
    public static class PaymentManager
    {
        #region Public methods

        /// <summary>
        /// A null PayTypeID, or an ID missing from paymentTypes, yields "Unknown". Any exception
        /// passes through unchanged.
        /// </summary>
        public static void FillPayments(this List<PaymentDTO> payments, Dictionary<int, string> paymentTypes)
        {
            try
            {
                // Every payment's PayType is overwritten, even one that already held text.
                foreach (PaymentDTO payment in payments)
                {
                    // PayTypeID is nullable, so the int cast below is only reached once a value is
                    // present.
                    if (payment.PayTypeID != null)
                    {
                        payment.PayType = GetPaymentType(paymentTypes, (int)payment.PayTypeID);
                    }
                    else
                    {
                        payment.PayType = "Unknown";
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        #endregion

        #region Private methods

        private static string GetPaymentType(Dictionary<int, string> paymentTypes, int defPayID)
        {
            // ContainsKey guards the indexer, which would throw for a missing key; with types {1:
            // "Cash"}, ID 1 gives "Cash" while ID 7 falls to the else branch.
            if (paymentTypes.ContainsKey(defPayID))
            {
                return paymentTypes[defPayID];
            }
            else 
            {
                return "Unknown";
            }
        }
        #endregion
    }
}
