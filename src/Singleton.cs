/*
 * Gives lazily created single instances. Singleton<T> builds T with new() on first access, while
 * SingletonMono<T> finds an existing scene component and caches it.
 */
using UnityEngine;

public abstract class Singleton<T> where T : class , new()
{
    protected static T mInstance = null;
    protected Singleton()
    {
        Singleton<T>.mInstance = null;
    }

    public static T getInstance
    {
        get
        {
            if (Singleton<T>.mInstance == null)
                Singleton<T>.mInstance = new T();

            return Singleton<T>.mInstance;
        }
    }
}
public abstract class SingletonMono<T> : MonoBehaviour where T : SingletonMono<T>
{
    protected static T mInstance = null;
    void Awake()
    {
    }

    public static T getInstance
    {
        get
        {
            // If no such component is in the scene this returns null, and the lookup is tried
            // again on the next access.
            if (null == mInstance)
            {
                mInstance = (T)GameObject.FindObjectOfType(typeof(T));
            }
            return mInstance;
        }
    }

    protected SingletonMono()
    {
    }
}
