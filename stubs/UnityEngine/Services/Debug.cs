// Stand-in for UnityEngine.Debug: each message is one line on Console.Out ("Error: " / "Warning: " prefixes).
using System;
namespace UnityEngine
{
    public partial class Debug
    {
        static readonly object s_Lock = new object();
        static void Write(string prefix, object message)
        {
            string s = message == null ? "Null" : message.ToString();
            lock (s_Lock) Console.Out.WriteLine(prefix + s);
        }
        public static void Log(object message) => Write("", message);
        /// <summary>
        /// The context object is ignored here, where Unity uses it to link the message to that
        /// object in the editor console.
        /// </summary>
        public static void Log(object message, Object context) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogWarning(object message, Object context) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogError(object message, Object context) => Write("Error: ", message);
        public static void LogException(Exception e) => Write("Error: ", e);
        public static void LogException(Exception e, Object context) => Write("Error: ", e);
        public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => Write("Warning: ", string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Write("Error: ", string.Format(format, args));
    }
}
