using NuGet.Versioning;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Shared.Common.Network
{
	/// <summary>
	/// Carries a SemanticVersion as its version string, since JSON cannot build one from its properties.
	/// </summary>
	public class SemanticVersionJsonConverter : JsonConverter<SemanticVersion>
	{
		public override SemanticVersion Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => SemanticVersion.Parse(reader.GetString()!);

		public override void Write(Utf8JsonWriter writer, SemanticVersion value, JsonSerializerOptions options) => writer.WriteStringValue(value.ToNormalizedString());
	}
}
