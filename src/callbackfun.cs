/// <summary>
/// Method type that takes one string and returns nothing.
/// </summary>
public delegate void callbackfun(string text);
