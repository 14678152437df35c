/// <summary>
/// Lazily creates one shared T on the first read of instance and returns it on every later read.
/// </summary>
public class BRSingleton<T> where T : class, new()
{
	static private T sInstance;
	
//	Singleton
	private BRSingleton(){}
	
	static public T instance{
		get{
			if(sInstance == null)
			{
				sInstance = new T();
			}
			return sInstance;
		}
	}
}
