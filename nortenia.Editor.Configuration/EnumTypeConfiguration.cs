namespace nortenia.Configuration
{
	/// <summary>
	/// Kind of collection a node holds; the collection kinds end in "Collection", the others do not.
	/// </summary>
	public enum EnumTypeConfiguration
	{
		None,
		UndefinedCollection,
		ConnectionStringsCollection,
		ProvidersCollection,
		KeyValueCollection,
		AddRemoveClearMapCollection,
		AddRemoveClearMapAlternateCollection,
		BasicMapCollection,
		BasicMapAlternateCollection,
		ComplexCollection,
		String,
		Connexion,
		Key
	}
}
