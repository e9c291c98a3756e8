/*
 * Adds BasicTokenMiddleware, UserInjectorMiddleware and ServiceSecretInjectorMiddleware to the
 * pipeline in that order. ASP.NET Core runs them on each request in the same order, so the secret
 * is stored after the first two have run.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Melrinix.X.Schreiber.FullOnCore.Extensions
{
    public static class ApplicationBuilderExtensions
    {
        public static IApplicationBuilder AddSchreiberAuthMiddlewares(this IApplicationBuilder applicationBuilder)
        {
            return applicationBuilder
                .UseMiddleware<Melrinix.X.Common.RESTAPI.Middlewares.BasicTokenMiddleware>()
                .UseMiddleware<Melrinix.X.Common.RESTAPI.Middlewares.UserInjectorMiddleware>()
                .UseMiddleware<Melrinix.X.Schreiber.FullOnCore.Middlewares.ServiceSecretInjectorMiddleware>();
        }
        
    }
}
