/*
 * Shared constants; the Guid is a static field because Guid values cannot be declared const.
 */
using System;

namespace nortenia.CommonInteractive
{
	public static class VSConstants
	{
		public const String LabelOutput = "Diagnostic Configuration";
		public static Guid OutputConfiguration = new Guid("C99A3384-EBBF-401A-92FE-756DD1590CCA");
	}
}
