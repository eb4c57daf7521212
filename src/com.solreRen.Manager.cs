/*
 * Holds only an empty internal class, ManagerMarker, in this namespace.
 */
namespace com.solreRen.Manager
{
	class ManagerMarker
	{
	}
}
