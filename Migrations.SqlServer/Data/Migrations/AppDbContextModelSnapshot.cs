/*
 * Declares an Entity Framework Core model snapshot for SQL Server migrations and gives it a public
 * parameterless constructor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    partial class AppDbContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// The body is empty, so construction runs only the ModelSnapshot base constructor.
        /// </summary>
        public AppDbContextModelSnapshot()
        {
        }
    }
}
