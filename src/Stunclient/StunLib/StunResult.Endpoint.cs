/*
 * Declares a private IPEndPoint field on the partial StunResult class.
 */
using System.Net;

namespace ObroNo.Stunclient.StunLib
{
    public partial class StunResult
    {
        private IPEndPoint Publicendpoint;
    }
}
