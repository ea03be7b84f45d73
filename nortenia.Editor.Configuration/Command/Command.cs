using dps = nortenia.Configuration;


namespace nortenia.Editor.Configuration.Command
{
	/// <summary>
	/// One recorded property change on an element, replayed by reflection.
	/// </summary>
	public class Command : ICommand
	{
		object instance;
		System.Reflection.PropertyInfo property;

		/// <summary>
		/// The section's name is taken at creation, so the section must be non-null.
		/// </summary>
		public Command(dps.IElementSection section, TypeChange typeChange, object instance, System.Reflection.PropertyInfo property, object oldValue, object newValue)
		{
			Element = section;
			Section = section.Section;
			Name = Section.SectionInformation.Name;
			Change = typeChange;
			this.instance = instance;
			this.property = property;
			ValueUndo = oldValue;
			ValueRedo = newValue;
		}

		public dps.IElementSection Element
		{
			get;
			private set;
		}

		/// <summary>
		/// Donnees si le changement &#233;tait bon
		/// </summary>
		public System.Configuration.ConfigurationSection Section
		{
			get;
			private set;
		}

		/// <summary>
		/// la commande dont on change le statut
		/// </summary>
		public TypeChange Change { get; private set; }

		/// <summary>
		/// Valeur a undo
		/// </summary>
		public object ValueUndo { get; private set; }

		/// <summary>
		/// Valeur a redo
		/// </summary>
		public object ValueRedo { get; private set; }

		/// <summary>
		/// nom de la commande
		/// </summary>
		public string Name
		{
			get;
			private set;
		}

		/// <summary>
		/// Cette propri&#233;t&#233; indique si la modif vient du undo ou du do
		/// </summary>
		public bool IsUndo
		{
			get;
			private set;
		}

		/// <summary>
		/// cette propriete indique si la modif vient réellement d'un redo
		/// </summary>
		public bool IsRedo { get; set; }

		/// <summary>
		/// Annule la commande
		/// </summary>
		public void Undo()
		{
			// si l'on est actuellement la selection dans l'editeur de configuration
			// on se sert des mecanismes internes de l'editeur sinon directement les reflections :
			if (UCConfigEdit.SelectedItem == Element)
			{
				foreach (dps.IConfigProperty p in UCConfigEdit.PropertiesListe)
				{
					if (property.Name == p.PropertyName)
					{
						p.Value = ValueUndo;
						return;
					}
				}
			}
			
			// marge d'erreur au cas ou la redo d&#233;cale les proprietes
			property.SetValue(instance, ValueUndo, null);
		}

		public void Redo()
		{
			// si l'on est actuellement la selection dans l'editeur de configuration
			// on se sert des mecanismes internes de l'editeur sinon directement les reflections :
			if (UCConfigEdit.SelectedItem == Element)
			{
				foreach (dps.IConfigProperty p in UCConfigEdit.PropertiesListe)
				{
					if (property.Name == p.PropertyName)
					{
						p.Value = ValueRedo;
						return;
					}
				}
			}

			// marge d'erreur au cas ou la redo d&#233;cale les proprietes
			property.SetValue(instance, ValueRedo, null);
		}
	}
}
