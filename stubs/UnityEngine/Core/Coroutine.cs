// Stand-in for Unity's yield instructions (Unity engine): Coroutine, WaitForSeconds, WaitForEndOfFrame, CustomYieldInstruction, AsyncOperation ...
using System;
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public partial class YieldInstruction { }
    public sealed partial class Coroutine : YieldInstruction
    {
        internal enum Wait { Next, Seconds, EndOfFrame, Cond }
        internal MonoBehaviour owner; internal IEnumerator root; internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done; internal Wait kind; internal float at; internal int frame; internal Func<bool> cond;
    }
    public sealed partial class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed partial class WaitUntil : CustomYieldInstruction { readonly Func<bool> p; public WaitUntil(Func<bool> predicate) { p = predicate; } public override bool keepWaiting => !p(); }
    public sealed partial class WaitWhile : CustomYieldInstruction { readonly Func<bool> p; public WaitWhile(Func<bool> predicate) { p = predicate; } public override bool keepWaiting => p(); }
    /// Everything loads at once here: an operation is done when it is made.
    public partial class AsyncOperation : YieldInstruction { public bool isDone => true; }
}
