/// <summary>
/// Lets a type report its ID, of type T_TYPE, through getID().
/// </summary>
public interface IIdentifiable<T_TYPE>
{
	T_TYPE getID();
}
