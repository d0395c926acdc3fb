/*
 * Exception type that payment sending raises, carrying only a message.
 */
using System;

namespace SendPmt
{
    public class SendPmtException : ApplicationException {

        #region Public Methods

        public SendPmtException(string message) : base(message) {
        }

        #endregion
    }
}
