using System;
namespace TPro3API
{
    /// <summary>
    /// Error object that is returned on a failure in the response
    /// recieved from the TPro3 web service
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Gets the error number
        /// </summary>
        public String Number { get; private set; }

        /// <summary>
        /// Gets the error description
        /// </summary>
        public String Description { get; private set; }

        /// <summary>
        /// Constructor for the Error Object
        /// </summary>
        public Error() 
        {
            // Defaults are empty strings, so Number and Description can be read without null
            // checks.
            Number = "";
            Description = "";            
        }        

        /// <summary>
        /// Constructor for the Error Object
        /// </summary>
        /// <param name="number">string with the Error Number</param>
        /// <param name="description">string with the Error Description</param>
        public Error(string number, string description)
        {
            Number = number;
            Description = description;
        }    

        public override string ToString()
        {
            // Produces "number: description", for example "001.101: Unknown Exception: timeout".
            return string.Format("{0}: {1}", Number, Description);
        }   
    }
}
