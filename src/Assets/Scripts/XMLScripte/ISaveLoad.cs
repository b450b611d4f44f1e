/// <summary>
/// Lets an object write its state into a SaveData and read it back.
/// </summary>
public interface ISaveLoad
{
	void load( SaveData iSaveData );
	void save( SaveData iSaveData );
}
