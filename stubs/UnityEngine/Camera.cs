// Stand-in of the Unity 4 engine for this project: Camera, only to find the main camera (tag "MainCamera").
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var c in PlayerLoop.comps)
                {
                    var cam = c as Camera;
                    if (cam != null && cam.Live && cam.go.tag == "MainCamera") return cam;
                }
                return null;
            }
        }
    }
}
