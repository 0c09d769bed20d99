/*
 * Creates the first schema: forty-two tables, one index, one foreign key and the DocumentTypes
 * seed rows; Down drops every table it created. Most tables come from CreateTable, which puts the
 * shared Id, CreatedAt and UpdatedAt columns and a PK_{name} primary key in front of the columns
 * given to it. DocumentLines and ReportFiles are created directly because their constraints or key
 * differ. BuildTargetModel reuses AppDbContextModelSnapshot.BuildModel with withMovesColumns
 * false, so this migration's model is the snapshot minus the three mapping columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
	public partial class InitialMigration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Each helper call yields one table whose columns are Id, CreatedAt and UpdatedAt
			// followed by the listed ones; for ActivityStatuses that is Id, CreatedAt, UpdatedAt,
			// Code, Name, with primary key PK_ActivityStatuses on Id.
			CreateTable(migrationBuilder, "ActivityStatuses", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			// Non-null Guid columns such as these two product ids appear as Guid in the snapshot,
			// and nullable ones as Guid?.
			CreateTable(migrationBuilder, "BOMs", table => new
			{
				ProductId = table.Column<Guid>(nullable: false),
				ComponentProductId = table.Column<Guid>(nullable: false),
				Quantity = table.Column<double>(nullable: false)
			});

			CreateTable(migrationBuilder, "Companies", table => new
			{
				Name = table.Column<string>(nullable: true),
				VatNumber = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Countries", table => new
			{
				Iso2 = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Customers", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true),
				VatNumber = table.Column<string>(nullable: true)
			});

			// No foreign key is declared here, so DocumentLineId is a plain non-null column that
			// the database does not check against DocumentLines.
			CreateTable(migrationBuilder, "DocumentLineAllocations", table => new
			{
				DocumentLineId = table.Column<Guid>(nullable: false),
				HandlingUnitId = table.Column<Guid>(nullable: true),
				Quantity = table.Column<double>(nullable: false)
			});

			CreateTable(migrationBuilder, "DocumentStatuses", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			// The mapping table starts with its two ids only; MovesIncoming, MovesOutgoing and
			// CanBeCanceled are added by another migration.
			CreateTable(migrationBuilder, "DocumentTypeDocumentStatusMappings", table => new
			{
				DocumentTypeId = table.Column<Guid>(nullable: false),
				DocumentStatusId = table.Column<Guid>(nullable: false)
			});

			// The seed rows for this table are inserted at the end of Up, once the table exists.
			CreateTable(migrationBuilder, "DocumentTypes", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			// Documents has to exist before DocumentLines, whose foreign key references its Id;
			// its own Guid columns carry no constraint, so nothing in Up orders them against other
			// tables.
			CreateTable(migrationBuilder, "Documents", table => new
			{
				DocumentTypeId = table.Column<Guid>(nullable: false),
				SeriesId = table.Column<Guid>(nullable: true),
				DocumentStatusId = table.Column<Guid>(nullable: true),
				SupplierId = table.Column<Guid>(nullable: true),
				CustomerId = table.Column<Guid>(nullable: true),
				OriginLocationId = table.Column<Guid>(nullable: true),
				DestinationLocationId = table.Column<Guid>(nullable: true),
				RelatedDocumentId = table.Column<Guid>(nullable: true),
				Date = table.Column<DateTime>(nullable: false),
				Barcode = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Drivers", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "EggGraderProductionSystemMappings", table => new
			{
				EggGraderId = table.Column<Guid>(nullable: false),
				EggProductionSystemId = table.Column<Guid>(nullable: false)
			});

			CreateTable(migrationBuilder, "EggGraderTypes", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "EggGraders", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true),
				EggGraderTypeId = table.Column<Guid>(nullable: true)
			});

			CreateTable(migrationBuilder, "EggGrades", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "EggProductionSystems", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "EggSizes", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Employees", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "HandlingUnitTypes", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "HandlingUnits", table => new
			{
				HandlingUnitTypeId = table.Column<Guid>(nullable: true),
				ProductId = table.Column<Guid>(nullable: true),
				LotId = table.Column<Guid>(nullable: true),
				LocationId = table.Column<Guid>(nullable: true),
				Quantity = table.Column<double>(nullable: false)
			});

			CreateTable(migrationBuilder, "LocationTypes", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Locations", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true),
				LocationTypeId = table.Column<Guid>(nullable: true),
				BuildingId = table.Column<Guid>(nullable: true),
				EggProductionSystemId = table.Column<Guid>(nullable: true)
			});

			CreateTable(migrationBuilder, "LotTypes", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Lots", table => new
			{
				Code = table.Column<string>(nullable: true),
				LotTypeId = table.Column<Guid>(nullable: true),
				ProductId = table.Column<Guid>(nullable: true)
			});

			CreateTable(migrationBuilder, "ProductCategories", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "ProductEggSizeMappings", table => new
			{
				ProductId = table.Column<Guid>(nullable: false),
				EggSizeId = table.Column<Guid>(nullable: false)
			});

			CreateTable(migrationBuilder, "ProductHandlingUnitTypeMappings", table => new
			{
				ProductId = table.Column<Guid>(nullable: false),
				HandlingUnitTypeId = table.Column<Guid>(nullable: false)
			});

			CreateTable(migrationBuilder, "ProductTypes", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "ProductionStates", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Products", table => new
			{
				Reference = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true),
				ProductTypeId = table.Column<Guid>(nullable: true),
				ProductCategoryId = table.Column<Guid>(nullable: true),
				SupplierId = table.Column<Guid>(nullable: true),
				SupplierReference = table.Column<string>(nullable: true),
				GTIN = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Series", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Suppliers", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "TerminalScreens", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "TerminalTemplateScreens", table => new
			{
				TerminalTemplateId = table.Column<Guid>(nullable: false),
				TerminalScreenId = table.Column<Guid>(nullable: false)
			});

			CreateTable(migrationBuilder, "TerminalTemplates", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Terminals", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true),
				TerminalTemplateId = table.Column<Guid>(nullable: true)
			});

			CreateTable(migrationBuilder, "UOMCategories", table => new
			{
				Name = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "UOMs", table => new
			{
				Code = table.Column<string>(nullable: true),
				Name = table.Column<string>(nullable: true),
				UOMCategoryId = table.Column<Guid>(nullable: true)
			});

			CreateTable(migrationBuilder, "Users", table => new
			{
				Username = table.Column<string>(nullable: true),
				PasswordHash = table.Column<string>(nullable: true),
				PinCode = table.Column<string>(nullable: true)
			});

			CreateTable(migrationBuilder, "Vehicles", table => new
			{
				LicensePlate = table.Column<string>(nullable: true)
			});

			// DocumentLines bypasses CreateTable because it needs a foreign key and the helper
			// only sets the primary key, so Id, CreatedAt and UpdatedAt are listed here by hand.
			migrationBuilder.CreateTable(
				name: "DocumentLines",
				columns: table => new
				{
					Id = table.Column<Guid>(nullable: false),
					DocumentId = table.Column<Guid>(nullable: false),
					ProductId = table.Column<Guid>(nullable: false),
					LotId = table.Column<Guid>(nullable: true),
					Quantity = table.Column<double>(nullable: false),
					CreatedAt = table.Column<DateTime>(nullable: false),
					UpdatedAt = table.Column<DateTime>(nullable: false)
				},
				constraints: table =>
				{
					// The primary key name follows the same PK_{table} pattern the helper uses for
					// the other tables.
					table.PrimaryKey("PK_DocumentLines", x => x.Id);
					// Cascade makes the database delete a document's lines with the document, the
					// same rule the snapshot gives the DocumentLine relationship.
					table.ForeignKey(
						name: "FK_DocumentLines_Documents_DocumentId",
						column: x => x.DocumentId,
						principalTable: "Documents",
						principalColumn: "Id",
						onDelete: ReferentialAction.Cascade);
				});

			// The name follows IX_{table}_{column}, the index that the snapshot's
			// HasIndex("DocumentId") describes.
			migrationBuilder.CreateIndex(
				name: "IX_DocumentLines_DocumentId",
				table: "DocumentLines",
				column: "DocumentId");

			// ReportFiles differs from the helper's shape: its key is a non-null string of at most
			// 450 characters and it has no CreatedAt column, matching ReportFile in the snapshot.
			migrationBuilder.CreateTable(
				name: "ReportFiles",
				columns: table => new
				{
					Id = table.Column<string>(maxLength: 450, nullable: false),
					TypeId = table.Column<string>(nullable: true),
					Name = table.Column<string>(nullable: true),
					Content = table.Column<byte[]>(nullable: true),
					UpdatedAt = table.Column<DateTime>(nullable: false)
				},
				constraints: table => table.PrimaryKey("PK_ReportFiles", x => x.Id));

			// The columns array fixes the position of each value in every row, so each row lists
			// Id, Code, CreatedAt, Name, UpdatedAt in that order. The values must match the
			// snapshot's HasData rows exactly, or EF Core sees a difference on the next scaffold
			// and emits data updates.
			migrationBuilder.InsertData(
				table: "DocumentTypes",
				columns: new[] { "Id", "Code", "CreatedAt", "Name", "UpdatedAt" },
				values: new object[,]
				{
					{ new Guid("00000000-0000-0000-0000-000000000001"), "EC", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), "EC", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					{ new Guid("00000000-0000-0000-0000-000000000002"), "RM", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), "RM", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					{ new Guid("00000000-0000-0000-0000-000000000003"), "GR", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), "GR", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					{ new Guid("00000000-0000-0000-0000-000000000004"), "GT", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), "GT", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					{ new Guid("00000000-0000-0000-0000-000000000005"), "RF", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), "RF", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					{ new Guid("00000000-0000-0000-0000-000000000006"), "EX", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), "EX", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					{ new Guid("00000000-0000-0000-0000-000000000007"), "MS", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), "MS", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) },
					{ new Guid("00000000-0000-0000-0000-000000000008"), "OP", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc), "OP", new DateTime(2025, 3, 28, 0, 0, 0, DateTimeKind.Utc) }
				});
		}

		/// <inheritdoc />
		protected override void BuildTargetModel(ModelBuilder modelBuilder) => AppDbContextModelSnapshot.BuildModel(modelBuilder, withMovesColumns: false);

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// DocumentLines is dropped before Documents because its foreign key references
			// Documents, and the database refuses to drop a table that a constraint still
			// references. No other table here has a constraint on another, so the rest could go in
			// any order; the index and seed rows go with their tables.
			foreach (var table in new[]
			{
				"ReportFiles", "DocumentLines", "Vehicles", "Users", "UOMs", "UOMCategories", "Terminals",
				"TerminalTemplates", "TerminalTemplateScreens", "TerminalScreens", "Suppliers", "Series", "Products",
				"ProductionStates", "ProductTypes", "ProductHandlingUnitTypeMappings", "ProductEggSizeMappings",
				"ProductCategories", "Lots", "LotTypes", "Locations", "LocationTypes", "HandlingUnits",
				"HandlingUnitTypes", "Employees", "EggSizes", "EggProductionSystems", "EggGrades", "EggGraders",
				"EggGraderTypes", "EggGraderProductionSystemMappings", "Drivers", "Documents", "DocumentTypes",
				"DocumentTypeDocumentStatusMappings", "DocumentStatuses", "DocumentLineAllocations", "Customers",
				"Countries", "Companies", "BOMs", "ActivityStatuses"
			})
				migrationBuilder.DropTable(name: table);
		}

		/// <summary>
		/// Creates the table of an entity: its Id key, CreatedAt and UpdatedAt beside the given columns.
		/// </summary>
		private static void CreateTable<TColumns>(MigrationBuilder migrationBuilder, string name, Func<ColumnsBuilder, TColumns> columns)
		{
			// The first call adds a CreateTableOperation with the shared columns and its primary
			// key to the real builder. Anonymous column types cannot be merged, so the entity's
			// own columns are built separately and then added to this operation.
			migrationBuilder.CreateTable(name, table => new
			{
				Id = table.Column<Guid>(nullable: false),
				CreatedAt = table.Column<DateTime>(nullable: false),
				UpdatedAt = table.Column<DateTime>(nullable: false)
			}, constraints: table => table.PrimaryKey($"PK_{name}", x => x.Id));

			// A scratch builder for the same provider turns the columns lambda into column
			// operations. It is never executed, and reusing the table name gives those column
			// operations the right table.
			var entityColumns = new MigrationBuilder(migrationBuilder.ActiveProvider);
			// Operations[0] of the scratch builder is its only operation. Operations[^1] of the
			// real builder is the table just added, because CreateTable appends a single operation
			// that holds its primary key inside. The entity columns land after the shared three,
			// so a given column named Id, CreatedAt or UpdatedAt would appear twice in the table.
			entityColumns.CreateTable(name, columns);
			((CreateTableOperation)migrationBuilder.Operations[^1]).Columns.AddRange(((CreateTableOperation)entityColumns.Operations[0]).Columns);
		}
	}
}
