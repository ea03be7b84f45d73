using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Collections;
using System.Reflection;

using nortenia.Configuration;
using nortenia.Configuration.Models;



namespace nortenia.Editor.Configuration
{
	/// <summary>
	/// Wraps an element action so the editor can run it as a plain Action, either from a reflected
	/// method on the configuration element or from a ready-made delegate.
	/// </summary>
	public class ElementAction : IElementAction
	{
		public ElementAction(EnumAction typeAction, string actionName, string nameButton, MethodInfo method, TypeParametre parameter, IElementSection section)
		{
			this.TypeAction = typeAction;
			this.Parameter = parameter;
			this.Label = nameButton;
			this.Method = method;
			this.ActionName = actionName;
			this.ElementSection = section;

			// The parameter count picks the wrapper: none runs Act, one runs ActWithArgument; any other count
			// throws, so such methods cannot become actions.
			parameters = method.GetParameters();

			if (parameters.Count() == 0)
				Action = new Action(Act);
			else if (parameters.Count() == 1)
				Action = new Action(ActWithArgument);
			else
				throw new Exception("");
		}

		/// <summary>
		/// Here the delegate is run as given, so Method, Parameter and Instance stay unset and
		/// Refresh never runs for this action.
		/// </summary>
		public ElementAction(EnumAction typeAction, string actionName, string nameButton, Action method, ElementSection section)
		{
			this.TypeAction = typeAction;
			this.Label = nameButton;
			this.ActionName = actionName;
			this.ElementSection = section;
			Action = method;
		}

		public string Label { get; set; }
		public ConfigurationElement Instance { get; set; }
		public MethodInfo Method { get; set; }
		public string ActionName { get; set; }
		public bool IsForChildren { get; set; }
		public Action Action { get; set; }

		ParameterInfo[] parameters;
		/// <summary>
		/// Instance must be set before the action runs, since the method is invoked on it.
		/// </summary>
		private void Act()
		{
			Method.Invoke(Instance, null);
			Refresh();
		}
		/// <summary>
		/// For the Section and fieldElement parameters the current element section is passed; for New a fresh object
		/// of the parameter type is built, every public string property is set to "new", and the
		/// object is passed. For any other parameter value null is passed.
		/// </summary>
		private void ActWithArgument()
		{
			object argument = null;
			switch (Parameter)
			{
				case TypeParametre.Section:
				case TypeParametre.fieldElement:
					argument = ElementSection;
					break;
				case TypeParametre.New:
					Type parameterType = parameters[0].ParameterType;
					if (parameterType.IsAbstract || parameterType.IsInterface)
						throw new Exception("the abstract parameter method can't be instancied.");

					argument = Activator.CreateInstance(parameterType);
					foreach (PropertyInfo property in argument.GetType().GetProperties())
					{
						if (property.PropertyType == typeof(string))
							property.SetValue(argument, "new", null);
					}

					break;
			}
			Method.Invoke(Instance, new object[] { argument });
			Refresh();
		}

		/// <summary>
		/// After the call, any element found in an enumerable Instance that the tree does not yet
		/// hold is added as a deletable child, so new collection items show up at once.
		/// </summary>
		private void Refresh()
		{
			if (Instance is IEnumerable)
			{
				IEnumerable items = Instance as IEnumerable;
				foreach (ConfigurationElement item in items)
				{
					if (!ElementSection.Contains(item))
					{
						IElementSection element = ElementSection.AddConfigurationElement(item, item.GetType().Name);
						element.CanDel = true;

						element.ContextTitle.Inherited = System.Windows.Visibility.Hidden;
					}
				}
			}
		}

		public IElementSection ElementSection { get; set; }
		public nortenia.Configuration.Models.TypeParametre Parameter { get; set; }
		public EnumAction TypeAction { get; set; }
	}
}
