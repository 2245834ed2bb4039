/*
 * Extends WebClient so each request's timeout is the Timeout value converted from seconds to
 * milliseconds.
 */
using System;
using System.Net;

namespace ObroNo.Uplauncher.Web
{
    partial class WebConnection : WebClient
    {
        protected override WebRequest GetWebRequest(Uri Address)
        {
            var request = base.GetWebRequest(Address);
            request.Timeout = Timeout * 1000;
            return request;
        }
    }
}
