/*
 * Registers the raw event repository and service as scoped dependencies. Each is added only if no
 * registration for its interface exists yet. A host can register its own implementation before
 * calling UseSchreiber and keep it, and a second call adds nothing.
 */
using System.Linq;
using System.Security.Claims;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Melrinix.X.Common.RESTAPI.Auth;
using Melrinix.X.Common.RESTAPI.Middlewares;
using Melrinix.X.Schreiber.FullOnCore.Repositories;
using Melrinix.X.Schreiber.FullOnCore.Services;
using Melrinix.X.Schreiber.FullOnCore.Middlewares;

namespace Melrinix.X.Schreiber.FullOnCore.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection UseSchreiber(this IServiceCollection services)
        {
            // The check matches on ServiceType alone, so any existing registration of the
            // interface, whatever its lifetime or implementation, blocks this one.
            if (!services.Any(x => x.ServiceType == typeof(IRawEventRepository)))
            {
                services.AddScoped<IRawEventRepository, RawEventRepository>();
            }

            if (!services.Any(x => x.ServiceType == typeof(IRawEventService)))
            {
                services.AddScoped<IRawEventService, RawEventService>();
            }
            return services;
        }
    }
}
