/*
 * Reads the "Secret" configuration value on each request and stores it in HttpContext.Items under
 * "Secret" for later handlers. It then passes control to the next middleware.
 */
using System;
using System.Threading.Tasks;
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

namespace Melrinix.X.Schreiber.FullOnCore.Middlewares
{
    public class ServiceSecretInjectorMiddleware
    {
        private readonly RequestDelegate _next;

        public ServiceSecretInjectorMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context, IConfiguration configuration)
        {
            // If the key is absent, GetValue returns null and the item is stored as null.
            context.Items["Secret"] = configuration.GetValue<string>("Secret");

            await _next(context);
        }
    }
}
