/*
 * Lazily supplies one shared component per type: Instance returns the cached one, else searches
 * the scene, else creates a GameObject named after the type with the component added.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
        
    protected Singleton()
    {
        
    }
        
    public static T Instance
    {
        get
        {
            return _instance != null ? _instance : GetInstance();
        }
    }
    
    private static T GetInstance() {
        _instance = FindObjectOfType(typeof(T)) as T;
            
        if (_instance == null)
        {
            GameObject obj = new GameObject();
            obj.name = typeof(T).Name;
            
            _instance = obj.AddComponent<T>();
            // Only a newly created instance gets the Init message; one found in the scene does
            // not.
            _instance.SendMessage("Init");
        }
        
        return _instance;
    }

    protected virtual void Init()
    {
        Debug.Log("Init - " + this);
    }
}
