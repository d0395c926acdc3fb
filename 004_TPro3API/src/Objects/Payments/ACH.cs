/*
 * Carries bank payment details: SEC code, account kind, an optional single or recurring flag, and
 * holder, account, routing, bank and check numbers. Every property has a private getter, so
 * outside code can set the values but not read them back.
 */
using TPro3API.Objects;

namespace TPro3API.Objects.Payments
{
    public sealed class ACH : IPaymentMethod
    {
        #region Enums

        public enum SecCodeType
        {
            CCD, PPD, WEB, POP, TEL
        }

        public enum CheckOrSavingsType
        {
            Checking, Savings, GeneralLedger
        }

        public enum PaymentType
        {
            Single, Recurring
        }
        #endregion

        #region Properties
        public SecCodeType SecCode { private get; set; }
        public CheckOrSavingsType CheckOrSavingsIndicator { private get; set; }
        /// <summary>
        /// Unlike this nullable flag, SecCode and CheckOrSavingsIndicator are never unset; they
        /// default to their first members, CCD and Checking.
        /// </summary>
        public PaymentType? PaymentTypeIndicator { private get; set; }

        public Field<string> AccountHolder { private get; set; }
        public Field<string> AccountNumber { private get; set; }
        public Field<string> RoutingNumber { private get; set; }
        public Field<string> BankNumber { private get; set; }
        public Field<string> CheckNumber { private get; set; }
        #endregion
    }
}
