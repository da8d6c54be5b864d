/// <summary>
/// Mono单例。
/// </summary>
public class SingletonDontDestoryUnity<T> : UnityEngine.MonoBehaviour where T : SingletonDontDestoryUnity<T> {
    /// <summary>
    /// The one registered instance; any later copy destroys itself in Awake.
    /// </summary>
    private static SingletonDontDestoryUnity<T> mInstance;

    public static T Instance {
        get {
            // Gives null until some instance has run Awake.
            return (T) (object) mInstance;
        }
    }

    public static bool Exists {
        get { return (mInstance != null); }
    }

    protected virtual void Awake() {
        // A second copy removes its whole game object at once and never registers.
        if (mInstance != null) {
            UnityEngine.Object.DestroyImmediate(gameObject);
            return;
        }

        mInstance = this;
        DontDestroyOnLoad(this);
    }

    protected virtual void OnDestroy() {
        // Only the registered instance clears the field, so a destroyed duplicate leaves it
        // intact.
        if (mInstance == this) {
            mInstance = null;
        }
    }
}
