/*
 * Declares client callbacks for each entity type. Single-entity notices named Type_Created,
 * Type_Updated or Type_Deleted carry the entity itself. Plural Types_Changed notices report two
 * counts, savedCount and deletedCount. Not every entity has every callback, so sending a new kind
 * of notice means declaring its member here first.
 */
using Shared.Data.Entities;

namespace Shared.Data.Events
{
	/// <summary>
	/// The callbacks that the hub calls on its clients.
	/// </summary>
	public interface IApiHubClient
	{
		/// <summary>
		/// Company has only an Updated callback, with no Created or Deleted.
		/// </summary>
		Task Company_Updated(Company company);
		Task Customer_Created(Customer customer);
		Task Customer_Deleted(Customer customer);
		Task Customer_Updated(Customer customer);
		/// <summary>
		/// Only customers, drivers, employees, products, suppliers and vehicles have a plural
		/// Changed callback with counts.
		/// </summary>
		Task Customers_Changed(int savedCount, int deletedCount);
		/// <summary>
		/// Documents get Created and Updated callbacks but no Deleted one.
		/// </summary>
		Task Document_Created(Document document);
		Task Document_Updated(Document document);
		Task Driver_Created(Driver driver);
		Task Driver_Deleted(Driver driver);
		Task Driver_Updated(Driver driver);
		Task Drivers_Changed(int savedCount, int deletedCount);
		/// <summary>
		/// EggGrader, like HandlingUnitType, Location, Series, Terminal, TerminalTemplate, UOM and
		/// User, has the trio but no plural callback.
		/// </summary>
		Task EggGrader_Created(EggGrader eggGrader);
		Task EggGrader_Deleted(EggGrader eggGrader);
		Task EggGrader_Updated(EggGrader eggGrader);
		Task Employee_Created(Employee employee);
		Task Employee_Deleted(Employee employee);
		Task Employee_Updated(Employee employee);
		Task Employees_Changed(int savedCount, int deletedCount);
		Task HandlingUnitType_Created(HandlingUnitType handlingUnitType);
		Task HandlingUnitType_Deleted(HandlingUnitType handlingUnitType);
		Task HandlingUnitType_Updated(HandlingUnitType handlingUnitType);
		Task Location_Created(Location location);
		Task Location_Deleted(Location location);
		Task Location_Updated(Location location);
		Task Product_Created(Product product);
		Task Product_Deleted(Product product);
		Task Product_Updated(Product product);
		/// <summary>
		/// Mapping rows get their own trio of callbacks, separate from the Product ones.
		/// </summary>
		Task ProductHandlingUnitTypeMapping_Created(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
		Task ProductHandlingUnitTypeMapping_Deleted(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
		Task ProductHandlingUnitTypeMapping_Updated(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
		Task Products_Changed(int savedCount, int deletedCount);
		/// <summary>
		/// ReportFile is not a BaseEntity, so this payload has a string Id and no CreatedAt.
		/// </summary>
		Task ReportFile_Created(ReportFile reportFile);
		Task ReportFile_Deleted(ReportFile reportFile);
		Task ReportFile_Updated(ReportFile reportFile);
		Task Series_Created(Series series);
		Task Series_Deleted(Series series);
		Task Series_Updated(Series series);
		Task Supplier_Created(Supplier supplier);
		Task Supplier_Deleted(Supplier supplier);
		Task Supplier_Updated(Supplier supplier);
		Task Suppliers_Changed(int savedCount, int deletedCount);
		Task Terminal_Created(Terminal terminal);
		Task Terminal_Deleted(Terminal terminal);
		Task Terminal_Updated(Terminal terminal);
		Task TerminalTemplate_Created(TerminalTemplate terminalTemplate);
		Task TerminalTemplate_Deleted(TerminalTemplate terminalTemplate);
		Task TerminalTemplate_Updated(TerminalTemplate terminalTemplate);
		Task UOM_Created(UOM uom);
		Task UOM_Deleted(UOM uom);
		Task UOM_Updated(UOM uom);
		Task User_Created(User user);
		Task User_Deleted(User user);
		Task User_Updated(User user);
		Task Vehicle_Created(Vehicle vehicle);
		Task Vehicle_Deleted(Vehicle vehicle);
		Task Vehicle_Updated(Vehicle vehicle);
		Task Vehicles_Changed(int savedCount, int deletedCount);
	}
}
