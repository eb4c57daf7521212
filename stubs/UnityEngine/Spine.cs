// Stand-in for this project of the Spine runtime: the game only imports the namespace (Test.cs).
namespace Spine
{
	public class Skeleton { }
}
