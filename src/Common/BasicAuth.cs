/*
 * Returns the Authorization header's text after a case-sensitive "Basic " prefix, or null when the
 * header is absent or uses another scheme.
 */
using Microsoft.AspNetCore.Http;

namespace Melrinix.X.Common.RESTAPI.Auth
{
    public static class BasicAuth
    {
        public static string? GetToken(HttpRequest request)
        {
            string? header = request.Headers.Authorization;
            return header != null && header.StartsWith("Basic ") ? header.Substring(6) : null;
        }
    }
}
