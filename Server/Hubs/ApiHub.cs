/*
 * Exposes the server's SignalR endpoint. Each public method is a remote call that clients invoke
 * by name, and most of them pass their arguments to one injected data service and return its
 * result unchanged. After a write, many entities push a Created, Updated, Deleted or Changed event
 * to every connection except the caller through Clients.Others, and these sends are never awaited.
 * The Release methods are the exception. They compare the update packages staged for each
 * application type, stage and apply a server update before stopping the host, and stream a package
 * to a client as Base64 chunks that end with a SHA-256 checksum. SignalR creates a hub instance
 * per invocation, so nothing here survives between calls except what the injected services hold.
 */
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NuGet.Versioning;
using Reporting.Interfaces;
using Shared.Common;
using Shared.Common.Enums;
using Shared.Common.Network;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Events;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.DB.Interfaces;
using Shared.DB.Services;
using Shared.Interfaces;
using Shared.Services;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Velopack;
using Velopack.Sources;
using SystemFile = System.IO.File;

namespace Server.Hubs
{
	/// <summary>
	/// Hub class for managing real-time communication between clients and the server.
	/// </summary>
	public class ApiHub : Hub<IApiHubClient>, IApiHub
	{
		/// <summary>
		/// Every field is set once in the constructor from dependency injection and never
		/// reassigned, so each hub invocation works with the service instances the container
		/// supplied for it.
		/// </summary>
		private readonly ILogger<ApiHub> _logger;
		private readonly IHostApplicationLifetime _hostApplicationLifetime;
		private readonly IActivityStatusService _activityStatusService;
		private readonly IAppHelperService _appHelperService;
		private readonly IAuthService _authService;
		private readonly IBOMService _bomService;
		/// <summary>
		/// Some dependencies, such as this one, are declared as concrete classes rather than
		/// interfaces, so the container must register those classes themselves for the hub to be
		/// constructed.
		/// </summary>
		private readonly CompanyService _companyService;
		private readonly CountryService _countryService;
		private readonly ICustomerService _customerService;
		private readonly IDocumentService _documentService;
		private readonly IDocumentLineService _documentLineService;
		private readonly IDocumentLineAllocationService _documentLineAllocationService;
		private readonly IDocumentStatusService _documentStatusService;
		private readonly IDocumentTypeService _documentTypeService;
		private readonly IDocumentTypeDocumentStatusMappingService _documentTypeDocumentStatusMappingService;
		private readonly IDriverService _driverService;
		private readonly IEggGraderProductionSystemMappingService _eggGraderProductionSystemMappingService;
		private readonly IEggGraderService _eggGraderService;
		private readonly IEggGraderTypeService _eggGraderTypeService;
		/// <summary>
		/// Like CompanyService, this is taken as a concrete type. Changing it to an interface also
		/// means changing the constructor parameter and the container registration.
		/// </summary>
		private readonly EggGradeService _eggGradeService;
		private readonly IEggProductionSystemService _eggProductionSystemService;
		private readonly EggSizeService _eggSizeService;
		private readonly IEmployeeService _employeeService;
		private readonly IHandlingUnitService _handlingUnitService;
		private readonly IHandlingUnitTypeService _handlingUnitTypeService;
		private readonly IInventoryService _inventoryService;
		private readonly ILocationService _locationService;
		private readonly ILocationTypeService _locationTypeService;
		private readonly ILotService _lotService;
		private readonly ILotTypeService _lotTypeService;
		private readonly IProductService _productService;
		private readonly IProductTypeService _productTypeService;
		private readonly IProductEggSizeMappingService _productEggSizeMappingService;
		private readonly IProductHandlingUnitTypeMappingService _productHandlingUnitTypeMappingService;
		private readonly ProductCategoryService _productCategoryService;
		private readonly IProductionStateService _productionStateService;
		private readonly ISeriesService _seriesService;
		private readonly ISupplierService _supplierService;
		private readonly ITerminalService _terminalService;
		/// <summary>
		/// The constructor receives the concrete TerminalScreenService and stores it under this
		/// interface type. The assignment compiles only because that class implements the
		/// interface, while the container still has to resolve the concrete class.
		/// </summary>
		private readonly ITerminalScreenService _terminalScreenService;
		private readonly ITerminalTemplateService _terminalTemplateService;
		private readonly TerminalTemplateScreenService _terminalTemplateScreenService;
		private readonly IUOMService _uomService;
		/// <summary>
		/// Same arrangement as the terminal screen field: the parameter is the concrete
		/// UOMCategoryService, kept here as its interface.
		/// </summary>
		private readonly IUOMCategoryService _uomCategoryService;
		private readonly IUserService _userService;
		private readonly IVehicleService _vehicleService;
		/// <summary>
		/// Used only by the Release methods to read the update package staged locally, either for a
		/// given application type or without one.
		/// </summary>
		private readonly VelopackService _velopackService;
		private readonly IReportFileService _reportFileService;
		/// <summary>
		/// Buffer size for streaming update files, 16 × 1024 = 16384 bytes per chunk. A 100000-byte
		/// package therefore goes out as six full chunks and one of 1696 bytes.
		/// </summary>
		private readonly int _chunkSize = 1024 * 16;


		/// <summary>
		/// Initializes a new instance of the <see cref="ApiHub"/> class.
		/// </summary>
		public ApiHub(ILogger<ApiHub> logger,
					  IHostApplicationLifetime hostApplicationLifetime,
					  IActivityStatusService activityStatusService,
					  IAppHelperService appHelperService,
					  IAuthService authService,
					  IBOMService bomService,
					  CompanyService companyService,
					  CountryService countryService,
					  ICustomerService customerService,
					  IDocumentService documentService,
					  IDocumentLineService documentLineService,
					  IDocumentLineAllocationService documentLineAllocationService,
					  IDocumentStatusService documentStatusService,
					  IDocumentTypeService documentTypeService,
					  IDocumentTypeDocumentStatusMappingService documentTypeDocumentStatusMappingService,
					  IDriverService driverService,
					  IEggGraderProductionSystemMappingService eggGraderProductionSystemMappingService,
					  IEggGraderService eggGraderService,
					  IEggGraderTypeService eggGraderTypeService,
					  EggGradeService eggGradeService,
					  IEggProductionSystemService eggProductionSystemService,
					  EggSizeService eggSizeService,
					  IEmployeeService employeeService,
					  IHandlingUnitTypeService handlingUnitTypeService,
					  IHandlingUnitService handlingUnitService,
					  IInventoryService inventoryService,
					  ILocationService locationService,
					  ILocationTypeService locationTypeService,
					  ILotService lotService,
					  ILotTypeService lotTypeService,
					  ProductCategoryService productCategoryService,
					  IProductHandlingUnitTypeMappingService productHandlingUnitTypeMappingService,
					  IProductTypeService productTypeService,
					  IProductionStateService productionStateService,
					  IProductEggSizeMappingService productEggSizeMappingService,
					  IProductService productService,
					  ISeriesService seriesService,
					  ISupplierService supplierService,
					  ITerminalService terminalService,
					  TerminalScreenService terminalScreenService,
					  ITerminalTemplateService terminalTemplateService,
					  TerminalTemplateScreenService terminalTemplateScreenService,
					  IUOMService uomService,
					  UOMCategoryService uomCategoryService,
					  IUserService userService,
					  IVehicleService vehicleService,
					  VelopackService velopackService,
					  IReportFileService reportFileService)
		{
			// The assignment order differs from the parameter order in places, for example the
			// handling unit pair. Each field is paired with its parameter by name, so reordering
			// either list needs no matching change in the other.
			_logger = logger;
			_hostApplicationLifetime = hostApplicationLifetime;
			_activityStatusService = activityStatusService;
			_appHelperService = appHelperService;
			_authService = authService;
			_bomService = bomService;
			_companyService = companyService;
			_countryService = countryService;
			_customerService = customerService;
			_documentService = documentService;
			_documentLineService = documentLineService;
			_documentLineAllocationService = documentLineAllocationService;
			_documentStatusService = documentStatusService;
			_documentTypeService = documentTypeService;
			_documentTypeDocumentStatusMappingService = documentTypeDocumentStatusMappingService;
			_driverService = driverService;
			_eggGraderProductionSystemMappingService = eggGraderProductionSystemMappingService;
			_eggGraderService = eggGraderService;
			_eggGraderTypeService = eggGraderTypeService;
			_eggGradeService = eggGradeService;
			_eggProductionSystemService = eggProductionSystemService;
			_eggSizeService = eggSizeService;
			_employeeService = employeeService;
			_handlingUnitService = handlingUnitService;
			_handlingUnitTypeService = handlingUnitTypeService;
			_inventoryService = inventoryService;
			_productHandlingUnitTypeMappingService = productHandlingUnitTypeMappingService;
			_locationService = locationService;
			_locationTypeService = locationTypeService;
			_lotService = lotService;
			_lotTypeService = lotTypeService;
			_productTypeService = productTypeService;
			_productCategoryService = productCategoryService;
			_productEggSizeMappingService = productEggSizeMappingService;
			_productService = productService;
			_productionStateService = productionStateService;
			_seriesService = seriesService;
			_supplierService = supplierService;
			_terminalService = terminalService;
			_terminalScreenService = terminalScreenService;
			_terminalTemplateService = terminalTemplateService;
			_terminalTemplateScreenService = terminalTemplateScreenService;
			_uomService = uomService;
			_uomCategoryService = uomCategoryService;
			_userService = userService;
			_vehicleService = vehicleService;
			_velopackService = velopackService;
			_reportFileService = reportFileService;
		}


		#region Release

		/// <summary>
		/// Returns the runtime version the app helper exposes. Task.FromResult wraps an already
		/// available value, so the await completes at once without any I/O. The NuGet
		/// SemanticVersion type matches what the check and apply methods exchange with clients.
		/// </summary>
		public async Task<NuGet.Versioning.SemanticVersion?> Release_GetServerVersionAsync()
		{
			var version = await Task.FromResult(_appHelperService.RuntimeVersion);
			return version;
		}

		/// <summary>
		/// Reports a server update only when every application type has a staged package and all of
		/// those packages carry one version; otherwise it returns null. If two types both stage
		/// 1.5.0, the result is 1.5.0. If one stages 1.5.0 and the other 1.5.1, or one has nothing
		/// staged, the result is null. The Velopack version is rebuilt as a NuGet version from
		/// Major, Minor, Patch and the Release label, so 1.5.0-rc keeps its rc suffix.
		/// </summary>
		public async Task<NuGet.Versioning.SemanticVersion?> Release_CheckForServerUpdatesAsync()
		{
			// Goes to standard output rather than through the injected logger, so it does not
			// appear in the configured log sinks.
			Console.WriteLine("Release_CheckForServerUpdatesAsync");
			Velopack.SemanticVersion? update = null;
			// Enum.GetValues walks every declared ApplicationType. Adding an enum member therefore
			// means a package must also be staged for it before any update is reported.
			foreach (var type in Enum.GetValues<ApplicationType>())
			{
				var asset = await _velopackService.GetLocalUpdateInfo(type);
				// One missing package ends the whole check with null instead of skipping that
				// type.
				if (asset is null)
					return null;

				// The first package seen sets the reference version, and each later package must
				// equal it exactly.
				if (update is null)
				{
					update = asset.Version;
				}
				else if (update != asset.Version)
				{
					return null;
				}
			}

			// When the loop has run, update was either assigned on the first pass or the method
			// already returned, which is what the null-forgiving operator relies on.
			return new NuGet.Versioning.SemanticVersion(update!.Major, update.Minor, update.Patch, update.Release);
		}

		/// <summary>
		/// Stages and applies a server update. It returns true once the apply has been scheduled,
		/// not when it finishes. It logs and returns false if nothing is staged or if the staged
		/// version differs from the one the client names, so only the exact staged version can be
		/// applied.
		/// </summary>
		public async Task<bool> Release_ApplyServerUpdateAsync(NuGet.Versioning.SemanticVersion version)
		{
			// Uses the overload without an application type, unlike the per-type loop in the check
			// method.
			var asset = await _velopackService.GetLocalUpdateInfo();
			if (asset == null)
			{
				_logger.LogInformation($"ApplyServerUpdateAsync ({version}) - asset is null");
				return false;
			}

			// The NuGet version is written out as a string and parsed as a Velopack version so the
			// two types can be compared. Requesting 2.0.1 while 2.0.2 is staged takes this branch
			// and logs the staged version.
			if (asset.Version != Velopack.SemanticVersion.Parse(version.ToString()))
			{
				_logger.LogInformation($"ApplyServerUpdateAsync ({version}) - version mismatch: {asset.Version}");
				return false;
			}

			// The package is read from the Update2 subfolder of the updates directory and copied
			// into the packages folder under the permanent directory, replacing any earlier file
			// with the same name. If the source is missing, File.Copy throws and the method ends
			// with that exception before any restart is scheduled.
			var src = Path.Join(_appHelperService.UpdatesDirectory, ApplicationType.Update2.ToString(), asset.FileName);
			var dst = Path.Join(_appHelperService.PermanentDirectory, "packages", asset.FileName);
			SystemFile.Copy(src, dst, overwrite: true);

			// Path.GetFullPath resolves the bare package file name against the process's current
			// working directory, not against either folder used for the copy.
			var mgr = new UpdateManager(Path.GetFullPath(asset.FileName));
			// The restart runs on a discarded background task so the hub method can return true
			// before the host starts shutting down.
			_ = Task.Run(async () =>
			{
				// The half-second pause gives the invocation result time to go out before shutdown
				// begins.
				await Task.Delay(500);
				// Velopack starts its updater, which waits for this process to exit and then
				// installs silently and restarts. It has to be launched before StopApplication, or
				// the process could end with nothing waiting to apply the package.
				mgr.WaitExitThenApplyUpdates(asset, silent: true, restart: true);
				// Stopping the host lets the process exit, which is the condition the waiting
				// updater is watching for.
				_hostApplicationLifetime.StopApplication();
			});

			return true;
		}

