/*
 * Six states; Undefine comes first and so is the default value, 0.
 */
using System;

namespace nortenia.CommonInteractive.Config
{
	public enum Status
	{
		Undefine,
		InProgress,
		Other,
		Successfull,
		Fail,
		Exception
	}

}
