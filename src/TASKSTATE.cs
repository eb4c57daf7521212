/// <summary>
/// Task states; underway equals wait, and both are 0, so finish is 1 and getted is 2.
/// </summary>
public enum TASKSTATE
{
	wait = 0,
	underway = wait,
	finish,
	getted,
}
