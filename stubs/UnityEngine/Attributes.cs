// Stand-in of the Unity 4 engine for this project: the AddComponentMenu attribute (editor menu path; no effect here).
namespace UnityEngine
{
    public sealed class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
