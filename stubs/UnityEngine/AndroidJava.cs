// Stand-in for the Unity engine's Java bridge and the Android side behind it: the activity
// (com.unity3d.player.UnityPlayer.currentActivity) with its ad/CMS SDK is an ad service, not
// rebuilt here. Each call is logged by method name with its string arguments; nothing answers.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android <- " + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
