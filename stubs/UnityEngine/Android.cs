// Stand-in of the Unity 4 engine for this project: the Android Java bridge. Static calls are recorded as
// "<method in lower case> <arguments>" (the billing class's Pay gives "pay <index>"). The billing bridge answers
// each Pay one frame later as it answers a Unity game: SendMessage("OnPayResult", "<index>,<0|1>") to the object
// "PayResult"; it answers unpaid (0) unless a test set Host.BillingPaid.
namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        internal static readonly System.Collections.Generic.List<string> answers = new System.Collections.Generic.List<string>();
        public void CallStatic(string methodName, params object[] args)
        {
            Host.Record(methodName.ToLowerInvariant() + " " + string.Join(" ", args));
            answers.Add(args[0] + (Host.BillingPaid ? ",1" : ",0"));
        }
        internal static void Answer()
        {
            var due = answers.ToArray();
            answers.Clear();
            var g = GameObject.Find("PayResult");
            if (g != null) foreach (var a in due) g.SendMessage("OnPayResult", a);
        }
        public T GetStatic<T>(string fieldName) { return default(T); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
