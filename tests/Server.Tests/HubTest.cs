/*
 * Each test instance runs the server in memory against its own temporary directory, pointing the
 * database, updates and permanent folders into it. It connects one client in InitializeAsync and
 * removes it all in DisposeAsync. The helpers invoke hub methods, build entities by name, await
 * broadcasts and seed rows directly.
 */
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Shared.Common.Network;
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Server.Tests
{
	/// <summary>
	/// The server on a fresh SQLite file, and a client connected to its hub.
	/// </summary>
	public abstract class HubTest : IAsyncLifetime
	{
		/// <summary>
		/// xUnit builds a new instance per test, so each test gets its own directory and database.
		/// </summary>
		protected readonly string _directory = Directory.CreateTempSubdirectory("server-tests").FullName;
		protected readonly WebApplicationFactory<Program> _factory;
		protected HubConnection _hub = null!;

		protected HubTest()
		{
			_factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder => builder
				.UseSetting("DatabaseProvider", "Sqlite")
				.UseSetting("ConnectionStrings:Sqlite", $"Data Source={Path.Join(_directory, "test.db")}")
				.UseSetting("UpdatesDirectory", Path.Join(_directory, "updates"))
				.UseSetting("PermanentDirectory", Path.Join(_directory, "permanent")));
		}

		public async Task InitializeAsync()
		{
			_hub = await ConnectAsync();
		}

		public async Task DisposeAsync()
		{
			// Client first, then server; clearing the SQLite pools releases connections that could
			// keep test.db open and make the delete fail.
			await _hub.DisposeAsync();
			await _factory.DisposeAsync();
			SqliteConnection.ClearAllPools();
			Directory.Delete(_directory, true);
		}

		protected async Task<HubConnection> ConnectAsync()
		{
			var connection = new HubConnectionBuilder()
				.WithUrl(new Uri(_factory.Server.BaseAddress, "apihub"), options =>
				{
					options.Transports = HttpTransportType.WebSockets;
					// The in-memory test server has no real socket, so negotiation is skipped and
					// the WebSocket is opened through the test server's own client.
					options.SkipNegotiation = true;
					options.WebSocketFactory = async (context, token) => await _factory.Server.CreateWebSocketClient().ConnectAsync(context.Uri, token);
				})
				.AddJsonProtocol(options =>
				{
					// Needed for tuples such as (savedCount, deletedCount), whose values are
					// fields.
					options.PayloadSerializerOptions.IncludeFields = true;
					options.PayloadSerializerOptions.Converters.Add(new SemanticVersionJsonConverter());
				})
				.Build();
			await connection.StartAsync();
			return connection;
		}

		/// <summary>
		/// Always goes through _hub, the connection from InitializeAsync.
		/// </summary>
		protected Task<T> Call<T>(string method, params object?[] args) => _hub.InvokeCoreAsync<T>(method, args);

		protected static BaseEntity NewEntity(string region, Action<BaseEntity>? set = null)
		{
			// region must name a type in the Shared.Data.Entities namespace of BaseEntity's
			// assembly with a parameterless constructor; an unknown name throws.
			var entity = (BaseEntity)Activator.CreateInstance(typeof(BaseEntity).Assembly.GetType($"Shared.Data.Entities.{region}")!)!;
			entity.Id = Guid.NewGuid();
			set?.Invoke(entity);
			return entity;
		}

		/// <summary>
		/// Throws when the property doesn't exist.
		/// </summary>
		protected static void Set(object entity, string property, object? value) => entity.GetType().GetProperty(property)!.SetValue(entity, value);

		/// <summary>
		/// A task that ends when the client hears the callback.
		/// </summary>
		protected static Task<object?[]> Hear(HubConnection connection, string callback, params Type[] parameterTypes)
		{
			var heard = new TaskCompletionSource<object?[]>();
			connection.On(callback, parameterTypes, args =>
			{
				// TrySetResult keeps the first arguments and ignores later callbacks.
				heard.TrySetResult(args);
				return Task.CompletedTask;
			});
			// Fails with a timeout after 10 seconds; register before the call that triggers the
			// callback.
			return heard.Task.WaitAsync(TimeSpan.FromSeconds(10));
		}

		/// <summary>
		/// Puts rows straight into the database, for what the hub has no call that writes.
		/// </summary>
		protected async Task Arrange(params object[] entities)
		{
			using var scope = _factory.Services.CreateScope();
			var context = scope.ServiceProvider.GetRequiredService<AppDbContext>();
			// AddRange picks each row's set from its runtime type.
			context.AddRange(entities);
			await context.SaveChangesAsync();
		}
	}
}
