/*
 * Default IWebClient: Create makes a new HttpWebRequest for the synchronous path, and PostAsync
 * forwards to one HttpClient per instance, reused across every call.
 */
using System;
using System.Net;

namespace TPro3API
{
    internal class WebClient : IWebClient
    {
        System.Net.Http.HttpClient _client = new System.Net.Http.HttpClient();
        public System.Net.HttpWebRequest Create(Uri endpoint)
        {
            return (HttpWebRequest)WebRequest.Create(endpoint);
        }

        public async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostAsync(Uri endpoint, System.Net.Http.HttpContent content)
        {
            return await _client.PostAsync(endpoint, content);
        }
    }
}
