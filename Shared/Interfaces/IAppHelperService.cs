/*
 * Exposes the runtime's NuGet semantic version, possibly null, and two directory paths.
 */
using NuGet.Versioning;

namespace Shared.Interfaces
{
	public interface IAppHelperService
	{
		SemanticVersion? RuntimeVersion { get; }
		string UpdatesDirectory { get; }
		string PermanentDirectory { get; }
	}
}
