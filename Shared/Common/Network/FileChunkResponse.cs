/*
 * Holds one part of a file sent in pieces: position flags, byte counts, chunk text and an optional
 * checksum.
 */
namespace Shared.Common.Network
{
	public class FileChunkResponse
	{
		public bool IsFirst { get; set; }
		public bool IsLast { get; set; }
		public string FileName { get; set; } = string.Empty;
		public long TotalBytes { get; set; }
		public long ProcessedBytes { get; set; }
		public string EncodedChunk { get; set; } = string.Empty;
		public string? Checksum { get; set; }
	}
}
