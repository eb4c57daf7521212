/// <summary>
/// Parameterless callback with no result, usable as a method group.
/// </summary>
public delegate void Callfuc();
