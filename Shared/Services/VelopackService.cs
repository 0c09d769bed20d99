using Shared.Common.Enums;
using Shared.Interfaces;
using Velopack;
using Velopack.Logging;
using Velopack.Sources;

namespace Shared.Services
{
	public class VelopackService
	{
		private readonly IAppHelperService _appHelperService;

		public VelopackService(IAppHelperService appHelperService)
		{
			_appHelperService = appHelperService;
		}

		/// <summary>
		/// The newest full asset of the release feed in the update folder of the type; null when there is none.
		/// </summary>
		public async Task<VelopackAsset?> GetLocalUpdateInfo(ApplicationType type = ApplicationType.Update2)
		{
			var source = new SimpleFileSource(new DirectoryInfo(Path.Join(_appHelperService.UpdatesDirectory, type.ToString())));
			var feed = await source.GetReleaseFeed(new ConsoleVelopackLogger(), null, VelopackRuntimeInfo.GetOsShortName(VelopackRuntimeInfo.SystemOs));
			return feed.Assets.Where(x => x.Type == VelopackAssetType.Full).MaxBy(x => x.Version);
		}
	}
}
