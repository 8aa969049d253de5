/*
 * Gives each subclass one shared instance. Instance returns the cached one, otherwise finds one in
 * the scene, otherwise creates a new GameObject for it. Awake destroys later duplicates and keeps
 * the survivor across scene loads.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
    public static T Instance
    {
        get
        {
            if (_instance != null)
                return _instance;
            _instance = FindObjectOfType<T>();

            if (_instance != null)
                return _instance;

            var singletonGameObject = new GameObject();
            _instance = singletonGameObject.AddComponent<T>();
            singletonGameObject.name = typeof(T) + " (Singleton)";

            return _instance;
        }
    }

    protected virtual void Awake()
    {
        if (_instance != null && _instance != this)
        {
            // Destroys the whole GameObject, including any other components on it.
            Destroy(gameObject);
            return;
        }
        _instance = this as T;
        DontDestroyOnLoad(gameObject);
    }
}
