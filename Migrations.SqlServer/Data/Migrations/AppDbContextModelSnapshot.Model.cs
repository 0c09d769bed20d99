/*
 * Describes the database model for Entity Framework Core by entity name: each entity's properties,
 * key and table, the DocumentTypes seed rows, and the one relationship, from DocumentLines to
 * Documents. The static BuildModel has two callers: the snapshot override passes withMovesColumns
 * true, and InitialMigration.BuildTargetModel passes false, so the two models differ only in the
 * three bool columns of the mapping entity. Every entity but ReportFile goes through Entity, which
 * adds the shared Id, CreatedAt and UpdatedAt properties, the key and the table. The relationship
 * is set last, on entity types already registered.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
	[DbContext(typeof(AppDbContext))]
	partial class AppDbContextModelSnapshot
	{
		/// <summary>
		/// EF Core compares this snapshot with the current model when it scaffolds a migration;
		/// passing true keeps the three mapping columns in it, so the next scaffold does not add
		/// them again.
		/// </summary>
		protected override void BuildModel(ModelBuilder modelBuilder) => BuildModel(modelBuilder, withMovesColumns: true);

		/// <summary>
		/// The model; without the columns that AddMovesIncomingMovesOutgoingCanBeCanceledToDocumentTypeDocumentStatusMapping adds, it is the model of InitialMigration.
		/// </summary>
		internal static void BuildModel(ModelBuilder modelBuilder, bool withMovesColumns)
		{
			// Records the EF Core version as a model annotation.
			modelBuilder.HasAnnotation("ProductVersion", "10.0.15");

			// Each Entity call registers the type Shared.Data.Entities.{name} by its string name
			// and maps it to the given table, so the snapshot refers to no entity class; here
			// ActivityStatus gets Code and Name besides the shared columns.
			Entity(modelBuilder, "ActivityStatus", "ActivityStatuses", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "BOM", "BOMs", b =>
			{
				b.Property<Guid>("ComponentProductId");
				b.Property<Guid>("ProductId");
				b.Property<double>("Quantity");
			});

			Entity(modelBuilder, "Company", "Companies", b =>
			{
				b.Property<string>("Name");
				b.Property<string>("VatNumber");
			});

			Entity(modelBuilder, "Country", "Countries", b =>
			{
				b.Property<string>("Iso2");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "Customer", "Customers", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
				b.Property<string>("VatNumber");
			});

			// Only DocumentTypeId is a non-null Guid; the Guid? properties match the columns
			// InitialMigration creates with nullable: true, and none of them is tied to another
			// table by a foreign key in this model.
			Entity(modelBuilder, "Document", "Documents", b =>
			{
				b.Property<string>("Barcode");
				b.Property<Guid?>("CustomerId");
				b.Property<DateTime>("Date");
				b.Property<Guid?>("DestinationLocationId");
				b.Property<Guid?>("DocumentStatusId");
				b.Property<Guid>("DocumentTypeId");
				b.Property<Guid?>("OriginLocationId");
				b.Property<Guid?>("RelatedDocumentId");
				b.Property<Guid?>("SeriesId");
				b.Property<Guid?>("SupplierId");
			});

			Entity(modelBuilder, "DocumentLine", "DocumentLines", b =>
			{
				b.Property<Guid>("DocumentId");
				b.Property<Guid?>("LotId");
				b.Property<Guid>("ProductId");
				b.Property<double>("Quantity");
				// This index matches IX_DocumentLines_DocumentId from InitialMigration and covers
				// the DocumentId foreign key configured at the end of BuildModel.
				b.HasIndex("DocumentId");
			});

			Entity(modelBuilder, "DocumentLineAllocation", "DocumentLineAllocations", b =>
			{
				b.Property<Guid>("DocumentLineId");
				b.Property<Guid?>("HandlingUnitId");
				b.Property<double>("Quantity");
			});

			Entity(modelBuilder, "DocumentStatus", "DocumentStatuses", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "DocumentType", "DocumentTypes", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
				// The eight seed rows must match, value for value, the InsertData rows in
				// InitialMigration.Up, since EF Core diffs seed data between snapshot and model
				// and would scaffold updates for any change. The timestamps are fixed UTC
				// constants rather than the current time, so the seed stays the same on every
				// build of the model.
				b.HasData(
					new { Id = new Guid("00000000-0000-0000-0000-000000000001"), Code = "EC", CreatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), Name = "EC", UpdatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					new { Id = new Guid("00000000-0000-0000-0000-000000000002"), Code = "RM", CreatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), Name = "RM", UpdatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					new { Id = new Guid("00000000-0000-0000-0000-000000000003"), Code = "GR", CreatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), Name = "GR", UpdatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					new { Id = new Guid("00000000-0000-0000-0000-000000000004"), Code = "GT", CreatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), Name = "GT", UpdatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					new { Id = new Guid("00000000-0000-0000-0000-000000000005"), Code = "RF", CreatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), Name = "RF", UpdatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					new { Id = new Guid("00000000-0000-0000-0000-000000000006"), Code = "EX", CreatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), Name = "EX", UpdatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					new { Id = new Guid("00000000-0000-0000-0000-000000000007"), Code = "MS", CreatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), Name = "MS", UpdatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					new { Id = new Guid("00000000-0000-0000-0000-000000000008"), Code = "OP", CreatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), Name = "OP", UpdatedAt = new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) });
			});

			Entity(modelBuilder, "DocumentTypeDocumentStatusMapping", "DocumentTypeDocumentStatusMappings", b =>
			{
				b.Property<Guid>("DocumentStatusId");
				b.Property<Guid>("DocumentTypeId");
				if (withMovesColumns)
				{
					b.Property<bool>("CanBeCanceled");
					b.Property<bool>("MovesIncoming");
					b.Property<bool>("MovesOutgoing");
				}
			});

			Entity(modelBuilder, "Driver", "Drivers", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "EggGrade", "EggGrades", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "EggGrader", "EggGraders", b =>
			{
				b.Property<string>("Code");
				b.Property<Guid?>("EggGraderTypeId");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "EggGraderProductionSystemMapping", "EggGraderProductionSystemMappings", b =>
			{
				b.Property<Guid>("EggGraderId");
				b.Property<Guid>("EggProductionSystemId");
			});

			Entity(modelBuilder, "EggGraderType", "EggGraderTypes", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "EggProductionSystem", "EggProductionSystems", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "EggSize", "EggSizes", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "Employee", "Employees", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "HandlingUnit", "HandlingUnits", b =>
			{
				b.Property<Guid?>("HandlingUnitTypeId");
				b.Property<Guid?>("LocationId");
				b.Property<Guid?>("LotId");
				b.Property<Guid?>("ProductId");
				b.Property<double>("Quantity");
			});

			Entity(modelBuilder, "HandlingUnitType", "HandlingUnitTypes", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "Location", "Locations", b =>
			{
				b.Property<Guid?>("BuildingId");
				b.Property<string>("Code");
				b.Property<Guid?>("EggProductionSystemId");
				b.Property<Guid?>("LocationTypeId");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "LocationType", "LocationTypes", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "Lot", "Lots", b =>
			{
				b.Property<string>("Code");
				b.Property<Guid?>("LotTypeId");
				b.Property<Guid?>("ProductId");
			});

			Entity(modelBuilder, "LotType", "LotTypes", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "Product", "Products", b =>
			{
				b.Property<string>("GTIN");
				b.Property<string>("Name");
				b.Property<Guid?>("ProductCategoryId");
				b.Property<Guid?>("ProductTypeId");
				b.Property<string>("Reference");
				b.Property<Guid?>("SupplierId");
				b.Property<string>("SupplierReference");
			});

			Entity(modelBuilder, "ProductCategory", "ProductCategories", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "ProductEggSizeMapping", "ProductEggSizeMappings", b =>
			{
				b.Property<Guid>("EggSizeId");
				b.Property<Guid>("ProductId");
			});

			Entity(modelBuilder, "ProductHandlingUnitTypeMapping", "ProductHandlingUnitTypeMappings", b =>
			{
				b.Property<Guid>("HandlingUnitTypeId");
				b.Property<Guid>("ProductId");
			});

			Entity(modelBuilder, "ProductType", "ProductTypes", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "ProductionState", "ProductionStates", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "Series", "Series", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "Supplier", "Suppliers", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "Terminal", "Terminals", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
				b.Property<Guid?>("TerminalTemplateId");
			});

			Entity(modelBuilder, "TerminalScreen", "TerminalScreens", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "TerminalTemplate", "TerminalTemplates", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "TerminalTemplateScreen", "TerminalTemplateScreens", b =>
			{
				b.Property<Guid>("TerminalScreenId");
				b.Property<Guid>("TerminalTemplateId");
			});

			Entity(modelBuilder, "UOM", "UOMs", b =>
			{
				b.Property<string>("Code");
				b.Property<string>("Name");
				b.Property<Guid?>("UOMCategoryId");
			});

			Entity(modelBuilder, "UOMCategory", "UOMCategories", b =>
			{
				b.Property<string>("Name");
			});

			Entity(modelBuilder, "User", "Users", b =>
			{
				b.Property<string>("PasswordHash");
				b.Property<string>("PinCode");
				b.Property<string>("Username");
			});

			Entity(modelBuilder, "Vehicle", "Vehicles", b =>
			{
				b.Property<string>("LicensePlate");
			});

			// ReportFile is described without Entity because its shape differs: its key is a
			// string Id of at most 450 characters, with no CreatedAt and no generated key value,
			// matching the ReportFiles table in InitialMigration.
			modelBuilder.Entity("Shared.Data.Entities.ReportFile", b =>
			{
				b.Property<string>("Id")
					.HasMaxLength(450);
				b.Property<byte[]>("Content");
				b.Property<string>("Name");
				b.Property<string>("TypeId");
				b.Property<DateTime>("UpdatedAt");
				b.HasKey("Id");
				b.ToTable("ReportFiles");
			});

			// Calling Entity with the full name again reopens the DocumentLine type registered
			// above rather than adding a new one. The null navigation means DocumentLine holds no
			// reference to its Document. Deleting a Document cascades to its lines, and IsRequired
			// matches the non-null DocumentId, as FK_DocumentLines_Documents_DocumentId does in
			// InitialMigration.
			modelBuilder.Entity("Shared.Data.Entities.DocumentLine", b =>
			{
				b.HasOne("Shared.Data.Entities.Document", null)
					.WithMany("DocumentLines")
					.HasForeignKey("DocumentId")
					.OnDelete(DeleteBehavior.Cascade)
					.IsRequired();
			});

			// Declares DocumentLines as a navigation on Document, the collection side of the
			// relationship just configured.
			modelBuilder.Entity("Shared.Data.Entities.Document", b => b.Navigation("DocumentLines"));
		}

		/// <summary>
		/// Describes an entity: its Id key, CreatedAt and UpdatedAt beside what the build action adds.
		/// </summary>
		private static void Entity(ModelBuilder modelBuilder, string name, string table, Action<EntityTypeBuilder> buildAction)
		{
			// The name is prefixed with the entity namespace, so callers pass bare names such as
			// "Series"; ValueGeneratedOnAdd lets EF Core supply the Guid key when an added entity
			// has none.
			modelBuilder.Entity($"Shared.Data.Entities.{name}", b =>
			{
				b.Property<Guid>("Id")
					.ValueGeneratedOnAdd();
				b.Property<DateTime>("CreatedAt");
				b.Property<DateTime>("UpdatedAt");
				// The build action runs after Id, CreatedAt and UpdatedAt are declared, so its
				// properties, indexes and seed rows can use them, as the DocumentType seed rows
				// do.
				buildAction(b);
				b.HasKey("Id");
				b.ToTable(table);
			});
		}
	}
}
