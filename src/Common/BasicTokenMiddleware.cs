/*
 * Lets a request through only when its Basic token equals the configured BasicToken value;
 * otherwise it ends the pipeline with an empty 401 response.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Melrinix.X.Common.RESTAPI.Auth;

namespace Melrinix.X.Common.RESTAPI.Middlewares
{
    public class BasicTokenMiddleware
    {
        private readonly RequestDelegate _next;

        public BasicTokenMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context, IConfiguration configuration)
        {
            var token = BasicAuth.GetToken(context.Request);
            // The null check also stops a request without a token when BasicToken is unset, where
            // the comparison alone would let it pass.
            if (token == null || token != configuration.GetValue<string>("BasicToken"))
            {
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                return;
            }

            await _next(context);
        }
    }
}
