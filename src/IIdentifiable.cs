/// <summary>
/// ID識別管理。
/// </summary>
public interface	IIdentifiable<T_TYPE>
{
	/// <summary>
	/// IDを返します。
	/// キーを持たせたい、好きなキー型にすれば良い。
	/// </summary>
	T_TYPE getID();

};
