/*
 * Base for scene singletons: GetInstance finds and caches the first T in the scene, and Awake
 * destroys the whole GameObject of any other copy.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviourのシングルトンの基本クラス
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T sInstance;
    /// <summary>
    /// インスタンスの取得
    /// </summary>
    /// <returns></returns>
    public static T GetInstance()
    {
        if( sInstance == null)
        {
            sInstance = (T)FindObjectOfType(typeof(T));
        }

        return sInstance;
    }

    protected virtual void Initialize()
    {

    }

	void Awake()
    {
        if (sInstance == null)
        {
            sInstance = SingletonMonoBehaviour<T>.GetInstance();
            if(sInstance == null)
            {
                Debug.LogError(gameObject.name);
            }
        }
        // A second copy removes its entire GameObject, including its other components, and skips
        // Initialize, so Initialize runs only on the kept instance.
        if (sInstance != this)
        {
            DestroyObject(gameObject);
            return;
        }
        Initialize();
	}
}
