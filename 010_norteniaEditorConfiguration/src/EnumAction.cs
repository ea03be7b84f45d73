namespace nortenia.Configuration
{
	/// <summary>
	/// Kind of an element action.
	/// </summary>
	public enum EnumAction
	{
		Editor,
		Properties,
		RemoveFromCollection,
		Method,
		AddNewElement,
		Edit,
		Remove
	}
}