		/// <summary>
		/// Streams the application update files in chunks to the client.
		/// </summary>
		/// <returns>An asynchronous stream of file chunks.</returns>
		public async IAsyncEnumerable<FileChunkResponse>? Release_StreamApplicationUpdate(
			ApplicationType applicationType,
			[EnumeratorCancellation] CancellationToken cancellationToken)
		{
			// As an async iterator, none of this runs until the client starts reading the stream.
			// A missing folder, an empty feed or a missing file therefore surfaces as a stream
			// error, not at invocation. The folder is the updates directory joined with the enum
			// name, such as the Update2 subfolder for ApplicationType.Update2.
			var updateDirectory = Path.Join(_appHelperService.UpdatesDirectory, applicationType.ToString());

			// SimpleFileSource reads the release feed from that local folder. The feed is filtered
			// by the current operating system's short name, so packages built for another platform
			// are not offered.
			var source = new SimpleFileSource(new DirectoryInfo(updateDirectory));
			var feed = await source.GetReleaseFeed(new Velopack.Logging.ConsoleVelopackLogger(), null, VelopackRuntimeInfo.GetOsShortName(VelopackRuntimeInfo.SystemOs));
			// Only full packages are considered, so delta packages are ignored, and MaxBy picks
			// the highest version. If there is no full package, the stream fails with
			// InvalidOperationException.
			var asset = feed.Assets
				.Where(r => r.Type == VelopackAssetType.Full)
				.MaxBy(static x => x.Version) ?? throw new InvalidOperationException("No valid updates found.");

			// return stream of the file
			var filePath = Path.Join(updateDirectory, asset.FileName);
			// Chunks are passed on one at a time as they are read, so the file is never held whole
			// in memory. The same token cancels both this loop and the inner reader when the
			// client abandons the stream.
			await foreach (var chunk in StreamFileAsync(filePath, cancellationToken))
			{
				yield return chunk;
			}
		}

		/// <summary>
		/// Reads a file in _chunkSize pieces and yields each as Base64 with running byte counts. It
		/// flags the first and last chunk and attaches the uppercase hex SHA-256 of the whole file
		/// only to the last one. A client rebuilds the file by decoding the chunks in order and can
		/// check the result against that checksum. For a 40000-byte file the chunks carry 16384,
		/// 16384 and 7232 bytes, with ProcessedBytes of 16384, 32768 and 40000. An empty file
		/// yields no chunks, and so no checksum.
		/// </summary>
		private async IAsyncEnumerable<FileChunkResponse> StreamFileAsync(
			string filePath,
			[EnumeratorCancellation] CancellationToken cancellationToken)
		{
			// This check runs on first enumeration, so a FileNotFoundException reaches the client
			// through the stream.
			if (!SystemFile.Exists(filePath))
			{
				throw new FileNotFoundException("The specified file was not found.", filePath);
			}

			var fileInfo = new FileInfo(filePath);
			var fileName = fileInfo.Name;
			// Length is read once up front. It is both the TotalBytes reported in every chunk and
			// the position that marks the final one.
			var fileSize = fileInfo.Length;
			long bytesSoFar = 0;
			var first = true;

			// One buffer is reused for every read. Each chunk is copied into a new Base64 string
			// before the next read overwrites it.
			var buffer = new byte[_chunkSize];
			// Opened read-only. The await using disposes the stream when the iterator completes,
			// fails or is abandoned by the client.
			await using var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
			// The hash is built up chunk by chunk, so the checksum covers the entire file without
			// a second pass over it.
			using (var sha256 = SHA256.Create())
			{
				int bytesRead;
				// ReadAsync may return fewer bytes than the buffer holds, so bytesRead, not
				// buffer.Length, governs hashing, encoding and counting. A return of zero ends the
				// loop.
				while ((bytesRead = await fileStream.ReadAsync(buffer, 0, buffer.Length, cancellationToken)) > 0)
				{
					// Checked after each read so a cancelled stream stops before another chunk is
					// encoded and sent.
					cancellationToken.ThrowIfCancellationRequested();

					bytesSoFar += bytesRead;

					string? checksum = null;
					// The last chunk is the one that leaves the stream position at the file
					// length. For a 32768-byte file the second read ends at 32768 and is marked
					// last. The next read returns zero and ends the loop without sending another
					// chunk.
					var isLast = fileStream.Position == fileSize;
					// Only the bytes actually read are hashed. A null output buffer means the
					// input is fed to the hash without being copied anywhere.
					sha256.TransformBlock(buffer, 0, bytesRead, null, 0);
					if (isLast)
					{
						// An empty final block closes the hash after all data has passed through
						// TransformBlock. The Hash property is only available after this call.
						sha256.TransformFinalBlock([], 0, 0);

						var hash = sha256.Hash;
						// BitConverter yields dash-separated uppercase hex pairs. Removing the
						// dashes leaves 64 characters for SHA-256's 32 bytes.
						checksum = BitConverter.ToString(hash!).Replace("-", string.Empty);
					}

					// Base64 grows the data by about a third: a full 16384-byte chunk becomes 4 ×
					// ceil(16384 / 3) = 21848 characters.
					var encodedChunk = Convert.ToBase64String(buffer, 0, bytesRead);

					yield return new FileChunkResponse
					{
						IsFirst = first,
						IsLast = isLast,
						FileName = fileName,
						TotalBytes = fileSize,
						ProcessedBytes = bytesSoFar,
						EncodedChunk = encodedChunk,
						Checksum = checksum
					};
					// Cleared after the first yield so only the opening chunk carries IsFirst. A
					// file that fits in one chunk gets both IsFirst and IsLast set on that chunk.
					first = false;
				}
			}
		}

		#endregion


		#region Auth

		/// <summary>
		/// Returns the user and token pair from the auth service, or null when the service gives
		/// nothing back. The hub adds no checks or events of its own.
		/// </summary>
		public async Task<(User user, string token)?> Auth_Login(string username, string password)
		{
			var response = await _authService.Login(username, password);
			return response;
		}

		// Login with pin code
		public async Task<(User user, string token)?> Auth_LoginWithPinCode(string pinCode)
		{
			// Gives the same result shape as Auth_Login. The PIN code is passed on as received,
			// with no trimming or length check here.
			var response = await _authService.LoginWithPinCode(pinCode);
			return response;
		}

		#endregion


		#region ActivityStatus

		/// <summary>
		/// Read-only query. When includes is null, which is the default, it is passed through as
		/// null rather than replaced with an empty array.
		/// </summary>
		public async Task<List<ActivityStatus>> ActivityStatus_GetAllAsync(string[]? includes = null)
		{
			var activityStatuses = await _activityStatusService.GetAllAsync(includes);
			return activityStatuses;
		}
		#endregion


		#region Company

		/// <summary>
		/// Takes no key, so the company service alone decides which single record comes back.
		/// </summary>
		public async Task<Company> Company_GetAsync()
		{
			var company = await _companyService.GetAsync();
			return company;
		}

		/// <summary>
		/// Saves through the company service, tells the other connections, then returns what the
		/// service returned.
		/// </summary>
		public async Task<Company> Company_UpdateAsync(Company company)
		{
			var modifiedCompany = await _companyService.UpdateAsync(company);
			// The event carries the company as the caller sent it, not modifiedCompany. The send
			// task is not awaited, so the method returns without waiting for delivery.
			Clients.Others.Company_Updated(company); // Notify all other clients on a CRUD operation
			return modifiedCompany;
		}
		#endregion


		#region BOM

		/// <summary>
		/// BOM reads and writes go straight to the BOM service. No BOM write here sends an event,
		/// so other clients are not told of added, changed or deleted BOMs.
		/// </summary>
		public async Task<BOM?> BOM_FindByIdAsync(Guid id, string[]? includes = null)
		{
			var bom = await _bomService.FindByIdAsync(id, includes);
			return bom;
		}

		/// <summary>
		/// The nullable list from the service is returned unchanged; a null is not turned into an
		/// empty list here.
		/// </summary>
		public async Task<List<BOM>?> BOM_GetAllAsync(string[]? includes = null)
		{
			var boms = await _bomService.GetAllAsync(includes);
			return boms;
		}

		/// <summary>
		/// The product id and the includes array are passed unchanged, and filtering happens
		/// entirely in the service.
		/// </summary>
		public async Task<List<BOM>?> BOM_GetByProductIdAsync(Guid productId, string[]? includes = null)
		{
			var boms = await _bomService.GetByProductIdAsync(productId, includes);
			return boms;
		}


		/// <summary>
		/// Returns the service's result rather than the argument, so any values the service sets
		/// while saving reach the caller.
		/// </summary>
		public async Task<BOM> BOM_AddAsync(BOM bom)
		{
			var addedBOM = await _bomService.AddAsync(bom);
			return addedBOM;
		}

		/// <summary>
		/// A null from the service is returned as is; the hub does not treat it as an error.
		/// </summary>
		public async Task<BOM?> BOM_UpdateAsync(BOM bom)
		{
			var updatedBOM = await _bomService.UpdateAsync(bom);
			return updatedBOM;
		}

		/// <summary>
		/// The boolean from the service is the only sign of success, and no event follows either
		/// outcome.
		/// </summary>
		public async Task<bool> BOM_DeleteAsync(BOM bom)
		{
			var result = await _bomService.DeleteAsync(bom);
			return result;
		}
		#endregion


		#region Country

		/// <summary>
		/// The code is passed as given, with no trimming or case change, so any matching rule lives
		/// in the service.
		/// </summary>
		public async Task<Country?> Country_FindByIso2Async(string iso2, string[]? includes = null)
		{
			var country = await _countryService.FindByIso2Async(iso2, includes);
			return country;
		}

		/// <summary>
		/// Returns every country; includes defaults to null and is forwarded unchanged.
		/// </summary>
		public async Task<List<Country>> Country_GetAllAsync(string[]? includes = null)
		{
			var countries = await _countryService.GetAllAsync(includes);
			return countries;
		}

		/// <summary>
		/// The DateTime goes to the service unchanged, including its Kind, so any UTC or local
		/// conversion is left to the service. This shape, with a timestamp and no includes, repeats
		/// for most entities below.
		/// </summary>
		public async Task<List<Country>> Country_GetUpdatedSinceAsync(DateTime dateTime)
		{
			var countries = await _countryService.GetUpdatedSinceAsync(dateTime);
			return countries;
		}
		#endregion


		#region Customer

		/// <summary>
		/// Lookup by primary key; a null result is returned to the caller as is.
		/// </summary>
		public async Task<Customer?> Customer_FindByIdAsync(Guid id, string[]? includes = null)
		{
			var customer = await _customerService.FindByIdAsync(id, includes);
			return customer;
		}

		/// <summary>
		/// Lookup by customer code; the string is forwarded without normalisation.
		/// </summary>
		public async Task<Customer?> Customer_FindByCodeAsync(string code, string[]? includes = null)
		{
			var customer = await _customerService.FindByCodeAsync(code, includes);
			return customer;
		}

		/// <summary>
		/// Lookup by VAT number; the string is forwarded without normalisation.
		/// </summary>
		public async Task<Customer?> Customer_FindByVatNumberAsync(string vatNumber, string[]? includes = null)
		{
			var customer = await _customerService.FindByVatNumberAsync(vatNumber, includes);
			return customer;
		}

		/// <summary>
		/// Returns the full customer list from the service without paging.
		/// </summary>
		public async Task<List<Customer>> Customer_GetAllAsync(string[]? includes = null)
		{
			var customers = await _customerService.GetAllAsync(includes);
			return customers;
		}

		/// <summary>
		/// Incremental fetch by timestamp, without includes, like the other GetUpdatedSince
		/// methods.
		/// </summary>
		public async Task<List<Customer>> Customer_GetUpdatedSinceAsync(DateTime dateTime)
		{
			var customers = await _customerService.GetUpdatedSinceAsync(dateTime);
			return customers;
		}

