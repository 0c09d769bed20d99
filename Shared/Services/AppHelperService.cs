/*
 * Works out, once at construction, the running application's version and the absolute updates and
 * permanent directories, falling back to "updates" and "permanent" under the current directory
 * when configuration lacks them, and makes sure a packages folder exists under the permanent one.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using NuGet.Versioning;
using Shared.Interfaces;
using System.Reflection;

namespace Shared.Services
{
	public class AppHelperService : IAppHelperService
	{
		public AppHelperService(IConfiguration configuration, IHostEnvironment hostEnvironment)
		{
			var version = Assembly.Load(hostEnvironment.ApplicationName).GetName().Version;
			RuntimeVersion = version is null ? null : new SemanticVersion(version.Major, version.Minor, version.Build);
			UpdatesDirectory = Path.GetFullPath(configuration["UpdatesDirectory"] ?? "updates");
			PermanentDirectory = Path.GetFullPath(configuration["PermanentDirectory"] ?? "permanent");
			Directory.CreateDirectory(Path.Join(PermanentDirectory, "packages"));
		}

		public SemanticVersion? RuntimeVersion { get; }
		public string UpdatesDirectory { get; }
		public string PermanentDirectory { get; }
	}
}
