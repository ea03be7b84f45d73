using System;
using System.Reflection;

namespace nortenia.Configuration
{
	/// <summary>
	/// An action offered by a node, run as a plain Action.
	/// </summary>
	public interface IElementAction
	{
		Action Action { get; set; }
		string ActionName { get; set; }
		bool IsForChildren { get; set; }
		string Label { get; set; }
		MethodInfo Method { get; set; }
		Models.TypeParametre Parameter { get; set; }
		EnumAction TypeAction { get; set; }
	}
}
