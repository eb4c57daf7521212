/// <summary>
/// Kinds of network request, set on NetBase.m_NetType.
/// </summary>
public enum NetType
{
    None,
    Login,
    GetID,
    Log,
    Notice,
    NewCard,
    GM
}
