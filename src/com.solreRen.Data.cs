/*
 * Holds only an empty internal class, DataMarker, in this namespace.
 */
namespace com.solreRen.Data
{
	class DataMarker
	{
	}
}
