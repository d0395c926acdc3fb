/*
 * Turns newline-separated name=value lines into a URL-encoded form body and posts it to the live
 * or test gateway URL that the caller picks, returning the raw response text. SendPayment first
 * reshapes the input through HttpEncodingPostStrings, then writes the body as ASCII bytes and
 * reads the whole reply.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using System.Net;
using System.Text;

namespace SendPmt
{
    public class clsSendPmt {

        #region Member Data
        private const string LIVE_TRANSACTION_URL = "https://www.paymentsgateway.net/cgi-bin/postAuth.pl";
        private const string TEST_TRANSACTION_URL = "https://www.paymentsgateway.net/cgi-bin/posttest.pl";
        private const char POSTSTRING_DELIMINATOR = '\n';
        private const char EQUAL_SIGN = '=';

        #endregion
        #region Public Methods

        public clsSendPmt() {
        }

        /// <summary>
        /// A line with exactly one '=' and a nonblank name becomes the trimmed name plus the
        /// URL-encoded trimmed value. A bare nonblank name is kept untrimmed, and any other line
        /// stays as is. Example: "a=1 2\nb=x" gives "a=1+2&amp;b=x&amp;".
        /// </summary>
        private string HttpEncodingPostStrings(string strPost)
        {
            string[] arrVariables = strPost.Split(POSTSTRING_DELIMINATOR);
            string[] arrPair;
            for (int i = 0; i < arrVariables.Length; i++)
            {
                arrPair = arrVariables[i].Split(EQUAL_SIGN);
                if (arrPair.Length == 2 && arrPair[0].Trim().Length > 0)
                    arrVariables[i] = arrPair[0].Trim() + "=" + HttpUtility.UrlEncode(arrPair[1].Trim());
                else if (arrPair.Length == 1 && arrPair[0].Trim().Length > 0)
                    arrVariables[i] = arrPair[0];
            }
            // The result always ends with '&'; empty input yields just "&".
            strPost = string.Join("&", arrVariables).Trim() + "&";
            return strPost;
        }

        /// <summary>
        /// this method will encode all DATA in the POST string
        /// </summary>
        public string SendPayment(string strPost, string testRun) {
            string strResponse;
            Stream stream = null;

            strPost = HttpEncodingPostStrings(strPost);

            HttpWebRequest request;

            // The mode match ignores case and surrounding spaces. Any other value returns a marker
            // string instead of throwing, so callers must check for it.
            if (testRun.Trim().ToLower() == "live")
            {
                request = (HttpWebRequest)WebRequest.Create(LIVE_TRANSACTION_URL);
            }
            else if (testRun.Trim().ToLower() == "test")
            {
                request = (HttpWebRequest)WebRequest.Create(TEST_TRANSACTION_URL);
            }
            else
            {
                return "test or live?";
            }
            if (request == null) {
                throw new SendPmtException("Can not create request Object!");
            }

            byte[] byteArray = Encoding.ASCII.GetBytes(strPost);

            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // With write buffering off, ContentLength must be set before the request stream is
            // opened, so it is taken from the encoded byte count.
            request.AllowWriteStreamBuffering = false;
            request.ContentLength = byteArray.Length;
            try
            {
                stream = request.GetRequestStream();
                stream.Write(byteArray, 0, byteArray.Length);
            }
            catch (Exception)
            {
                // Any failure opening or writing the stream becomes a SendPmtException with a
                // fixed message, and the finally block still closes the stream.
                throw new SendPmtException("stream error!");
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            // Errors thrown by GetResponse are not caught here and reach the caller unchanged.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            if (response == null) {
                throw new SendPmtException("Can not get response from resource!");
            }

            using (StreamReader sr = new StreamReader(response.GetResponseStream())) {
                strResponse = sr.ReadToEnd();
                sr.Close();
            }
            return strResponse;
            
        }
        #endregion
    }
}
