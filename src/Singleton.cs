/// <summary>
/// One T for the whole run, made on first use.
/// </summary>
public class Singleton<T> where T : new() {
	static T instance;
	public static T Instance {
		get {
			if (instance == null) instance = new T ();
			return instance;
		}
	}
}
