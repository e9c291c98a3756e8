/*
 * When a Basic token is present, sets the request user from it; either way the request continues
 * down the pipeline.
 */
using System;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Melrinix.X.Common.RESTAPI.Auth;

namespace Melrinix.X.Common.RESTAPI.Middlewares
{
    public class UserInjectorMiddleware
    {
        private readonly RequestDelegate _next;

        public UserInjectorMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var token = BasicAuth.GetToken(context.Request);
            if (token != null)
            {
                // The name is the decoded text before the first colon, so "alice:password" yields
                // "alice"; a token that is not Base64 makes FromBase64String throw.
                var user = Encoding.UTF8.GetString(Convert.FromBase64String(token)).Split(':')[0];
                context.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, user) }, "Basic"));
            }

            await _next(context);
        }
    }
}
