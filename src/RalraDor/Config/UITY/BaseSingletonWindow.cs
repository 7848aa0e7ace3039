/*
 * Gives each window subclass a static accessor that lazily fetches and caches the instance
 * WindowManager registered under the type's class name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BaseSingletonWindow<T> : BaseWindow where T : BaseWindow
{
    protected static T mSingleton;
    public BaseSingletonWindow(string name) : base(name) { }

    public static T Singleton
    {
        get
        {
            if (mSingleton == null)
            {
                mSingleton = SingletonTemplate<WindowManager>.Singleton.getWindow(typeof(T).Name) as T;
            }
            return mSingleton;
        }
    }
}
