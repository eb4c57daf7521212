// Stand-in of the Unity 4 engine for this project: the Android Java bridge. Static calls are recorded as
// "<method in lower case> <arguments>" (the billing class's Pay gives "pay <index>"); nothing answers, so
// nothing is ever paid.
namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void CallStatic(string methodName, params object[] args)
        {
            Host.Record(methodName.ToLowerInvariant() + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
        }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
