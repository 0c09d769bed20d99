/*
 * Exercises the hub's release and report-file methods by calling them by name, checking the
 * reported server version, the update on offer, chunked streaming of an update package, applying
 * an update, and report file storage with notifications to a second client. Each release test
 * first writes a feed to disk with WriteRelease, since without one the server offers no update.
 */
using Microsoft.AspNetCore.SignalR.Client;
using NuGet.Versioning;
using Shared.Common.Enums;
using Shared.Common.Network;
using Shared.Data.Entities;
using System.Security.Cryptography;

namespace Server.Tests
{
	public class ReleaseTests : HubTest
	{
		/// <summary>
		/// A Velopack release feed with one full package of 40 KB in the Update2 folder.
		/// </summary>
		private byte[] WriteRelease(string version = "1.0.1")
		{
			var folder = Directory.CreateDirectory(Path.Join(_directory, "updates", "Update2")).FullName;
			// The package bytes are random, so the streaming and apply tests can compare the exact
			// content and its SHA-256 with what the server returns.
			var package = RandomNumberGenerator.GetBytes(40 * 1024);
			File.WriteAllBytes(Path.Join(folder, $"Server-{version}-full.nupkg"), package);
			// The feed names the package file written just above, so one version string sets both
			// names; a prerelease label such as 1.0.1-beta goes into both.
			File.WriteAllText(Path.Join(folder, "releases.linux.json"), $$"""{"Assets":[{"PackageId":"Server","Version":"{{version}}","Type":"Full","FileName":"Server-{{version}}-full.nupkg"}]}""");
			return package;
		}

		[Fact]
		public async Task The_server_tells_its_version_and_the_update_on_offer()
		{
			Assert.Equal(new SemanticVersion(1, 0, 0), await Call<SemanticVersion?>("Release_GetServerVersionAsync"));
			// Before any feed exists, no update is offered and the check returns null; writing the
			// 1.0.1 feed makes 1.0.1 the offer.
			Assert.Null(await Call<SemanticVersion?>("Release_CheckForServerUpdatesAsync"));
			WriteRelease();
			Assert.Equal(new SemanticVersion(1, 0, 1), await Call<SemanticVersion?>("Release_CheckForServerUpdatesAsync"));
		}

		[Fact]
		public async Task The_update_streams_in_chunks_that_rebuild_the_package_and_end_with_its_checksum()
		{
			var package = WriteRelease();
			var chunks = await _hub.StreamAsync<FileChunkResponse>("Release_StreamApplicationUpdate", ApplicationType.Update2).ToListAsync();

			// A 40 KB package comes back as exactly three chunks here, with IsFirst set only on
			// the first and IsLast only on the last.
			Assert.Equal([true, false, false], chunks.Select(c => c.IsFirst));
			Assert.Equal([false, false, true], chunks.Select(c => c.IsLast));
			Assert.Equal(package, chunks.SelectMany(c => Convert.FromBase64String(c.EncodedChunk)).ToArray());
			// Only the last chunk is checked for ProcessedBytes equal to the full 40960 bytes and
			// for the checksum, which is the uppercase hex that Convert.ToHexString gives for the
			// SHA-256 of the whole package.
			Assert.Equal(package.Length, chunks[^1].ProcessedBytes);
			Assert.Equal(Convert.ToHexString(SHA256.HashData(package)), chunks[^1].Checksum);
		}

		[Fact]
		public async Task Applying_an_update_needs_the_version_on_offer_and_copies_its_package()
		{
			// With no feed written, even the version offered later is refused; once the feed
			// exists, a version that is not on offer, such as 2.0.0, is also refused.
			Assert.False(await Call<bool>("Release_ApplyServerUpdateAsync", new SemanticVersion(1, 0, 1)));
			var package = WriteRelease();
			Assert.False(await Call<bool>("Release_ApplyServerUpdateAsync", new SemanticVersion(2, 0, 0)));
			Assert.True(await Call<bool>("Release_ApplyServerUpdateAsync", new SemanticVersion(1, 0, 1)));
			// A successful apply leaves a byte-identical copy of the package under
			// permanent/packages in the test directory.
			Assert.Equal(package, File.ReadAllBytes(Path.Join(_directory, "permanent", "packages", "Server-1.0.1-full.nupkg")));
		}

		[Fact]
		public async Task A_prerelease_update_on_offer_is_told_and_applied_with_its_label()
		{
			WriteRelease("1.0.1-beta");
			var update = await Call<SemanticVersion?>("Release_CheckForServerUpdatesAsync");
			Assert.Equal(SemanticVersion.Parse("1.0.1-beta"), update);
			// The version returned by the check is passed back unchanged, so the prerelease label
			// survives the round trip.
			Assert.True(await Call<bool>("Release_ApplyServerUpdateAsync", update));
		}

		[Fact]
		public async Task Report_files_come_with_their_content_only_when_asked_and_the_other_clients_hear_of_them()
		{
			var other = await ConnectAsync();
			// Listeners for the create, update and delete notifications are set up on the second
			// connection before any change, so none is missed; awaiting them at the end requires
			// all three to arrive.
			var heard = new[] { "Created", "Updated", "Deleted" }.Select(action => Hear(other, $"ReportFile_{action}", typeof(ReportFile))).ToList();
			var file = new ReportFile { Id = "invoice", TypeId = "T1", Name = "Invoice", Content = [1, 2, 3] };
			await Call<ReportFile>("ReportFile_AddAsync", file);

			// The bool argument chooses whether Content is filled: false leaves it null and true
			// returns the stored bytes.
			Assert.Null(Assert.Single(await Call<List<ReportFile>>("ReportFile_GetAllAsync", false)).Content);
			Assert.Equal([1, 2, 3], (await Call<ReportFile?>("ReportFile_FindByIdAsync", "invoice", true))?.Content);
			Assert.Null((await Call<ReportFile?>("ReportFile_FindByIdAsync", "invoice", false))?.Content);
			Assert.NotNull(Assert.Single(await Call<List<ReportFile>>("ReportFile_GetByTypeIdAsync", "T1", true)).Content);
			Assert.Empty(await Call<List<ReportFile>>("ReportFile_GetByTypeIdAsync", "T2", true));
			// A cutoff one hour back includes the file that was just added.
			Assert.Single(await Call<List<ReportFile>>("ReportFile_GetUpdatedSinceAsync", DateTime.UtcNow.AddHours(-1), false));

			file.Name = "Invoice 2";
			await Call<ReportFile>("ReportFile_UpdateAsync", file);
			Assert.Equal("Invoice 2", (await Call<ReportFile?>("ReportFile_FindByIdAsync", "invoice", false))?.Name);
			Assert.True(await Call<bool>("ReportFile_DeleteAsync", file));
			// Deleting the same file twice returns true and then false, so deleting a file that is
			// gone reports failure instead of raising an error.
			Assert.False(await Call<bool>("ReportFile_DeleteAsync", file));
			await Task.WhenAll(heard);
			await other.DisposeAsync();
		}
	}
}
