/*
 * Empty interface that declares no members for implementers to provide.
 */
namespace Shared.Interfaces
{
	public interface IApiHub
	{
	}
}
