/*
 * Names the severity levels passed as the context of log entries.
 */
namespace nortenia.LazyLoading
{
	public enum ContextLog
	{
		Information, //0
		Verbose, //1
		Warning, //2
		Debug, //3
		Error //4
	}
}
