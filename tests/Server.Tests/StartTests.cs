/*
 * Checks database setup: starting the server migrates a fresh database and seeds the document
 * types, and the SQL Server migrations match the current model.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Server.Tests
{
	public class StartTests : HubTest
	{
		[Fact]
		public async Task The_start_migrates_a_new_database_to_the_model_with_the_document_types_seeded()
		{
			using var scope = _factory.Services.CreateScope();
			var context = scope.ServiceProvider.GetRequiredService<AppDbContext>();
			// Exactly two migrations are applied and no model change is pending, so any change to
			// the model needs a new migration before this passes.
			Assert.Equal(2, (await context.Database.GetAppliedMigrationsAsync()).Count());
			Assert.False(context.Database.HasPendingModelChanges());

			// Passing [null] sends one null argument rather than none.
			var types = await Call<List<DocumentType>>("DocumentType_GetAllAsync", [null]);
			// Sorting the codes makes the check independent of the order in which they are
			// returned.
			Assert.Equal(["EC", "EX", "GR", "GT", "MS", "OP", "RF", "RM"], types.Select(t => t.Code).Order());
		}

		[Fact]
		public void The_migrations_fit_the_model_on_SQL_Server()
		{
			// The connection string is never opened, because checking for pending changes and
			// generating the script both work from the model and the Migrations.SqlServer
			// assembly.
			var options = new DbContextOptionsBuilder<AppDbContext>().UseSqlServer("Server=localhost", o => o.MigrationsAssembly("Migrations.SqlServer")).Options;
			using var context = new AppDbContext(options);
			Assert.False(context.Database.HasPendingModelChanges());

			var script = context.GetService<IMigrator>().GenerateScript();
			// The script must show the SQL Server type used for string keys and the default that
			// MovesIncoming gets when it is added to an existing table.
			Assert.Contains("[Id] nvarchar(450) NOT NULL", script);
			Assert.Contains("ADD [MovesIncoming] bit NOT NULL DEFAULT CAST(0 AS bit)", script);
		}
	}
}
