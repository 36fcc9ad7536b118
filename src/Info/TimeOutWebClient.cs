/*
 * WebClient that gives every request a 2000 ms timeout, set as each request is created.
 */
using System;
using System.Net;

namespace CysaRex.Info
{
    public class TimeOutWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest w = base.GetWebRequest(uri);
            w.Timeout = 2000; // Time in Milliseconds

            return w;
        }
    }
}