		// Get paginated customers
		public async Task<PaginatedResult<Customer>> Customer_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Page number, page size and search text go through unchanged, so the service decides
			// whether pages start at zero or one and what a null search means.
			var paginatedCustomers = await _customerService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedCustomers;
		}
		/// <summary>
		/// Accepts order criteria in serializable form and converts each one to an
		/// OrderCriterion&lt;Customer&gt; before querying. A null list stays null, and an empty
		/// list becomes an empty list.
		/// </summary>
		public async Task<PaginatedResult<Customer>> Customer_GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<SerializableOrderCriterion>? serializableOrderCriteria = null, string[]? includes = null)
		{
			// Each SerializableOrderCriterion is mapped one to one, so the order of the criteria
			// is kept. The GetFirst, GetLast, GetNext and GetPrevious methods take
			// OrderCriterion<T> directly instead.
			var orderCriteria = serializableOrderCriteria?.Select(soc => SerializableOrderCriterion.ToOrderCriterion<Customer>(soc)).ToList();
			var paginatedCustomers = await _customerService.GetPaginated2Async(pageNumber, pageSize, search, orderCriteria, includes);
			return paginatedCustomers;
		}

		// Get first, last, next and previous customers
		public async Task<Customer?> Customer_GetFirstAsync(List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
		{
			// The ordering list is optional. With null, the service applies whatever default
			// ordering it has.
			var firstCustomer = await _customerService.GetFirstAsync(orderCriteria, includes);
			return firstCustomer;
		}
		public async Task<Customer?> Customer_GetLastAsync(List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirrors GetFirst with the same optional ordering and includes.
			var lastCustomer = await _customerService.GetLastAsync(orderCriteria, includes);
			return lastCustomer;
		}
		public async Task<Customer?> Customer_GetNextAsync(Guid currentId, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
		{
			// currentId is the customer the client is positioned on, and the service looks for the
			// one after it under the given ordering. A null return is passed straight back.
			var nextCustomer = await _customerService.GetNextAsync(currentId, orderCriteria, includes);
			return nextCustomer;
		}
		public async Task<Customer?> Customer_GetPreviousAsync(Guid currentId, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
		{
			// Same as GetNext in the other direction. Navigation methods send no events.
			var previousCustomer = await _customerService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousCustomer;
		}

		// Create, update and delete customer
		public async Task<Customer> Customer_AddAsync(Customer customer)
		{
			// Adds the customer, tells other clients, and returns the service's version of the
			// record.
			var modifiedCustomer = await _customerService.AddAsync(customer);
			// Broadcasts the argument, not modifiedCustomer, so other clients receive the data as
			// submitted. The send is not awaited.
			Clients.Others.Customer_Created(customer); // Notify all other clients on a CRUD operation
			return modifiedCustomer;
		}

		public async Task<Customer> Customer_UpdateAsync(Customer customer)
		{
			// The update goes through the service before any event is queued, so if the service
			// throws, no Customer_Updated is sent.
			var modifiedCustomer = await _customerService.UpdateAsync(customer);
			// As with the add, listeners get the caller's object rather than the service's result.
			Clients.Others.Customer_Updated(customer); // Notify all other clients on a CRUD operation
			return modifiedCustomer;
		}

		public async Task<bool> Customer_DeleteAsync(Customer customer)
		{
			// Deletes through the service and then announces the deletion.
			var result = await _customerService.DeleteAsync(customer);
			// Sent whatever boolean the service returned, so other clients hear of a delete even
			// when the result is false.
			Clients.Others.Customer_Deleted(customer); // Notify all other clients on a CRUD operation

			return result;
		}

		public async Task<(int savedCount, int deletedCount)> Customer_SaveManyAsync(List<Customer> customers)
		{
			// One call saves the whole list. The tuple is split only so both counts can be reused
			// for the event and the return value.
			var (savedCount, deletedCount) = await _customerService.SaveManyAsync(customers);
			// Only the two counts are broadcast, so listeners learn how many rows were saved and
			// deleted but not which ones.
			Clients.Others.Customers_Changed(savedCount, deletedCount); // Notify all other clients on a CRUD operation
			return (savedCount, deletedCount);
		}
		#endregion


		#region Document
		/// <summary>
		/// The ids sequence goes to the service as is, without being materialised or deduplicated
		/// here.
		/// </summary>
		public async Task<List<Document>?> Document_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
		{
			var documents = await _documentService.GetByIdsAsync(ids, includes);
			return documents;
		}
		/// <summary>
		/// Takes one document id but returns a list, built by the service's related-document query.
		/// </summary>
		public async Task<List<Document>?> Document_GetDocumentWithRelatedList(Guid id, string[]? includes = null)
		{
			var documents = await _documentService.GetDocumentWithRelatedList(id, includes);
			return documents;
		}
		/// <summary>
		/// Filters by document type only; includes is forwarded unchanged.
		/// </summary>
		public async Task<List<Document>?> Document_GetAllOfType(Guid documentTypeId, string[]? includes = null)
		{
			var documents = await _documentService.GetAllOfType(documentTypeId, includes);
			return documents;
		}
		/// <summary>
		/// The date is passed unchanged, so whether time of day or Kind matters is up to the
		/// service.
		/// </summary>
		public async Task<List<Document>?> Document_GetAllOfTypeAndDate(Guid documentTypeId, DateTime date, string[]? includes = null)
		{
			var documents = await _documentService.GetAllOfTypeAndDate(documentTypeId, date, includes);
			return documents;
		}
		/// <summary>
		/// Adds a destination location filter to the type and date filters.
		/// </summary>
		public async Task<List<Document>?> Document_GetAllOfTypeDateAndDestinationLocation(Guid documentTypeId, DateTime date, Guid locationId, string[]? includes = null)
		{
			var documents = await _documentService.GetAllOfTypeDateAndDestinationLocation(documentTypeId, date, locationId, includes);
			return documents;
		}
		/// <summary>
		/// seriesId and supplierId are nullable and forwarded as null when absent; how null narrows
		/// the query is up to the service.
		/// </summary>
		public async Task<List<Document>?> Document_GetAllOfTypeSeriesAndSupplier(Guid documentTypeId, Guid? seriesId, Guid? supplierId, string[]? includes = null)
		{
			var documents = await _documentService.GetAllOfTypeSeriesAndSupplier(documentTypeId, seriesId, supplierId, includes);
			return documents;
		}
		/// <summary>
		/// Customer counterpart of the supplier query, with the same nullable filters.
		/// </summary>
		public async Task<List<Document>?> Document_GetAllOfTypeSeriesAndCustomer(Guid documentTypeId, Guid? seriesId, Guid? customerId, string[]? includes = null)
		{
			var documents = await _documentService.GetAllOfTypeSeriesAndCustomer(documentTypeId, seriesId, customerId, includes);
			return documents;
		}

		/// <summary>
		/// Changes a document's status by code and returns the document the service produces.
		/// </summary>
		public async Task<Document> Document_SetDocumentStatusAsync(Guid documentId, string documentStatusCode)
		{
			var document = await _documentService.SetDocumentStatusAsync(documentId, documentStatusCode);
			// Unlike Document_UpdateAsync, this broadcasts the service's returned document, so
			// listeners see the stored state after the status change.
			Clients.Others.Document_Updated(document); // Notify all other clients on a CRUD operation
			return document;
		}

		/// <summary>
		/// Each Save method routes to its own service operation. Unlike Document_AddAsync, they
		/// broadcast the service's result as Document_Created, so listeners get the saved form.
		/// </summary>
		public async Task<Document> Document_SaveECAsync(Document document)
		{
			// If the service throws, the exception reaches the caller and no event is queued.
			var result = await _documentService.SaveECAsync(document);
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Same pattern as the EC save, through SaveRMAsync.
		/// </summary>
		public async Task<Document> Document_SaveRMAsync(Document document)
		{
			var result = await _documentService.SaveRMAsync(document);
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Same pattern, through SaveGRAsync; the event is always Created, even if the service
		/// updated an existing row.
		/// </summary>
		public async Task<Document> Document_SaveGRAsync(Document document)
		{
			var result = await _documentService.SaveGRAsync(document);
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Same pattern, through SaveGTAsync.
		/// </summary>
		public async Task<Document> Document_SaveGTAsync(Document document)
		{
			var result = await _documentService.SaveGTAsync(document);
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Same pattern, through SaveRFAsync.
		/// </summary>
		public async Task<Document> Document_SaveRFAsync(Document document)
		{
			var result = await _documentService.SaveRFAsync(document);
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Same pattern, through SaveEXAsync.
		/// </summary>
		public async Task<Document> Document_SaveEXAsync(Document document)
		{
			var result = await _documentService.SaveEXAsync(document);
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Same pattern, through SaveMSAsync.
		/// </summary>
		public async Task<Document> Document_SaveMSAsync(Document document)
		{
			var result = await _documentService.SaveMSAsync(document);
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Same pattern, through SaveOPAsync.
		/// </summary>
		public async Task<Document> Document_SaveOPAsync(Document document)
		{
			var result = await _documentService.SaveOPAsync(document);
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Converts an existing document by id and announces the returned document as created. No
		/// event is sent for the source document.
		/// </summary>
		public async Task<Document> Document_ConvertGTtoRM(Guid documentId)
		{
			var result = await _documentService.ConvertGTtoRM(documentId);
			// Listeners receive the converted document, not the id that was passed in.
			Clients.Others.Document_Created(result); // Notify all other clients on a CRUD operation
			return result;
		}

		/// <summary>
		/// Syncs a batch and returns the service's list. No event is broadcast, so other clients
		/// are not told of synced documents.
		/// </summary>
		public async Task<List<Document>?> Document_SyncManyAsync(List<Document> documents)
		{
			// Each id is written to standard output before syncing, one line per document in the
			// batch.
			foreach (var doc in documents)
				Console.WriteLine($"Synching document {doc.Id}");

			var result = await _documentService.SyncManyAsync(documents);
			return result;
		}

		/// <summary>
		/// Both filters are nullable and forwarded unchanged; a null result means the service found
		/// no date.
		/// </summary>
		public async Task<DateTime?> Document_GetLastDateAsync(Guid? documentTypeId, Guid? seriesId)
		{
			var result = await _documentService.GetLastDateAsync(documentTypeId, seriesId);
			return result;
		}

		/// <summary>
		/// seriesId defaults to null and is forwarded as is.
		/// </summary>
		public async Task<DateTime?> Document_GetLastUpdatedAtAsync(Guid? seriesId = null)
		{
			var result = await _documentService.GetLastUpdatedAtAsync(seriesId);
			return result;
		}

		// Get full document
		public async Task<Document?> Document_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Primary key lookup; includes chooses what the service loads alongside the document.
			var document = await _documentService.FindByIdAsync(id, includes);
			return document;
		}

		public async Task<Document?> Document_FindByBarcodeAsync(string barcode, string[]? includes = null)
		{
			// The barcode string is passed as scanned, with no trimming.
			var document = await _documentService.FindByBarcodeAsync(barcode, includes);
			return document;
		}

		public async Task<Document?> Document_FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null)
		{
			// Looks up by the id of a related document rather than the document's own id.
			var document = await _documentService.FindByRelatedDocumentIdAsync(id, includes);
			return document;
		}

		// Get paginated documents
		public async Task<PaginatedResult<Document>> Document_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
		{
			// This overload names its include parameter includeProperties, but it is forwarded
			// exactly like includes elsewhere.
			var paginatedDocuments = await _documentService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
			return paginatedDocuments;
		}
		public async Task<PaginatedResult<Document>> Document_GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Type and series are optional here, unlike the navigation methods below, which
			// require both.
			var paginatedDocuments = await _documentService.GetPaginatedOfTypeAndSeriesAsync(documentTypeId, seriesId, pageNumber, pageSize, search, includes);
			return paginatedDocuments;
		}

		// Get first, last, next and previous documents
		public async Task<Document?> Document_GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
		{
			// Document navigation is scoped by a required document type and series, and both ids
			// go to the service with the ordering.
			var firstDocument = await _documentService.GetFirstAsync(documentTypeId, seriesId, orderCriteria, includes);
			return firstDocument;
		}
		public async Task<Document?> Document_GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst within the same type and series scope.
			var lastDocument = await _documentService.GetLastAsync(documentTypeId, seriesId, orderCriteria, includes);
			return lastDocument;
		}
		public async Task<Document?> Document_GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
		{
			// currentId is the starting document; the service looks for the next one within the
			// given type and series.
			var nextDocument = await _documentService.GetNextAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
			return nextDocument;
		}
		public async Task<Document?> Document_GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
		{
			// Same as GetNext in reverse; a null return is passed straight back.
			var previousDocument = await _documentService.GetPreviousAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
			return previousDocument;
		}

		// Create, update and delete document
		public async Task<Document> Document_AddAsync(Document document)
		{
			// Adds the document and returns the service's version of it.
			var modifiedDocument = await _documentService.AddAsync(document);
			// Broadcasts the argument, whereas the Save methods broadcast the service result.
			Clients.Others.Document_Created(document); // Notify all other clients on a CRUD operation
			return modifiedDocument;
		}

		public async Task<Document> Document_UpdateAsync(Document document)
		{
			// Updates through the service, then queues an event.
			var modifiedDocument = await _documentService.UpdateAsync(document);
			// Carries the caller's object, unlike Document_SetDocumentStatusAsync, which sends the
			// service result.
			Clients.Others.Document_Updated(document); // Notify all other clients on a CRUD operation
			return modifiedDocument;
		}
		#endregion


		#region DocumentLine

		public async Task<List<DocumentLine>?> DocumentLine_GetByDocumentIdAsync(Guid documentId, string[]? includes = null)
		{
			// Returns the lines of one document; a null list from the service is returned
			// unchanged.
			var documentLines = await _documentLineService.GetByDocumentIdAsync(documentId, includes);
			return documentLines;
		}

		public async Task<DocumentLine?> DocumentLine_AddAsync(DocumentLine documentLine)
		{
			// Line writes send no event to other clients.
			var modifiedDocumentLine = await _documentLineService.AddAsync(documentLine);
			return modifiedDocumentLine;
		}

		public async Task<DocumentLine?> DocumentLine_UpdateAsync(DocumentLine documentLine)
		{
			// Also sends no event; the nullable result is returned as is.
			var modifiedDocumentLine = await _documentLineService.UpdateAsync(documentLine);
			return modifiedDocumentLine;
		}
		#endregion


		#region DocumentLineAllocation

		public async Task<List<DocumentLineAllocation>?> DocumentLineAllocation_GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null)
		{
			// Allocations are fetched per line id, not per document.
			var documentLineAllocations = await _documentLineAllocationService.GetByDocumentLineIdAsync(documentLineId, includes);
			return documentLineAllocations;
		}
		#endregion


		#region DocumentStatus

		public async Task<DocumentStatus?> DocumentStatus_FindByCodeAsync(string code, string[]? includes = null)
		{
			// Status lookup by code; the code is forwarded without normalisation.
			var documentStatus = await _documentStatusService.FindByCodeAsync(code, includes);
			return documentStatus;
		}

		public async Task<List<DocumentStatus>> DocumentStatus_GetAllAsync(string[]? includes = null)
		{
			// Full list of statuses, with includes forwarded.
			var documentStatuses = await _documentStatusService.GetAllAsync(includes);
			return documentStatuses;
		}

		public async Task<List<DocumentStatus>> DocumentStatus_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch with no includes.
			var documentStatuses = await _documentStatusService.GetUpdatedSinceAsync(dateTime);
			return documentStatuses;
		}
		#endregion


		#region DocumentType

		public async Task<List<DocumentType>?> DocumentType_GetAllAsync(string[]? includes = null)
		{
			// Nullable list of all document types.
			var documentTypes = await _documentTypeService.GetAllAsync(includes);
			return documentTypes;
		}

		public async Task<List<DocumentType>?> DocumentType_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of document types.
			var documentTypes = await _documentTypeService.GetUpdatedSinceAsync(dateTime);
			return documentTypes;
		}
		#endregion

		#region DocumentTypeDocumentStatusMapping

		public async Task<DocumentTypeDocumentStatusMapping?> DocumentTypeDocumentStatusMapping_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Mapping lookup by its own id.
			var documentTypeDocumentStatusMapping = await _documentTypeDocumentStatusMappingService.FindByIdAsync(id, includes);
			return documentTypeDocumentStatusMapping;
		}

		public async Task<List<DocumentTypeDocumentStatusMapping>?> DocumentTypeDocumentStatusMapping_GetAllAsync(string[]? includes = null)
		{
			// Every type-to-status mapping; this region offers no writes at all.
			var documentTypeDocumentStatusMappings = await _documentTypeDocumentStatusMappingService.GetAllAsync(includes);
			return documentTypeDocumentStatusMappings;
		}

		public async Task<List<DocumentTypeDocumentStatusMapping>?> DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null)
		{
			// Mappings for one document type.
			var documentTypeDocumentStatusMappings = await _documentTypeDocumentStatusMappingService.GetByDocumentTypeIdAsync(documentTypeId, includes);
			return documentTypeDocumentStatusMappings;
		}

		public async Task<List<DocumentTypeDocumentStatusMapping>?> DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of mappings.
			var documentTypeDocumentStatusMappings = await _documentTypeDocumentStatusMappingService.GetUpdatedSinceAsync(dateTime);
			return documentTypeDocumentStatusMappings;
		}
		#endregion


		#region Driver

		public async Task<Driver?> Driver_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Driver lookup by id.
			var driver = await _driverService.FindByIdAsync(id, includes);
			return driver;
		}

		public async Task<List<Driver>?> Driver_GetAllAsync(string[]? includes = null)
		{
			// Full driver list.
			var drivers = await _driverService.GetAllAsync(includes);
			return drivers;
		}

		public async Task<List<Driver>?> Driver_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of drivers.
			var drivers = await _driverService.GetUpdatedSinceAsync(dateTime);
			return drivers;
		}

		// Get paginated driver
		public async Task<PaginatedResult<Driver>> Driver_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded without range checks; a zero or negative size is left
			// to the service.
			var paginatedDrivers = await _driverService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedDrivers;
		}

		// Get first, last, next and previous driver
		public async Task<Driver?> Driver_GetFirstAsync(List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstDriver = await _driverService.GetFirstAsync(orderCriteria, includes);
			return firstDriver;
		}
		public async Task<Driver?> Driver_GetLastAsync(List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastDriver = await _driverService.GetLastAsync(orderCriteria, includes);
			return lastDriver;
		}
		public async Task<Driver?> Driver_GetNextAsync(Guid currentId, List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null)
		{
			// Next driver after currentId under the given ordering.
			var nextDriver = await _driverService.GetNextAsync(currentId, orderCriteria, includes);
			return nextDriver;
		}
		public async Task<Driver?> Driver_GetPreviousAsync(Guid currentId, List<OrderCriterion<Driver>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous driver before currentId.
			var previousDriver = await _driverService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousDriver;
		}

		// Create, update and delete driver
		public async Task<Driver> Driver_AddAsync(Driver driver)
		{
			// Adds the driver and returns the service result.
			var modifiedDriver = await _driverService.AddAsync(driver);
			// Broadcasts the submitted driver, not modifiedDriver, without awaiting.
			Clients.Others.Driver_Created(driver); // Notify all other clients on a CRUD operation
			return modifiedDriver;
		}

		public async Task<Driver> Driver_UpdateAsync(Driver driver)
		{
			// Updates through the service before notifying.
			var modifiedDriver = await _driverService.UpdateAsync(driver);
			Clients.Others.Driver_Updated(driver); // Notify all other clients on a CRUD operation
			// Extra console line written after the update event is queued; it does not wait for
			// delivery.
			Console.WriteLine("Driver_Updated");
			return modifiedDriver;
		}

		public async Task<bool> Driver_DeleteAsync(Driver driver)
		{
			// Deletes through the service, then announces.
			var result = await _driverService.DeleteAsync(driver);
			// Sent regardless of the boolean the service returned.
			Clients.Others.Driver_Deleted(driver); // Notify all other clients on a CRUD operation

			return result;
		}

		public async Task<(int savedCount, int deletedCount)> Driver_SaveManyAsync(List<Driver> drivers)
		{
			// Bulk save; the counts drive both the event and the return value.
			var (savedCount, deletedCount) = await _driverService.SaveManyAsync(drivers);
			// Only counts are broadcast, not the drivers themselves.
			Clients.Others.Drivers_Changed(savedCount, deletedCount); // Notify all other clients on a CRUD operation
			return (savedCount, deletedCount);
		}
		#endregion


		#region EggGraderType

		public async Task<List<EggGraderType>?> EggGraderType_GetAllAsync(string[]? includes = null)
		{
			// Grader types are read-only through this hub.
			var eggGraderTypes = await _eggGraderTypeService.GetAllAsync(includes);
			return eggGraderTypes;
		}

		public async Task<List<EggGraderType>?> EggGraderType_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of grader types.
			var eggGraderTypes = await _eggGraderTypeService.GetUpdatedSinceAsync(dateTime);
			return eggGraderTypes;
		}

		public async Task<EggGraderType?> EggGraderType_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Grader type lookup by id.
			var eggGraderType = await _eggGraderTypeService.FindByIdAsync(id, includes);
			return eggGraderType;
		}
		#endregion


		#region EggGraderProductionSystemMapping

		public async Task<List<EggGraderProductionSystemMapping>?> EggGraderProductionSystemMapping_GetAllAsync(string[]? includes = null)
		{
			// Grader-to-production-system mappings; no write in this region broadcasts an event.
			var eggGraderProductionSystemMappings = await _eggGraderProductionSystemMappingService.GetAllAsync(includes);
			return eggGraderProductionSystemMappings;
		}

		public async Task<List<EggGraderProductionSystemMapping>?> EggGraderProductionSystemMapping_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of mappings.
			var eggGraderProductionSystemMappings = await _eggGraderProductionSystemMappingService.GetUpdatedSinceAsync(dateTime);
			return eggGraderProductionSystemMappings;
		}

		public async Task<EggGraderProductionSystemMapping?> EggGraderProductionSystemMapping_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Mapping lookup by its own id.
			var eggGraderProductionSystemMapping = await _eggGraderProductionSystemMappingService.FindByIdAsync(id, includes);
			return eggGraderProductionSystemMapping;
		}

		public async Task<List<EggGraderProductionSystemMapping>?> EggGraderProductionSystemMapping_GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null)
		{
			// Mappings for one egg grader.
			var eggGraderProductionSystemMappings = await _eggGraderProductionSystemMappingService.GetByEggGraderIdAsync(eggGraderId, includes);
			return eggGraderProductionSystemMappings;
		}

		public async Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
		{
			// The added mapping is returned, but other clients are not told.
			var modifiedEggGraderProductionSystemMapping = await _eggGraderProductionSystemMappingService.AddAsync(eggGraderProductionSystemMapping);
			return modifiedEggGraderProductionSystemMapping;
		}

		public async Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
		{
			// Update without any event.
			var modifiedEggGraderProductionSystemMapping = await _eggGraderProductionSystemMappingService.UpdateAsync(eggGraderProductionSystemMapping);
			return modifiedEggGraderProductionSystemMapping;
		}

		public async Task<bool> EggGraderProductionSystemMapping_DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
		{
			// Delete without any event; the boolean comes straight from the service.
			var result = await _eggGraderProductionSystemMappingService.DeleteAsync(eggGraderProductionSystemMapping);
			return result;
		}
		#endregion


		#region EggGrader

		public async Task<List<EggGrader>?> EggGrader_GetAllAsync(string[]? includes = null)
		{
			// Full list of egg graders.
			var eggGraders = await _eggGraderService.GetAllAsync(includes);
			return eggGraders;
		}

		public async Task<List<EggGrader>?> EggGrader_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of egg graders.
			var eggGraders = await _eggGraderService.GetUpdatedSinceAsync(dateTime);
			return eggGraders;
		}

		// Get paginated egg graders
		public async Task<PaginatedResult<EggGrader>> EggGrader_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
		{
			// Uses includeProperties as its include parameter name, forwarded unchanged.
			var paginatedEggGraders = await _eggGraderService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
			return paginatedEggGraders;
		}

		public async Task<EggGrader?> EggGrader_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Egg grader lookup by id.
			var eggGrader = await _eggGraderService.FindByIdAsync(id, includes);
			return eggGrader;
		}

		public async Task<EggGrader> EggGrader_AddAsync(EggGrader eggGrader)
		{
			// Adds the grader and returns the service result.
			var modifiedEggGrader = await _eggGraderService.AddAsync(eggGrader);
			// Broadcasts the argument rather than modifiedEggGrader.
			Clients.Others.EggGrader_Created(eggGrader); // Notify all other clients on a CRUD operation
			return modifiedEggGrader;
		}

		public async Task<EggGrader> EggGrader_UpdateAsync(EggGrader eggGrader)
		{
			// Updates, then notifies with the caller's object.
			var modifiedEggGrader = await _eggGraderService.UpdateAsync(eggGrader);
			Clients.Others.EggGrader_Updated(eggGrader); // Notify all other clients on a CRUD operation
			return modifiedEggGrader;
		}

		public async Task<bool> EggGrader_DeleteAsync(EggGrader eggGrader)
		{
			// Deletes through the service, then announces.
			var result = await _eggGraderService.DeleteAsync(eggGrader);
			// Sent whatever the boolean result.
			Clients.Others.EggGrader_Deleted(eggGrader); // Notify all other clients on a CRUD operation
			return result;
		}
		#endregion


		#region EggGrade
		public async Task<List<EggGrade>?> EggGrade_GetAllAsync(string[]? includes = null)
		{
			// Egg grades are read-only here.
			var eggGrades = await _eggGradeService.GetAllAsync(includes);
			return eggGrades;
		}

		public async Task<List<EggGrade>?> EggGrade_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of egg grades.
			var eggGrades = await _eggGradeService.GetUpdatedSinceAsync(dateTime);
			return eggGrades;
		}
		#endregion


		#region EggProductionSystem

		public async Task<List<EggProductionSystem>?> EggProductionSystem_GetAllAsync(string[]? includes = null)
		{
			// Production systems are read-only here.
			var eggProductionSystems = await _eggProductionSystemService.GetAllAsync(includes);
			return eggProductionSystems;
		}

		public async Task<List<EggProductionSystem>?> EggProductionSystem_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of production systems.
			var eggProductionSystems = await _eggProductionSystemService.GetUpdatedSinceAsync(dateTime);
			return eggProductionSystems;
		}

		#endregion


		#region EggSize
		public async Task<List<EggSize>?> EggSize_GetAllAsync(string[]? includes = null)
		{
			// Egg sizes are read-only here.
			var eggSizes = await _eggSizeService.GetAllAsync(includes);
			return eggSizes;
		}

		public async Task<List<EggSize>?> EggSize_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of egg sizes.
			var eggSizes = await _eggSizeService.GetUpdatedSinceAsync(dateTime);
			return eggSizes;
		}
		#endregion


		#region Employee

		public async Task<Employee?> Employee_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Employee lookup by id.
			var employee = await _employeeService.FindByIdAsync(id, includes);
			return employee;
		}

		public async Task<Employee?> Employee_FindByCodeAsync(string code, string[]? includes = null)
		{
			// Lookup by employee code, forwarded as given.
			var employee = await _employeeService.FindByCodeAsync(code, includes);
			return employee;
		}

		public async Task<List<Employee>?> Employee_GetAllAsync(string[]? includes = null)
		{
			// Full employee list.
			var employees = await _employeeService.GetAllAsync(includes);
			return employees;
		}

		public async Task<List<Employee>?> Employee_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of employees.
			var employees = await _employeeService.GetUpdatedSinceAsync(dateTime);
			return employees;
		}

		// Get paginated employees
		public async Task<PaginatedResult<Employee>> Employee_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedEmployees = await _employeeService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedEmployees;
		}

		// Get first, last, next and previous employees
		public async Task<Employee?> Employee_GetFirstAsync(List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstEmployee = await _employeeService.GetFirstAsync(orderCriteria, includes);
			return firstEmployee;
		}
		public async Task<Employee?> Employee_GetLastAsync(List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastEmployee = await _employeeService.GetLastAsync(orderCriteria, includes);
			return lastEmployee;
		}
		public async Task<Employee?> Employee_GetNextAsync(Guid currentId, List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null)
		{
			// Next employee after currentId.
			var nextEmployee = await _employeeService.GetNextAsync(currentId, orderCriteria, includes);
			return nextEmployee;
		}
		public async Task<Employee?> Employee_GetPreviousAsync(Guid currentId, List<OrderCriterion<Employee>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous employee before currentId.
			var previousEmployee = await _employeeService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousEmployee;
		}

		public async Task<Employee> Employee_AddAsync(Employee employee)
		{
			// Adds the employee and returns the service result.
			var modifiedEmployee = await _employeeService.AddAsync(employee);
			// Broadcasts the submitted employee without awaiting.
			Clients.Others.Employee_Created(employee); // Notify all other clients on a CRUD operation
			return modifiedEmployee;
		}

		public async Task<Employee> Employee_UpdateAsync(Employee employee)
		{
			// Updates through the service, then notifies.
			var modifiedEmployee = await _employeeService.UpdateAsync(employee);
			Clients.Others.Employee_Updated(employee); // Notify all other clients on a CRUD operation
			return modifiedEmployee;
		}

		public async Task<bool> Employee_DeleteAsync(Employee employee)
		{
			// Deletes through the service, then announces.
			var result = await _employeeService.DeleteAsync(employee);
			// Sent whatever the boolean result.
			Clients.Others.Employee_Deleted(employee); // Notify all other clients on a CRUD operation

			return result;
		}

		public async Task<(int savedCount, int deletedCount)> Employee_SaveManyAsync(List<Employee> employees)
		{
			// Bulk save of the whole list.
			var (savedCount, deletedCount) = await _employeeService.SaveManyAsync(employees);
			// Only the saved and deleted counts reach other clients.
			Clients.Others.Employees_Changed(savedCount, deletedCount); // Notify all other clients on a CRUD operation
			return (savedCount, deletedCount);
		}
		#endregion


		#region HandlingUnit

		public async Task<List<HandlingUnit>?> HandlingUnit_GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null)
		{
			// Takes an optional filter ahead of includes; both null by default and forwarded as
			// is.
			var handlingUnits = await _handlingUnitService.GetAllAsync(filter, includes);
			return handlingUnits;
		}

		public async Task<List<HandlingUnit>?> HandlingUnit_GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null)
		{
			// Unlike most GetUpdatedSince methods, this one also takes a filter and includes.
			var handlingUnits = await _handlingUnitService.GetUpdatedSinceAsync(dateTime, filter, includes);
			return handlingUnits;
		}

		public async Task<List<HandlingUnit>?> HandlingUnit_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
		{
			// The ids sequence is forwarded without deduplication.
			var result = await _handlingUnitService.GetByIdsAsync(ids, includes);
			return result;
		}
		public async Task<List<HandlingUnit>?> HandlingUnit_SyncManyAsync(List<HandlingUnit> handlingUnits)
		{
			// Handling unit sync sends no event to other clients.
			var result = await _handlingUnitService.SyncManyAsync(handlingUnits);
			return result;
		}
		#endregion


		#region HandlingUnitType

		public async Task<List<HandlingUnitType>?> HandlingUnitType_GetAllAsync(string[]? includes = null)
		{
			// Full list of handling unit types.
			var handlingUnitTypes = await _handlingUnitTypeService.GetAllAsync(includes);
			return handlingUnitTypes;
		}

		public async Task<HandlingUnitType?> HandlingUnitType_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Handling unit type lookup by id.
			var handlingUnitType = await _handlingUnitTypeService.FindByIdAsync(id, includes);
			return handlingUnitType;
		}

		public async Task<List<HandlingUnitType>?> HandlingUnitType_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of handling unit types.
			var handlingUnitTypes = await _handlingUnitTypeService.GetUpdatedSinceAsync(dateTime);
			return handlingUnitTypes;
		}

		// Get paginated handling unit types
		public async Task<PaginatedResult<HandlingUnitType>> HandlingUnitType_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedHandlingUnitTypes = await _handlingUnitTypeService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedHandlingUnitTypes;
		}

		// Get first, last, next and previous handling unit types
		public async Task<HandlingUnitType?> HandlingUnitType_GetFirstAsync(List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstHandlingUnitType = await _handlingUnitTypeService.GetFirstAsync(orderCriteria, includes);
			return firstHandlingUnitType;
		}
		public async Task<HandlingUnitType?> HandlingUnitType_GetLastAsync(List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastHandlingUnitType = await _handlingUnitTypeService.GetLastAsync(orderCriteria, includes);
			return lastHandlingUnitType;
		}
		public async Task<HandlingUnitType?> HandlingUnitType_GetNextAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null)
		{
			// Next type after currentId.
			var nextHandlingUnitType = await _handlingUnitTypeService.GetNextAsync(currentId, orderCriteria, includes);
			return nextHandlingUnitType;
		}
		public async Task<HandlingUnitType?> HandlingUnitType_GetPreviousAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous type before currentId.
			var previousHandlingUnitType = await _handlingUnitTypeService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousHandlingUnitType;
		}

		public async Task<HandlingUnitType> HandlingUnitType_AddAsync(HandlingUnitType handlingUnitType)
		{
			// Adds the type and returns the service result.
			var modifiedHandlingUnitType = await _handlingUnitTypeService.AddAsync(handlingUnitType);
			// Broadcasts the argument, not the service result.
			Clients.Others.HandlingUnitType_Created(handlingUnitType); // Notify all other clients on a CRUD operation
			return modifiedHandlingUnitType;
		}

		public async Task<HandlingUnitType> HandlingUnitType_UpdateAsync(HandlingUnitType handlingUnitType)
		{
			// Updates, then notifies with the caller's object.
			var modifiedHandlingUnitType = await _handlingUnitTypeService.UpdateAsync(handlingUnitType);
			Clients.Others.HandlingUnitType_Updated(handlingUnitType); // Notify all other clients on a CRUD operation
			return modifiedHandlingUnitType;
		}

		public async Task<bool> HandlingUnitType_DeleteAsync(HandlingUnitType handlingUnitType)
		{
			// Deletes through the service, then announces.
			var result = await _handlingUnitTypeService.DeleteAsync(handlingUnitType);
			// Sent whatever the boolean result.
			Clients.Others.HandlingUnitType_Deleted(handlingUnitType); // Notify all other clients on a CRUD operation
			return result;
		}
		#endregion


		#region Inventory

		public async Task<List<StockLevel>> Inventory_GetStockLevelsAsync(InventoryFilter? filter = null)
		{
			// A null filter is passed on as null; what it means is up to the inventory service.
			var stockLevels = await _inventoryService.GetStockLevelsAsync(filter);
			return stockLevels;
		}


		public async Task<List<HandlingUnit>?> Inventory_GetHandlingUnitsInLocationAsync(Guid locationId, string[]? includes = null)
		{
			// Handling units currently in one location, from the inventory service rather than the
			// handling unit service.
			var handlingUnits = await _inventoryService.GetHandlingUnitsInLocationAsync(locationId, includes);
			return handlingUnits;
		}

		public async Task<List<StockMovement>> Inventory_GetStockHistoryAsync(Guid productId, StockHistoryFilter? filter = null)
		{
			// Movements for one product, narrowed by an optional filter.
			var stockHistoryList = await _inventoryService.GetStockHistoryAsync(productId, filter);
			return stockHistoryList;
		}

		public async Task<StockBalance> Inventory_GetStockBalanceAsync(Guid productId)
		{
			// Balance for a single product.
			var stockBalance = await _inventoryService.GetStockBalanceAsync(productId);
			return stockBalance;
		}

		public async Task<Dictionary<Guid, double>> Inventory_GetCurrentStockForProductsAsync(List<Guid> productIds)
		{
			// Returns a Guid-to-double map built by the inventory service for the listed product
			// ids.
			var stock = await _inventoryService.GetCurrentStockForProductsAsync(productIds);
			return stock;
		}
		#endregion


		#region ProductHandlingUnitTypeMapping

		public async Task<List<ProductHandlingUnitTypeMapping>?> ProductHandlingUnitTypeMapping_GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null)
		{
			// Mappings with an optional filter; unlike the other mapping types, this one
			// broadcasts its writes.
			var productHandlingUnitTypeMappings = await _productHandlingUnitTypeMappingService.GetAllAsync(filter, includes);
			return productHandlingUnitTypeMappings;
		}

		public async Task<ProductHandlingUnitTypeMapping?> ProductHandlingUnitTypeMapping_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Mapping lookup by its own id.
			var productHandlingUnitTypeMapping = await _productHandlingUnitTypeMappingService.FindByIdAsync(id, includes);
			return productHandlingUnitTypeMapping;
		}

		public async Task<List<ProductHandlingUnitTypeMapping>?> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of mappings.
			var productHandlingUnitTypeMappings = await _productHandlingUnitTypeMappingService.GetUpdatedSinceAsync(dateTime);
			return productHandlingUnitTypeMappings;
		}

		// Get paginated product handling unit type mappings
		public async Task<PaginatedResult<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedProductHandlingUnitTypeMappings = await _productHandlingUnitTypeMappingService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedProductHandlingUnitTypeMappings;
		}

		public async Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_AddAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
		{
			// Adds the mapping and returns the service result.
			var modifiedProductHandlingUnitTypeMapping = await _productHandlingUnitTypeMappingService.AddAsync(productHandlingUnitTypeMapping);
			// Broadcasts the argument, not the saved mapping.
			Clients.Others.ProductHandlingUnitTypeMapping_Created(productHandlingUnitTypeMapping); // Notify all other clients on a CRUD operation
			return modifiedProductHandlingUnitTypeMapping;
		}

		public async Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_UpdateAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
		{
			// Updates, then notifies with the caller's object.
			var modifiedProductHandlingUnitTypeMapping = await _productHandlingUnitTypeMappingService.UpdateAsync(productHandlingUnitTypeMapping);
			Clients.Others.ProductHandlingUnitTypeMapping_Updated(productHandlingUnitTypeMapping); // Notify all other clients on a CRUD operation
			return modifiedProductHandlingUnitTypeMapping;
		}

		public async Task<bool> ProductHandlingUnitTypeMapping_DeleteAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
		{
			// Deletes through the service, then announces.
			var result = await _productHandlingUnitTypeMappingService.DeleteAsync(productHandlingUnitTypeMapping);
			// Sent whatever the boolean result.
			Clients.Others.ProductHandlingUnitTypeMapping_Deleted(productHandlingUnitTypeMapping); // Notify all other clients on a CRUD operation
			return result;
		}
		#endregion

		#region LocationType
		public async Task<LocationType?> LocationType_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Location types are read-only here.
			var locationType = await _locationTypeService.FindByIdAsync(id, includes);
			return locationType;
		}

		public async Task<List<LocationType>?> LocationType_GetAllAsync(string[]? includes = null)
		{
			// Full list of location types.
			var locationTypes = await _locationTypeService.GetAllAsync(includes);
			return locationTypes;
		}

		public async Task<List<LocationType>?> LocationType_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of location types.
			var locationTypes = await _locationTypeService.GetUpdatedSinceAsync(dateTime);
			return locationTypes;
		}
		#endregion

		#region Location

		public async Task<Location?> Location_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Location lookup by id.
			var location = await _locationService.FindByIdAsync(id, includes);
			return location;
		}

		public async Task<List<Location>?> Location_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of locations.
			var locations = await _locationService.GetUpdatedSinceAsync(dateTime);
			return locations;
		}

		public async Task<List<Location>?> Location_GetAllAsync(string[]? includes = null)
		{
			// Full location list.
			var locations = await _locationService.GetAllAsync(includes);
			return locations;
		}

		// Get paginated locations
		public async Task<PaginatedResult<Location>> Location_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedLocations = await _locationService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedLocations;
		}

		// Get first, last, next and previous locations
		public async Task<Location?> Location_GetFirstAsync(List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstLocation = await _locationService.GetFirstAsync(orderCriteria, includes);
			return firstLocation;
		}
		public async Task<Location?> Location_GetLastAsync(List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastLocation = await _locationService.GetLastAsync(orderCriteria, includes);
			return lastLocation;
		}
		public async Task<Location?> Location_GetNextAsync(Guid currentId, List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null)
		{
			// Next location after currentId.
			var nextLocation = await _locationService.GetNextAsync(currentId, orderCriteria, includes);
			return nextLocation;
		}
		public async Task<Location?> Location_GetPreviousAsync(Guid currentId, List<OrderCriterion<Location>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous location before currentId.
			var previousLocation = await _locationService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousLocation;
		}

		public async Task<Location> Location_AddAsync(Location location)
		{
			// Adds the location and returns the service result.
			var modifiedLocation = await _locationService.AddAsync(location);
			// Broadcasts the argument without awaiting.
			Clients.Others.Location_Created(location); // Notify all other clients on a CRUD operation
			return modifiedLocation;
		}

		public async Task<Location> Location_UpdateAsync(Location location)
		{
			// Updates, then notifies with the caller's object.
			var modifiedLocation = await _locationService.UpdateAsync(location);
			Clients.Others.Location_Updated(location); // Notify all other clients on a CRUD operation
			return modifiedLocation;
		}

		public async Task<bool> Location_DeleteAsync(Location location)
		{
			// Deletes through the service, then announces.
			var result = await _locationService.DeleteAsync(location);
			// Sent whatever the boolean result.
			Clients.Others.Location_Deleted(location); // Notify all other clients on a CRUD operation
			return result;
		}

		public async Task<List<Location>?> Location_GetWithEggProductionAsync(string[]? includes = null)
		{
			// Selection of locations is made by the location service; the hub only forwards
			// includes.
			var locations = await _locationService.GetWithEggProductionAsync(includes);
			return locations;
		}

		public async Task<List<Location>?> Location_GetWithEggProductionInBuildingAsync(Guid buildingId, string[]? includes = null)
		{
			// Same query limited to one building id.
			var locations = await _locationService.GetWithEggProductionInBuildingAsync(buildingId, includes);
			return locations;
		}

		public async Task<List<Location>?> Location_GetWithStockAsync(string[]? includes = null)
		{
			// Locations the service reports as holding stock.
			var locations = await _locationService.GetWithStockAsync(includes);
			return locations;
		}

		public async Task<List<Location>?> Location_GetWithStockInBuildingAsync(Guid buildingId, string[]? includes = null)
		{
			// Stock locations inside one building.
			var locations = await _locationService.GetWithStockInBuildingAsync(buildingId, includes);
			return locations;
		}

		public async Task<List<Location>?> Location_GetWithStockNotInBuildingAsync(Guid buildingId, string[]? includes = null)
		{
			// Stock locations outside the given building, the complement of the previous query.
			var locations = await _locationService.GetWithStockNotInBuildingAsync(buildingId, includes);
			return locations;
		}
		#endregion


		#region Lot

		public async Task<Lot?> Lot_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Lot lookup by id.
			var lot = await _lotService.FindByIdAsync(id, includes);
			return lot;
		}

		public async Task<List<Lot>?> Lot_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
		{
			// The ids sequence is forwarded without deduplication.
			var lots = await _lotService.GetByIdsAsync(ids, includes);
			return lots;
		}

		public async Task<List<Lot>?> Lot_GetAllAsync(LotFilter? filter = null, string[]? includes = null)
		{
			// Optional filter, then includes, both forwarded as is.
			var lots = await _lotService.GetAllAsync(filter, includes);
			return lots;
		}

		public async Task<List<Lot>?> Lot_GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter = null, string[]? includes = null)
		{
			// Like the handling unit version, this takes a filter and includes as well as the
			// timestamp.
			var lots = await _lotService.GetUpdatedSinceAsync(dateTime, filter, includes);
			return lots;
		}

		// Get paginated Lots
		public async Task<PaginatedResult<Lot>> Lot_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedLots = await _lotService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedLots;
		}

		// Create, update and delete Lot
		public async Task<List<Lot>?> Lot_SyncManyAsync(List<Lot> lots)
		{
			// The only write for lots is this sync, and it sends no event to other clients.
			var result = await _lotService.SyncManyAsync(lots);
			return result;
		}
		#endregion

		#region LotType

		public async Task<LotType?> LotType_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Lot types are read-only here.
			var lotType = await _lotTypeService.FindByIdAsync(id, includes);
			return lotType;
		}

		public async Task<List<LotType>?> LotType_GetAllAsync(string[]? includes = null)
		{
			// Full list of lot types.
			var lotTypes = await _lotTypeService.GetAllAsync(includes);
			return lotTypes;
		}

		public async Task<List<LotType>?> LotType_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of lot types.
			var lotTypes = await _lotTypeService.GetUpdatedSinceAsync(dateTime);
			return lotTypes;
		}
		#endregion


		#region ProductType

		/// <summary>
		/// Here includes is required and non-nullable, unlike elsewhere, so callers must pass an
		/// array, even an empty one.
		/// </summary>
		public async Task<List<ProductType>?> ProductType_GetAllAsync(string[] includes)
		{
			var productTypes = await _productTypeService.GetAllAsync(includes);
			return productTypes;
		}
		#endregion


		#region ProductCategory

		public async Task<List<ProductCategory>?> ProductCategory_GetAllAsync(string[]? includes = null)
		{
			// Product categories are read-only here.
			var productCategories = await _productCategoryService.GetAllAsync(includes);
			return productCategories;
		}
		#endregion


		#region Product

		public async Task<Product?> Product_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Product lookup by id.
			var product = await _productService.FindByIdAsync(id, includes);
			return product;
		}

		public async Task<Product?> Product_FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null)
		{
			// Finds a product by a supplier's own reference, scoped to that supplier.
			var product = await _productService.FindBySupplierReferenceAsync(supplierId, reference, includes);
			return product;
		}

		public async Task<Product?> Product_FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null)
		{
			// Finds a product by GTIN within one supplier's range.
			var product = await _productService.FindBySupplierGTINAsync(supplierId, gtin, includes);
			return product;
		}

		public async Task<Product?> Product_FindByReferenceAsync(string reference, string[]? includes = null)
		{
			// Reference lookup without a supplier scope.
			var product = await _productService.FindByReferenceAsync(reference, includes);
			return product;
		}

		public async Task<List<Product>?> Product_GetAllAsync(string[]? includes = null)
		{
			// Full product list.
			var products = await _productService.GetAllAsync(includes);
			return products;
		}

		public async Task<List<Product>?> Product_GetOfTypeAsync(Guid productTypeId, string[]? includes = null)
		{
			// Products of one product type.
			var products = await _productService.GetOfTypeAsync(productTypeId, includes);
			return products;
		}

		public async Task<List<Product>?> Product_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of products.
			var products = await _productService.GetUpdatedSinceAsync(dateTime);
			return products;
		}

		// Get paginated products
		public async Task<PaginatedResult<Product>> Product_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, ProductFilter? filter = null, string[]? includes = null)
		{
			// Unlike the other paged queries, this one also takes a ProductFilter, placed between
			// search and includes.
			var paginatedProducts = await _productService.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
			return paginatedProducts;
		}

		// Get first, last, next and previous products
		public async Task<Product?> Product_GetFirstAsync(List<OrderCriterion<Product>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstProduct = await _productService.GetFirstAsync(orderCriteria, includes);
			return firstProduct;
		}
		public async Task<Product?> Product_GetLastAsync(List<OrderCriterion<Product>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastProduct = await _productService.GetLastAsync(orderCriteria, includes);
			return lastProduct;
		}
		public async Task<Product?> Product_GetNextAsync(Guid currentId, List<OrderCriterion<Product>>? orderCriteria = null, string[]? includes = null)
		{
			// Next product after currentId.
			var nextProduct = await _productService.GetNextAsync(currentId, orderCriteria, includes);
			return nextProduct;
		}
		public async Task<Product?> Product_GetPreviousAsync(Guid currentId, List<OrderCriterion<Product>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous product before currentId.
			var previousProduct = await _productService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousProduct;
		}

		public async Task<Product> Product_AddAsync(Product product)
		{
			// Adds the product and returns the service result.
			var modifiedProduct = await _productService.AddAsync(product);
			// Broadcasts the submitted product, not modifiedProduct.
			Clients.Others.Product_Created(product); // Notify all other clients on a CRUD operation
			return modifiedProduct;
		}

		public async Task<Product> Product_UpdateAsync(Product product)
		{
			// Updates, then notifies with the caller's object.
			var modifiedProduct = await _productService.UpdateAsync(product);
			Clients.Others.Product_Updated(product); // Notify all other clients on a CRUD operation
			return modifiedProduct;
		}

		public async Task<bool> Product_DeleteAsync(Product product)
		{
			// Deletes through the service, then announces.
			var result = await _productService.DeleteAsync(product);
			// Sent whatever the boolean result.
			Clients.Others.Product_Deleted(product); // Notify all other clients on a CRUD operation

			return result;
		}

		public async Task<(int savedCount, int deletedCount)> Product_SaveManyAsync(List<Product> products)
		{
			// Bulk save of the whole list.
			var (savedCount, deletedCount) = await _productService.SaveManyAsync(products);
			// Only the counts reach other clients.
			Clients.Others.Products_Changed(savedCount, deletedCount); // Notify all other clients on a CRUD operation
			return (savedCount, deletedCount);
		}
		#endregion


		#region ProductEggSizeMapping

		public async Task<List<ProductEggSizeMapping>?> ProductEggSizeMapping_GetAllAsync(ProductEggSizeMappingFilter? filter = null, string[]? includes = null)
		{
			// Product-to-egg-size mappings; no write in this region sends an event.
			var productEggSizeMappings = await _productEggSizeMappingService.GetAllAsync(filter, includes);
			return productEggSizeMappings;
		}

		public async Task<List<ProductEggSizeMapping>?> ProductEggSizeMapping_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of mappings.
			var productEggSizeMappings = await _productEggSizeMappingService.GetUpdatedSinceAsync(dateTime);
			return productEggSizeMappings;
		}

		public async Task<ProductEggSizeMapping?> ProductEggSizeMapping_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Mapping lookup by its own id.
			var productEggSizeMapping = await _productEggSizeMappingService.FindByIdAsync(id, includes);
			return productEggSizeMapping;
		}

		public async Task<List<ProductEggSizeMapping>?> ProductEggSizeMapping_GetByProductIdAsync(Guid productId, string[]? includes = null)
		{
			// Mappings for one product.
			var productEggSizeMappings = await _productEggSizeMappingService.GetByProductIdAsync(productId, includes);
			return productEggSizeMappings;
		}

		public async Task<ProductEggSizeMapping> ProductEggSizeMapping_AddAsync(ProductEggSizeMapping productEggSizeMapping)
		{
			// Add without any event.
			var modifiedProductEggSizeMapping = await _productEggSizeMappingService.AddAsync(productEggSizeMapping);
			return modifiedProductEggSizeMapping;
		}

		public async Task<ProductEggSizeMapping> ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping productEggSizeMapping)
		{
			// Update without any event.
			var modifiedProductEggSizeMapping = await _productEggSizeMappingService.UpdateAsync(productEggSizeMapping);
			return modifiedProductEggSizeMapping;
		}

		public async Task<bool> ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping productEggSizeMapping)
		{
			// Delete without any event.
			var result = await _productEggSizeMappingService.DeleteAsync(productEggSizeMapping);
			return result;
		}
		#endregion


		#region ProductionState

		public async Task<List<ProductionState>?> ProductionState_GetAllAsync(string[]? includes = null)
		{
			// Production states are read-only here.
			var productionStates = await _productionStateService.GetAllAsync(includes);
			return productionStates;
		}
		#endregion


		#region Series

		public async Task<Series?> Series_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Series lookup by id.
			var series = await _seriesService.FindByIdAsync(id, includes);
			return series;
		}

		public async Task<Series?> Series_FindByCodeAsync(string code, string[]? includes = null)
		{
			// Lookup by series code, forwarded as given.
			var series = await _seriesService.FindByCodeAsync(code, includes);
			return series;
		}

		public async Task<List<Series>?> Series_GetAllAsync(string[]? includes = null)
		{
			// Full series list.
			var series = await _seriesService.GetAllAsync(includes);
			return series;
		}

		public async Task<List<Series>?> Series_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of series.
			var series = await _seriesService.GetUpdatedSinceAsync(dateTime);
			return series;
		}

		// Get paginated series
		public async Task<PaginatedResult<Series>> Series_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedSeries = await _seriesService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedSeries;
		}

		// Get first, last, next and previous series
		public async Task<Series?> Series_GetFirstAsync(List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstSeries = await _seriesService.GetFirstAsync(orderCriteria, includes);
			return firstSeries;
		}
		public async Task<Series?> Series_GetLastAsync(List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastSeries = await _seriesService.GetLastAsync(orderCriteria, includes);
			return lastSeries;
		}
		public async Task<Series?> Series_GetNextAsync(Guid currentId, List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null)
		{
			// Next series after currentId.
			var nextSeries = await _seriesService.GetNextAsync(currentId, orderCriteria, includes);
			return nextSeries;
		}
		public async Task<Series?> Series_GetPreviousAsync(Guid currentId, List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous series before currentId.
			var previousSeries = await _seriesService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousSeries;
		}

		// Create, update and delete series
		public async Task<Series> Series_AddAsync(Series series)
		{
			// Adds the series and returns the service result.
			var modifiedSeries = await _seriesService.AddAsync(series);
			// Broadcasts the argument without awaiting.
			Clients.Others.Series_Created(series); // Notify all other clients on a CRUD operation
			return modifiedSeries;
		}

		public async Task<Series> Series_UpdateAsync(Series series)
		{
			// Updates, then notifies with the caller's object.
			var modifiedSeries = await _seriesService.UpdateAsync(series);
			Clients.Others.Series_Updated(series); // Notify all other clients on a CRUD operation
			return modifiedSeries;
		}

		public async Task<bool> Series_DeleteAsync(Series series)
		{
			// Deletes through the service, then announces.
			var result = await _seriesService.DeleteAsync(series);
			// Sent whatever the boolean result.
			Clients.Others.Series_Deleted(series); // Notify all other clients on a CRUD operation
			return result;
		}
		#endregion


		#region Supplier

		public async Task<List<Supplier>?> Supplier_GetAllAsync(string[]? includes = null)
		{
			// Full supplier list.
			var suppliers = await _supplierService.GetAllAsync(includes);
			return suppliers;
		}

		public async Task<Supplier?> Supplier_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Supplier lookup by id.
			var supplier = await _supplierService.FindByIdAsync(id, includes);
			return supplier;
		}

		public async Task<Supplier?> Supplier_FindByCodeAsync(string code, string[]? includes = null)
		{
			// Lookup by supplier code, forwarded as given.
			var supplier = await _supplierService.FindByCodeAsync(code, includes);
			return supplier;
		}

		public async Task<List<Supplier>?> Supplier_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of suppliers.
			var suppliers = await _supplierService.GetUpdatedSinceAsync(dateTime);
			return suppliers;
		}

		// Get paginated supplier
		public async Task<PaginatedResult<Supplier>> Supplier_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
		{
			// Uses includeProperties as its include parameter name.
			var paginatedSuppliers = await _supplierService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
			return paginatedSuppliers;
		}

		// Get first, last, next and previous supplier
		public async Task<Supplier?> Supplier_GetFirstAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstSupplier = await _supplierService.GetFirstAsync(orderCriteria, includes);
			return firstSupplier;
		}
		public async Task<Supplier?> Supplier_GetLastAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastSupplier = await _supplierService.GetLastAsync(orderCriteria, includes);
			return lastSupplier;
		}
		public async Task<Supplier?> Supplier_GetNextAsync(Guid currentId, List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null)
		{
			// Next supplier after currentId.
			var nextSupplier = await _supplierService.GetNextAsync(currentId, orderCriteria, includes);
			return nextSupplier;
		}
		public async Task<Supplier?> Supplier_GetPreviousAsync(Guid currentId, List<OrderCriterion<Supplier>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous supplier before currentId.
			var previousSupplier = await _supplierService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousSupplier;
		}

		// Create, update and delete supplier
		public async Task<Supplier> Supplier_AddAsync(Supplier supplier)
		{
			// Adds the supplier and returns the service result.
			var modifiedSupplier = await _supplierService.AddAsync(supplier);
			// Broadcasts the submitted supplier.
			Clients.Others.Supplier_Created(supplier); // Notify all other clients on a CRUD operation
			return modifiedSupplier;
		}

		public async Task<Supplier> Supplier_UpdateAsync(Supplier supplier)
		{
			// Updates, then notifies with the caller's object.
			var modifiedSupplier = await _supplierService.UpdateAsync(supplier);
			Clients.Others.Supplier_Updated(supplier); // Notify all other clients on a CRUD operation
			return modifiedSupplier;
		}

		public async Task<bool> Supplier_DeleteAsync(Supplier supplier)
		{
			// Deletes through the service, then announces.
			var result = await _supplierService.DeleteAsync(supplier);
			// Sent whatever the boolean result.
			Clients.Others.Supplier_Deleted(supplier); // Notify all other clients on a CRUD operation

			return result;
		}

		public async Task<(int savedCount, int deletedCount)> Supplier_SaveManyAsync(List<Supplier> suppliers)
		{
			// Bulk save of the whole list.
			var (savedCount, deletedCount) = await _supplierService.SaveManyAsync(suppliers);
			// Only the counts reach other clients.
			Clients.Others.Suppliers_Changed(savedCount, deletedCount); // Notify all other clients on a CRUD operation
			return (savedCount, deletedCount);
		}

		#endregion


		#region Terminal

		public async Task<Terminal?> Terminal_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Terminal lookup by id.
			var terminal = await _terminalService.FindByIdAsync(id, includes);
			return terminal;
		}

		public async Task<Terminal?> Terminal_FindByCodeAsync(string code, string[]? includes = null)
		{
			// Lookup by terminal code, forwarded as given.
			var terminal = await _terminalService.FindByCodeAsync(code, includes);
			return terminal;
		}

		public async Task<List<Terminal>?> Terminal_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of terminals.
			var terminals = await _terminalService.GetUpdatedSinceAsync(dateTime);
			return terminals;
		}

		// Get paginated terminals
		public async Task<PaginatedResult<Terminal>> Terminal_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
		{
			// Uses includeProperties as its include parameter name.
			var paginatedTerminals = await _terminalService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
			return paginatedTerminals;
		}

		public async Task<List<Terminal>?> Terminal_GetAllAsync(string[]? includes = null)
		{
			// Full terminal list.
			var terminals = await _terminalService.GetAllAsync(includes);
			return terminals;
		}

		public async Task<Terminal?> Terminal_GetFirstAsync(List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstTerminal = await _terminalService.GetFirstAsync(orderCriteria, includes);
			return firstTerminal;
		}
		public async Task<Terminal?> Terminal_GetLastAsync(List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastTerminal = await _terminalService.GetLastAsync(orderCriteria, includes);
			return lastTerminal;
		}
		public async Task<Terminal?> Terminal_GetNextAsync(Guid currentId, List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null)
		{
			// Next terminal after currentId.
			var nextTerminal = await _terminalService.GetNextAsync(currentId, orderCriteria, includes);
			return nextTerminal;
		}
		public async Task<Terminal?> Terminal_GetPreviousAsync(Guid currentId, List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous terminal before currentId.
			var previousTerminal = await _terminalService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousTerminal;
		}

		// Create, update and delete terminal
		public async Task<Terminal> Terminal_AddAsync(Terminal terminal)
		{
			// Adds the terminal and returns the service result.
			var modifiedTerminal = await _terminalService.AddAsync(terminal);
			// Broadcasts the argument without awaiting.
			Clients.Others.Terminal_Created(terminal); // Notify all other clients on a CRUD operation
			return modifiedTerminal;
		}

		public async Task<Terminal> Terminal_UpdateAsync(Terminal terminal)
		{
			// Updates, then notifies with the caller's object.
			var modifiedTerminal = await _terminalService.UpdateAsync(terminal);
			Clients.Others.Terminal_Updated(terminal); // Notify all other clients on a CRUD operation
			return modifiedTerminal;
		}

		public async Task<bool> Terminal_DeleteAsync(Terminal terminal)
		{
			// Deletes through the service, then announces.
			var result = await _terminalService.DeleteAsync(terminal);
			// Sent whatever the boolean result.
			Clients.Others.Terminal_Deleted(terminal); // Notify all other clients on a CRUD operation

			return result;
		}
		#endregion


		#region TerminalScreen
		public async Task<List<TerminalScreen>?> TerminalScreen_GetAllAsync(string[]? includes = null)
		{
			// Terminal screens are read-only here.
			var terminalScreens = await _terminalScreenService.GetAllAsync(includes);
			return terminalScreens;
		}
		#endregion


		#region TerminalTemplate

		public async Task<List<TerminalTemplate>?> TerminalTemplate_GetAllAsync(string[]? includes = null)
		{
			// Full list of terminal templates.
			var terminalTemplates = await _terminalTemplateService.GetAllAsync(includes);
			return terminalTemplates;
		}

		public async Task<List<TerminalTemplate>?> TerminalTemplate_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of templates.
			var terminalTemplates = await _terminalTemplateService.GetUpdatedSinceAsync(dateTime);
			return terminalTemplates;
		}

		// Get paginated terminal templates
		public async Task<PaginatedResult<TerminalTemplate>> TerminalTemplate_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedTerminalTemplates = await _terminalTemplateService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedTerminalTemplates;
		}

		public async Task<TerminalTemplate?> TerminalTemplate_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Template lookup by id.
			var terminalTemplate = await _terminalTemplateService.FindByIdAsync(id, includes);
			return terminalTemplate;
		}

		public async Task<TerminalTemplate?> TerminalTemplate_GetFirstAsync(List<OrderCriterion<TerminalTemplate>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstTerminalTemplate = await _terminalTemplateService.GetFirstAsync(orderCriteria, includes);
			return firstTerminalTemplate;
		}
		public async Task<TerminalTemplate?> TerminalTemplate_GetLastAsync(List<OrderCriterion<TerminalTemplate>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastTerminalTemplate = await _terminalTemplateService.GetLastAsync(orderCriteria, includes);
			return lastTerminalTemplate;
		}
		public async Task<TerminalTemplate?> TerminalTemplate_GetNextAsync(Guid currentId, List<OrderCriterion<TerminalTemplate>>? orderCriteria = null, string[]? includes = null)
		{
			// Next template after currentId.
			var nextTerminalTemplate = await _terminalTemplateService.GetNextAsync(currentId, orderCriteria, includes);
			return nextTerminalTemplate;
		}
		public async Task<TerminalTemplate?> TerminalTemplate_GetPreviousAsync(Guid currentId, List<OrderCriterion<TerminalTemplate>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous template before currentId.
			var previousTerminalTemplate = await _terminalTemplateService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousTerminalTemplate;
		}

		// Create, update and delete terminal template
		public async Task<TerminalTemplate> TerminalTemplate_AddAsync(TerminalTemplate terminalTemplate)
		{
			// Adds the template and returns the service result.
			var modifiedTerminalTemplate = await _terminalTemplateService.AddAsync(terminalTemplate);
			// Broadcasts the submitted template.
			Clients.Others.TerminalTemplate_Created(terminalTemplate); // Notify all other clients on a CRUD operation
			return modifiedTerminalTemplate;
		}

		public async Task<TerminalTemplate> TerminalTemplate_UpdateAsync(TerminalTemplate terminalTemplate)
		{
			// Updates, then notifies with the caller's object.
			var modifiedTerminalTemplate = await _terminalTemplateService.UpdateAsync(terminalTemplate);
			Clients.Others.TerminalTemplate_Updated(terminalTemplate); // Notify all other clients on a CRUD operation
			return modifiedTerminalTemplate;
		}

		public async Task<bool> TerminalTemplate_DeleteAsync(TerminalTemplate terminalTemplate)
		{
			// Deletes through the service, then announces.
			var result = await _terminalTemplateService.DeleteAsync(terminalTemplate);
			// Sent whatever the boolean result.
			Clients.Others.TerminalTemplate_Deleted(terminalTemplate); // Notify all other clients on a CRUD operation
			return result;
		}
		#endregion


		#region TerminalTemplateScreen
		public async Task<List<TerminalTemplateScreen>?> TerminalTemplateScreen_GetAllAsync(string[]? includes = null)
		{
			// Template screens are read-only here.
			var terminalTemplateScreens = await _terminalTemplateScreenService.GetAllAsync(includes);
			return terminalTemplateScreens;
		}
		#endregion


		#region UOM

		public async Task<UOM?> UOM_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Unit of measure lookup by id.
			var uom = await _uomService.FindByIdAsync(id, includes);
			return uom;
		}

		public async Task<List<UOM>?> UOM_GetAllAsync(string[]? includes = null)
		{
			// Full list of units.
			var uoms = await _uomService.GetAllAsync(includes);
			return uoms;
		}

		public async Task<List<UOM>?> UOM_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of units.
			var uoms = await _uomService.GetUpdatedSinceAsync(dateTime);
			return uoms;
		}

		// Get paginated UOMs
		public async Task<PaginatedResult<UOM>> UOM_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedUOMs = await _uomService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedUOMs;
		}

		// Get first, last, next and previous UOMs
		public async Task<UOM?> UOM_GetFirstAsync(List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstUOM = await _uomService.GetFirstAsync(orderCriteria, includes);
			return firstUOM;
		}
		public async Task<UOM?> UOM_GetLastAsync(List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastUOM = await _uomService.GetLastAsync(orderCriteria, includes);
			return lastUOM;
		}

		public async Task<UOM?> UOM_GetNextAsync(Guid currentId, List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null)
		{
			// Next unit after currentId.
			var nextUOM = await _uomService.GetNextAsync(currentId, orderCriteria, includes);
			return nextUOM;
		}
		public async Task<UOM?> UOM_GetPreviousAsync(Guid currentId, List<OrderCriterion<UOM>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous unit before currentId.
			var previousUOM = await _uomService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousUOM;
		}

		// Create, update and delete UOMs
		public async Task<UOM> UOM_AddAsync(UOM uom)
		{
			// Adds the unit and returns the service result.
			var modifiedUOM = await _uomService.AddAsync(uom);
			// Unlike most add methods, this broadcasts the service's result, so listeners get the
			// saved form.
			Clients.Others.UOM_Created(modifiedUOM); // Notify all other clients on a CRUD operation
			return modifiedUOM;
		}

		public async Task<UOM> UOM_UpdateAsync(UOM uom)
		{
			var modifiedUOM = await _uomService.UpdateAsync(uom);
			// Also sends the service result rather than the argument.
			Clients.Others.UOM_Updated(modifiedUOM); // Notify all other clients on a CRUD operation
			return modifiedUOM;
		}

		public async Task<bool> UOM_DeleteAsync(UOM uom)
		{
			var result = await _uomService.DeleteAsync(uom);
			// The delete event carries the argument, since there is no returned entity, and is
			// sent whatever the boolean result.
			Clients.Others.UOM_Deleted(uom); // Notify all other clients on a CRUD operation
			return result;
		}
		#endregion


		#region UOMCategory
		public async Task<List<UOMCategory>?> UOMCategory_GetAllAsync(string[]? includes = null)
		{
			// Unit categories are read-only here.
			var uomCategories = await _uomCategoryService.GetAllAsync(includes);
			return uomCategories;
		}

		public async Task<List<UOMCategory>?> UOMCategory_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of unit categories.
			var uomCategories = await _uomCategoryService.GetUpdatedSinceAsync(dateTime);
			return uomCategories;
		}
		#endregion


		#region User

		public async Task<List<User>> User_GetAllAsync(string[]? includes = null)
		{
			// Full user list, returned as a non-nullable list.
			var users = await _userService.GetAllAsync(includes);
			return users;
		}

		public async Task<User?> User_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// User lookup by id.
			var user = await _userService.FindByIdAsync(id, includes);
			return user;
		}

		public async Task<User?> User_FindByUsernameAsync(string username, string[]? includes = null)
		{
			// Lookup by username, forwarded as given.
			var user = await _userService.FindByUsernameAsync(username, includes);
			return user;
		}

		public async Task<User?> User_FindByPinCodeAsync(string pinCode, string[]? includes = null)
		{
			// Lookup by PIN code; unlike Auth_LoginWithPinCode, no token is issued.
			var user = await _userService.FindByPinCodeAsync(pinCode, includes);
			return user;
		}

		public async Task<bool> User_PinCodeExistsAsync(string pinCode, Guid? userId = null)
		{
			// The optional userId is passed through unchanged; the service alone decides how it
			// affects the existence check.
			var exists = await _userService.PinCodeExistsAsync(pinCode, userId);
			return exists;
		}

		public async Task<List<User>> User_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of users.
			var users = await _userService.GetUpdatedSinceAsync(dateTime);
			return users;
		}

		// Get paginated User
		public async Task<PaginatedResult<User>> User_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
		{
			// Paging arguments are forwarded unchanged.
			var paginatedUsers = await _userService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
			return paginatedUsers;
		}

		// Get first, last, next and previous users
		public async Task<User?> User_GetFirstAsync(List<OrderCriterion<User>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstUser = await _userService.GetFirstAsync(orderCriteria, includes);
			return firstUser;
		}
		public async Task<User?> User_GetLastAsync(List<OrderCriterion<User>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastUser = await _userService.GetLastAsync(orderCriteria, includes);
			return lastUser;
		}
		public async Task<User?> User_GetNextAsync(Guid currentId, List<OrderCriterion<User>>? orderCriteria = null, string[]? includes = null)
		{
			// Next user after currentId.
			var nextUser = await _userService.GetNextAsync(currentId, orderCriteria, includes);
			return nextUser;
		}
		public async Task<User?> User_GetPreviousAsync(Guid currentId, List<OrderCriterion<User>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous user before currentId.
			var previousUser = await _userService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousUser;
		}

		// Create, update and delete User
		public async Task<User> User_AddAsync(User user)
		{
			// Adds the user and returns the service result.
			var modifiedUser = await _userService.AddAsync(user);
			// Broadcasts the submitted user object as received.
			Clients.Others.User_Created(user); // Notify all other clients on a CRUD operation
			return modifiedUser;
		}

		public async Task<User> User_UpdateAsync(User user)
		{
			// Updates, then notifies with the caller's object.
			var modifiedUser = await _userService.UpdateAsync(user);
			Clients.Others.User_Updated(user); // Notify all other clients on a CRUD operation
			return modifiedUser;
		}

		public async Task<bool> User_DeleteAsync(User user)
		{
			// Deletes through the service, then announces.
			var result = await _userService.DeleteAsync(user);
			// Sent whatever the boolean result.
			Clients.Others.User_Deleted(user); // Notify all other clients on a CRUD operation
			return result;
		}
		#endregion


		#region Vehicle

		public async Task<List<Vehicle>?> Vehicle_GetAllAsync(string[]? includes = null)
		{
			// Full vehicle list.
			var vehicles = await _vehicleService.GetAllAsync(includes);
			return vehicles;
		}

		public async Task<List<Vehicle>?> Vehicle_GetUpdatedSinceAsync(DateTime dateTime)
		{
			// Timestamp-based fetch of vehicles.
			var vehicles = await _vehicleService.GetUpdatedSinceAsync(dateTime);
			return vehicles;
		}

		// Get paginated vehicles
		public async Task<PaginatedResult<Vehicle>> Vehicle_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
		{
			// Uses includeProperties as its include parameter name.
			var paginatedVehicles = await _vehicleService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
			return paginatedVehicles;
		}

		public async Task<Vehicle?> Vehicle_FindByIdAsync(Guid id, string[]? includes = null)
		{
			// Vehicle lookup by id.
			var vehicle = await _vehicleService.FindByIdAsync(id, includes);
			return vehicle;
		}

		public async Task<Vehicle?> Vehicle_FindByLicensePlateAsync(string licensePlate, string[]? includes = null)
		{
			// Lookup by licence plate, forwarded as given, with no trimming or case change.
			var vehicle = await _vehicleService.FindByLicensePlateAsync(licensePlate, includes);
			return vehicle;
		}

		// Get first, last, next and previous vehicles
		public async Task<Vehicle?> Vehicle_GetFirstAsync(List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null)
		{
			// Optional ordering; with null, the service chooses.
			var firstVehicle = await _vehicleService.GetFirstAsync(orderCriteria, includes);
			return firstVehicle;
		}
		public async Task<Vehicle?> Vehicle_GetLastAsync(List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null)
		{
			// Mirror of GetFirst.
			var lastVehicle = await _vehicleService.GetLastAsync(orderCriteria, includes);
			return lastVehicle;
		}
		public async Task<Vehicle?> Vehicle_GetNextAsync(Guid currentId, List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null)
		{
			// Next vehicle after currentId.
			var nextVehicle = await _vehicleService.GetNextAsync(currentId, orderCriteria, includes);
			return nextVehicle;
		}
		public async Task<Vehicle?> Vehicle_GetPreviousAsync(Guid currentId, List<OrderCriterion<Vehicle>>? orderCriteria = null, string[]? includes = null)
		{
			// Previous vehicle before currentId.
			var previousVehicle = await _vehicleService.GetPreviousAsync(currentId, orderCriteria, includes);
			return previousVehicle;
		}

		public async Task<Vehicle> Vehicle_AddAsync(Vehicle vehicle)
		{
			// Adds the vehicle and returns the service result.
			var modifiedVehicle = await _vehicleService.AddAsync(vehicle);
			// Broadcasts the argument without awaiting.
			Clients.Others.Vehicle_Created(vehicle); // Notify all other clients on a CRUD operation
			return modifiedVehicle;
		}

		public async Task<Vehicle> Vehicle_UpdateAsync(Vehicle vehicle)
		{
			// Updates, then notifies with the caller's object.
			var modifiedVehicle = await _vehicleService.UpdateAsync(vehicle);
			Clients.Others.Vehicle_Updated(vehicle); // Notify all other clients on a CRUD operation
			return modifiedVehicle;
		}

		public async Task<bool> Vehicle_DeleteAsync(Vehicle vehicle)
		{
			// Deletes through the service, then announces.
			var result = await _vehicleService.DeleteAsync(vehicle);
			// Sent whatever the boolean result.
			Clients.Others.Vehicle_Deleted(vehicle); // Notify all other clients on a CRUD operation

			return result;
		}

		public async Task<(int savedCount, int deletedCount)> Vehicle_SaveManyAsync(List<Vehicle> vehicles)
		{
			// Bulk save of the whole list.
			var (savedCount, deletedCount) = await _vehicleService.SaveManyAsync(vehicles);
			// Only the counts reach other clients.
			Clients.Others.Vehicles_Changed(savedCount, deletedCount); // Notify all other clients on a CRUD operation
			return (savedCount, deletedCount);
		}
		#endregion


		#region ReportFile

		public async Task<List<ReportFile>?> ReportFile_GetAllAsync(bool includeContent = false)
		{
			// includeContent defaults to false and is forwarded as is, so by default the service
			// is asked for files without their content.
			var reportFiles = await _reportFileService.GetAllAsync(includeContent);
			return reportFiles;
		}

		public async Task<List<ReportFile>?> ReportFile_GetByTypeIdAsync(string typeId, bool includeContent = false)
		{
			// The type id is a string, not a Guid, and is forwarded unchanged.
			var reportFiles = await _reportFileService.GetByTypeIdAsync(typeId, includeContent);
			return reportFiles;
		}

		public async Task<List<ReportFile>?> ReportFile_GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false)
		{
			// Timestamp-based fetch that also honours includeContent.
			var reportFiles = await _reportFileService.GetUpdatedSinceAsync(dateTime, includeContent);
			return reportFiles;
		}

		public async Task<ReportFile?> ReportFile_FindByIdAsync(string id, bool includeContent = false)
		{
			// Report files are keyed by a string id rather than a Guid.
			var reportFile = await _reportFileService.FindByIdAsync(id, includeContent);
			return reportFile;
		}

		public async Task<ReportFile?> ReportFile_AddAsync(ReportFile reportFile)
		{
			// The service result is nullable, and a null is returned to the caller as is.
			var reportFileResult = await _reportFileService.AddAsync(reportFile);
			// The event goes out even when the service returned null, and it carries the argument.
			Clients.Others.ReportFile_Created(reportFile); // Notify all other clients on a CRUD operation
			return reportFileResult;
		}

		public async Task<ReportFile?> ReportFile_UpdateAsync(ReportFile reportFile)
		{
			var reportFileResult = await _reportFileService.UpdateAsync(reportFile);
			// Sent after the update whatever the service returned, with the caller's object.
			Clients.Others.ReportFile_Updated(reportFile); // Notify all other clients on a CRUD operation
			return reportFileResult;
		}

		public async Task<bool> ReportFile_DeleteAsync(ReportFile reportFile)
		{
			var result = await _reportFileService.DeleteAsync(reportFile);
			// Sent whatever the boolean result, so listeners hear of every delete request that did
			// not throw.
			Clients.Others.ReportFile_Deleted(reportFile); // Notify all other clients on a CRUD operation
			return result;
		}
		#endregion
	}
}
