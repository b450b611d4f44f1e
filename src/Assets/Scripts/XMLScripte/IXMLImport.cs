/// <summary>
/// Contract with two parameterless operations, Import and Export, each returning a bool to its
/// caller.
/// </summary>
public interface IXMLImport
{
	bool Import();
	bool Export();
}
