/// <summary>
/// I xml import.
/// </summary>
public interface IXMLImport
{
	/// <summary>
	/// Determines whether this instance imoport.
	/// </summary>
	/// <returns><c>true</c> if this instance imoport; otherwise, <c>false</c>.</returns>
	bool Import();

	/// <summary>
	/// Determines whether this instance export.
	/// </summary>
	/// <returns><c>true</c> if this instance export; otherwise, <c>false</c>.</returns>
	bool Export();

};
