/*
 * EF Core context that exposes one set per entity and configures the model. Model building bounds
 * the ReportFile string key and seeds eight document types with fixed ids and timestamps. Both
 * SaveChanges overrides run StampChanges before saving, so added or modified BaseEntity rows get
 * their UTC timestamps in one place. In EF Core the parameterless SaveChanges and the token-only
 * SaveChangesAsync route through these overloads.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;

namespace Shared.Data.DbContexts
{
	public class AppDbContext : DbContext
	{
		public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
		{
		}

		public DbSet<ActivityStatus> ActivityStatuses { get; set; }
		public DbSet<BOM> BOMs { get; set; }
		public DbSet<Company> Companies { get; set; }
		public DbSet<Country> Countries { get; set; }
		public DbSet<Customer> Customers { get; set; }
		public DbSet<Document> Documents { get; set; }
		public DbSet<DocumentLine> DocumentLines { get; set; }
		public DbSet<DocumentLineAllocation> DocumentLineAllocations { get; set; }
		public DbSet<DocumentStatus> DocumentStatuses { get; set; }
		public DbSet<DocumentType> DocumentTypes { get; set; }
		public DbSet<DocumentTypeDocumentStatusMapping> DocumentTypeDocumentStatusMappings { get; set; }
		public DbSet<Driver> Drivers { get; set; }
		public DbSet<EggGrade> EggGrades { get; set; }
		public DbSet<EggGrader> EggGraders { get; set; }
		public DbSet<EggGraderProductionSystemMapping> EggGraderProductionSystemMappings { get; set; }
		public DbSet<EggGraderType> EggGraderTypes { get; set; }
		public DbSet<EggProductionSystem> EggProductionSystems { get; set; }
		public DbSet<EggSize> EggSizes { get; set; }
		public DbSet<Employee> Employees { get; set; }
		public DbSet<HandlingUnit> HandlingUnits { get; set; }
		public DbSet<HandlingUnitType> HandlingUnitTypes { get; set; }
		public DbSet<Location> Locations { get; set; }
		public DbSet<LocationType> LocationTypes { get; set; }
		public DbSet<Lot> Lots { get; set; }
		public DbSet<LotType> LotTypes { get; set; }
		public DbSet<Product> Products { get; set; }
		public DbSet<ProductCategory> ProductCategories { get; set; }
		public DbSet<ProductEggSizeMapping> ProductEggSizeMappings { get; set; }
		public DbSet<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMappings { get; set; }
		public DbSet<ProductionState> ProductionStates { get; set; }
		public DbSet<ProductType> ProductTypes { get; set; }
		public DbSet<ReportFile> ReportFiles { get; set; }
		public DbSet<Series> Series { get; set; }
		public DbSet<Supplier> Suppliers { get; set; }
		public DbSet<Terminal> Terminals { get; set; }
		public DbSet<TerminalScreen> TerminalScreens { get; set; }
		public DbSet<TerminalTemplate> TerminalTemplates { get; set; }
		public DbSet<TerminalTemplateScreen> TerminalTemplateScreens { get; set; }
		public DbSet<UOM> UOMs { get; set; }
		public DbSet<UOMCategory> UOMCategories { get; set; }
		public DbSet<User> Users { get; set; }
		public DbSet<Vehicle> Vehicles { get; set; }

		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			// ReportFile keys on a string rather than BaseEntity's Guid, so its key length is set
			// explicitly here.
			modelBuilder.Entity<ReportFile>().Property(x => x.Id).HasMaxLength(450);

			// HasData seed values must stay constant, or each new migration would see the seeded
			// rows as changed.
			var seededAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc);
			// Each code's position gives its id and its Name: "EC" at index 0 gets ...0001 and
			// "OP" at index 7 gets ...0008. The pattern holds only up to nine codes, since a
			// two-digit suffix would overflow the last Guid group.
			modelBuilder.Entity<DocumentType>().HasData(new[] { "EC", "RM", "GR", "GT", "RF", "EX", "MS", "OP" }.Select((code, i) => new DocumentType
			{
				Id = new Guid($"00000000-0000-0000-0000-00000000000{i + 1}"),
				Code = code,
				Name = code,
				CreatedAt = seededAt,
				UpdatedAt = seededAt
			}));
		}

		public override int SaveChanges(bool acceptAllChangesOnSuccess)
		{
			StampChanges();
			return base.SaveChanges(acceptAllChangesOnSuccess);
		}

		public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
		{
			StampChanges();
			return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
		}

		/// <summary>
		/// Stamps CreatedAt and UpdatedAt (UTC) on each entity that is added, and UpdatedAt on each that is changed.
		/// </summary>
		private void StampChanges()
		{
			// One timestamp serves the whole save, so an added entity's CreatedAt equals its
			// UpdatedAt and every entry in the batch matches.
			var now = DateTime.UtcNow;
			foreach (var entry in ChangeTracker.Entries<BaseEntity>())
			{
				// Only BaseEntity entries are visited, so ReportFile is untouched, and unchanged,
				// deleted and detached entries are skipped. For modified entries CreatedAt is
				// flagged unmodified, so whatever value the incoming entity carries does not
				// overwrite the stored one.
				if (entry.State == EntityState.Added)
					entry.Entity.CreatedAt = now;
				else if (entry.State == EntityState.Modified)
					entry.Property(x => x.CreatedAt).IsModified = false;
				else
					continue;
				entry.Entity.UpdatedAt = now;
			}
		}
	}
}
