/*
 * Starts the server: Velopack handles its startup hooks first, SignalR uses JSON that includes
 * fields and writes SemanticVersion as a string, AppDbContext and the Shared service classes are
 * registered, pending migrations run, and then ApiHub serves at /apihub.
 */
using Microsoft.EntityFrameworkCore;
using Server.Hubs;
using Shared.Common.Network;
using Shared.Data.DbContexts;
using Velopack;

VelopackApp.Build().Run();

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddSignalR().AddJsonProtocol(options =>
{
	options.PayloadSerializerOptions.IncludeFields = true;
	options.PayloadSerializerOptions.Converters.Add(new SemanticVersionJsonConverter());
});
builder.Services.AddDbContext<AppDbContext>((services, options) =>
{
	var configuration = services.GetRequiredService<IConfiguration>();
	var provider = configuration["DatabaseProvider"];
	// The DatabaseProvider setting also names the connection string. Unset uses "SqlServer" on SQL
	// Server, "Sqlite" uses SQLite, and any other value uses SQL Server with that name; both
	// providers load migrations from Migrations.SqlServer.
	var connectionString = configuration.GetConnectionString(provider ?? "SqlServer");
	if (provider == "Sqlite")
		options.UseSqlite(connectionString, sqlite => sqlite.MigrationsAssembly("Migrations.SqlServer"));
	else
		options.UseSqlServer(connectionString, sqlServer => sqlServer.MigrationsAssembly("Migrations.SqlServer"));
});

// Every service of the Shared assembly, scoped, as itself and as each of its interfaces
foreach (var type in typeof(AppDbContext).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.Name.EndsWith("Service")))
{
	builder.Services.AddScoped(type);
	// Each interface resolves to the concrete registration, so one instance serves both within a
	// scope.
	foreach (var contract in type.GetInterfaces().Where(i => !i.IsGenericType))
		builder.Services.AddScoped(contract, services => services.GetRequiredService(type));
}

var app = builder.Build();

using (var scope = app.Services.CreateScope())
	scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.Migrate();

app.MapHub<ApiHub>("/apihub");

app.Run();
