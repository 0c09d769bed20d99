/*
 * Adds three non-null bool columns, MovesIncoming, MovesOutgoing and CanBeCanceled, to
 * DocumentTypeDocumentStatusMappings, and Down drops the same three. These are the columns the
 * snapshot's BuildModel describes only when withMovesColumns is true.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
	public partial class AddMovesIncomingMovesOutgoingCanBeCanceledToDocumentTypeDocumentStatusMapping
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// A non-null column added to a table that already has rows needs a value for those
			// rows, so defaultValue false fills them.
			migrationBuilder.AddColumn<bool>(
				name: "MovesIncoming",
				table: "DocumentTypeDocumentStatusMappings",
				nullable: false,
				defaultValue: false);

			migrationBuilder.AddColumn<bool>(
				name: "MovesOutgoing",
				table: "DocumentTypeDocumentStatusMappings",
				nullable: false,
				defaultValue: false);

			migrationBuilder.AddColumn<bool>(
				name: "CanBeCanceled",
				table: "DocumentTypeDocumentStatusMappings",
				nullable: false,
				defaultValue: false);
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Dropping the columns discards whatever flag values the rows held.
			migrationBuilder.DropColumn(
				name: "MovesIncoming",
				table: "DocumentTypeDocumentStatusMappings");

			migrationBuilder.DropColumn(
				name: "MovesOutgoing",
				table: "DocumentTypeDocumentStatusMappings");

			migrationBuilder.DropColumn(
				name: "CanBeCanceled",
				table: "DocumentTypeDocumentStatusMappings");
		}
	}
}
