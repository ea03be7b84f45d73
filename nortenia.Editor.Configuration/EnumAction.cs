namespace nortenia.Configuration
{
	/// <summary>
	/// Kind of an element action. ButtonFactory makes Editor, Properties and RemoveFromCollection
	/// actions, which the ribbon's Add, Edit and Remove look for under their other names.
	/// </summary>
	public enum EnumAction
	{
		Editor,
		Properties,
		RemoveFromCollection,
		Method,
		AddNewElement = Editor,
		Edit = Properties,
		Remove = RemoveFromCollection
	}
}
