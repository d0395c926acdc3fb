/*
 * Declares the service contract and its response shapes. A caller sets Authentication and options
 * on an ITPro3Service, then sends one or more functions in a single call, either synchronously or
 * as a Task. The call returns an IResponse whose results can be looked up by ref name. The
 * Request-based overloads are marked obsolete in favour of the params overloads.
 */
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Net;
using System.Xml.Linq;
using System;
using TPro3API.Authentication;
using TPro3API.Functions;
using System.Threading.Tasks;

namespace TPro3API
{
    public interface IFunctionResult : IResponseObject, IRefObject, System.Collections.Generic.IEnumerable<RefObject>
    {
        ReadOnlyCollection<RefObject> Items { get; }
    }

    public interface IRefObject
    {
        string RefName { set; get; }
    }

    public interface IResponse : IResponseObject
    {
        string SessionId { get; }
        XDocument Xml { get; }
        /// <summary>
        /// Indexer keyed by ref name, returning one IFunctionResult.
        /// </summary>
        IFunctionResult this[string refname] { get; }
        ReadOnlyCollection<IFunctionResult> Content { get; }
    }

    public interface IResponseObject
    {
        bool IsSuccessful { get; }
        ReadOnlyCollection<Error> Errors { get; }
    }

    public interface ITPro3Service
    {
        IAuthentication Authentication { get; set; }
        bool ContinueOnFailure { get; set; }
        string DebugEmail { get; set; }
        XDocument Xml { get; }
        /// <summary>
        /// Set-only, so callers cannot read back which endpoint is in use.
        /// </summary>
        bool UseTestUri { set; }
        IResponse SendRequest(params IFunction[] functions);
        Task<IResponse> SendRequestAsync(params IFunction[] functions);

        [Obsolete("Will be removed in a later release. Use ITPro3Service.SendRequest(params IFunction[] functions")]
        IResponse SendRequest(Request request);

        [Obsolete("Will be removed in a later release. Use ITPro3Service.SendRequestAsync(params IFunction[] functions")]
        Task<IResponse> SendRequestAsync(Request request);
    }

    /// <summary>
    /// Has no access modifier, so it is internal to this assembly.
    /// </summary>
    interface IWebClient
    {
        HttpWebRequest Create(Uri endpoint);
        Task<HttpResponseMessage> PostAsync(Uri endpoint, HttpContent content);
    }
}
