/// <summary>
/// Lazily created process-wide instance of any class with a parameterless constructor; creation is
/// not guarded against concurrent first access.
/// </summary>
public class BRSingleton<T> where T : class, new()
{
	static private T obj;
	
//	Singleton
	private BRSingleton(){}
	
	static public T instance{
		get{
			if(obj == null)
			{
				obj = new T();
			}
			return obj;
		}
	}
}
