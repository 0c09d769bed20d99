/*
 * Declares ApplicationType, whose only value is Update2.
 */
namespace Shared.Common.Enums
{
	public enum ApplicationType
	{
		Update2
	}
}
