using UnityEngine;

public class Singleton<T> where T : MonoBehaviour
{
    static T instance;

    /// <summary>
    /// The live T, or a new GameObject holding one that is kept across scene loads.
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                instance = obj.AddComponent<T>();
                Object.DontDestroyOnLoad(obj);
            }
            return instance;
        }
    }
}
