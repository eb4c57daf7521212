/*
 * Holds only an empty internal class, BoardMarker, in this namespace.
 */
namespace com.solreRen.Board
{
	class BoardMarker
	{
	}
}
