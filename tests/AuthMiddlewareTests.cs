/*
 * Runs the Schreiber auth middlewares in front of a handler that records the context it receives,
 * checking that missing or wrong Basic tokens get 401 without reaching it while the configured
 * token reaches it with the user and Secret set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Melrinix.X.Schreiber.FullOnCore.Extensions;
using Xunit;

namespace Melrinix.X.Schreiber.FullOnCore.Tests
{
    public class AuthMiddlewareTests
    {
        [Fact]
        public async Task OnlyTheRightToken_ReachesTheEndpoint_WithTheUserAndTheSecret()
        {
            var token = Convert.ToBase64String(Encoding.UTF8.GetBytes("alice:password"));
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["BasicToken"] = token, ["Secret"] = "s3cret" }).Build();
            var services = new ServiceCollection().AddSingleton<IConfiguration>(configuration).BuildServiceProvider();
            HttpContext? reached = null;
            var app = new ApplicationBuilder(services).AddSchreiberAuthMiddlewares();
            app.Run(c => { reached = c; return Task.CompletedTask; });
            var pipeline = app.Build();

            async Task<HttpContext> Send(string? authorization)
            {
                // RequestServices is needed because the token middleware resolves IConfiguration
                // for its Invoke parameter from the request's services.
                var context = new DefaultHttpContext { RequestServices = services };
                context.Request.Headers.Authorization = authorization;
                await pipeline(context);
                return context;
            }

            Assert.Equal(401, (await Send(null)).Response.StatusCode);
            // A well-formed Basic header whose token differs from the configured one.
            Assert.Equal(401, (await Send("Basic d3Jvbmc6dG9rZW4=")).Response.StatusCode);
            Assert.Null(reached);

            // Assert.Same shows the handler got the very context that was sent.
            Assert.Same(await Send("Basic " + token), reached);
            Assert.Equal("alice", reached!.User.Identity!.Name);
            // The test expects one of the Schreiber middlewares to copy the Secret setting into
            // Items.
            Assert.Equal("s3cret", reached.Items["Secret"]);
        }
    }
}
