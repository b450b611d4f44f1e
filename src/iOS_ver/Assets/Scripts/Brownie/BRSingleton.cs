/// <summary>
/// Creates one T on the first read of instance and returns that same object afterwards.
/// </summary>
public class BRSingleton<T> where T: class, new()
{
	private static T obj;
	
	private BRSingleton(){}
	static BRSingleton(){}
	
	public static T instance
	{
		get 
		{
			if(obj == null)
			{
				obj = new T();
			}
			return obj;
		}
	}
}
