namespace nortenia.Configuration
{
	/// <summary>
	/// One editable property row of a node.
	/// </summary>
	public interface IConfigProperty
	{
		string PropertyName { get; set; }
		object Value { get; set; }
		void RefreshForm();
	}
}
