/*
 * Configures and runs the web host: a PostgreSQL SchreiberDbContext, the Schreiber services and
 * controllers, then the Schreiber auth middlewares and the mapped controllers.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Melrinix.X.Common.Infrastructure.Data;
using Melrinix.X.Schreiber.FullOnCore.Data;
using Melrinix.X.Schreiber.FullOnCore.Extensions;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddDbContext<SchreiberDbContext>(o => o.UseNpgsql(builder.Configuration.GetConnectionString("Schreiber")));
// Resolving the registered context makes IDataAccessor the same scoped instance as
// SchreiberDbContext within a request.
builder.Services.AddScoped<IDataAccessor>(sp => sp.GetRequiredService<SchreiberDbContext>());
builder.Services.UseSchreiber();
builder.Services.AddControllers();

var app = builder.Build();
app.AddSchreiberAuthMiddlewares();
app.MapControllers();
app.Run();
