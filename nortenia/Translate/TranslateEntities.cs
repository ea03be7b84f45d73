/*
 * An Entity Framework ObjectContext over the model container named TranslateEntities, exposing the
 * TranslationValues entity set and wrapping the stored functions TranslateGet,
 * TranslateGetContext, TranslateGetContextCulture, TranslateGetCulture and TranslateSet, each
 * returning TranslateGet_Result rows. TranslationValues is a tracked entity keyed by a Guid Id;
 * TranslateGet_Result is a complex type with the same five properties that the functions return.
 * Every property setter surrounds SetValidValue with change-tracking reports and partial hook
 * methods, which do nothing unless another part of the partial class implements them. Each
 * constructor enables lazy loading and then calls OnContextCreated.
 */
using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace nortenia.Translate
{
    /// <summary>
    /// There are no comments for TranslateEntities in the schema.
    /// </summary>
    public partial class TranslateEntities : ObjectContext
    {
        /// <summary>
        /// Initializes a new TranslateEntities object using the connection string found in the 'TranslateEntities' section of the application configuration file.
        /// </summary>
        public TranslateEntities()
            : base("name=TranslateEntities", "TranslateEntities")
        {
            // Lazy loading is switched on before OnContextCreated runs, so an implementation of
            // that hook can still turn it off.
            this.ContextOptions.LazyLoadingEnabled = true;
            // OnContextCreated does nothing unless another part of this partial class implements
            // it.
            OnContextCreated();
        }

        /// <summary>
        /// Initialize a new TranslateEntities object.
        /// </summary>
        public TranslateEntities(string connectionString)
            : base(connectionString, "TranslateEntities")
        {
            // The connectionString may be a full entity connection string or the "name=..." form
            // that points into configuration.
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Initialize a new TranslateEntities object.
        /// </summary>
        public TranslateEntities(EntityConnection connection)
            : base(connection, "TranslateEntities")
        {
            // The same setup as the other constructors, over a connection the caller supplies.
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Partial hook called at the end of every constructor.
        /// </summary>
        partial void OnContextCreated();

        #region ObjectSet Properties
    
        /// <summary>
        /// There are no comments for TranslationValues in the schema.
        /// </summary>
        public ObjectSet<TranslationValues> TranslationValues
        {
            get
            {
                // The ObjectSet is created on first read and reused; "TranslationValues" must
                // match the entity set name in the model's container.
                if ((_TranslationValues == null))
                {
                    _TranslationValues = base.CreateObjectSet<TranslationValues>("TranslationValues");
                }
                return _TranslationValues;
            }
        }
        private ObjectSet<TranslationValues> _TranslationValues;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the TranslationValues EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTranslationValues(TranslationValues translationValues)
        {
            // AddObject puts the entity in the Added state; it is inserted only when SaveChanges
            // runs.
            base.AddObject("TranslationValues", translationValues);
        }

        #endregion
        #region Function Imports
        public ObjectResult<TranslateGet_Result> TranslateGet(string clef, string context, string culture)
        {
            // Each parameter name, such as "Clef", must match the parameter name of the function
            // import in the model.
            ObjectParameter clefParameter;
            if (clef != null)
            {
                // A non-null argument gives a parameter whose value and type come from the string.
                clefParameter = new ObjectParameter("Clef", clef);
            }
            else
            {
                // A null argument gives a string-typed parameter with no value, which is sent to
                // the database as null.
                clefParameter = new ObjectParameter("Clef", typeof(string));
            }
    
            ObjectParameter contextParameter;
            if (context != null)
            {
                contextParameter = new ObjectParameter("Context", context);
            }
            else
            {
                contextParameter = new ObjectParameter("Context", typeof(string));
            }
    
            ObjectParameter cultureParameter;
            if (culture != null)
            {
                cultureParameter = new ObjectParameter("Culture", culture);
            }
            else
            {
                cultureParameter = new ObjectParameter("Culture", typeof(string));
            }
            // ExecuteFunction runs the function import named "TranslateGet"; the returned
            // ObjectResult can be enumerated only once, and a second enumeration throws
            // InvalidOperationException.
            return base.ExecuteFunction<TranslateGet_Result>("TranslateGet", clefParameter, contextParameter, cultureParameter);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectResult<TranslateGet_Result> TranslateGetContext(string context)
        {
            // The same null handling as TranslateGet, for the single context argument.
            ObjectParameter contextParameter;
            if (context != null)
            {
                contextParameter = new ObjectParameter("Context", context);
            }
            else
            {
                contextParameter = new ObjectParameter("Context", typeof(string));
            }
    
            // Returns every row the function yields for the context, shaped as
            // TranslateGet_Result.
            return base.ExecuteFunction<TranslateGet_Result>("TranslateGetContext", contextParameter);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectResult<TranslateGet_Result> TranslateGetContextCulture(string context, string culture)
        {
            ObjectParameter contextParameter;
            if (context != null)
            {
                contextParameter = new ObjectParameter("Context", context);
            }
            else
            {
                contextParameter = new ObjectParameter("Context", typeof(string));
            }
    
            // A null culture is passed as a typed null, as for the context.
            ObjectParameter cultureParameter;
            if (culture != null)
            {
                cultureParameter = new ObjectParameter("Culture", culture);
            }
            else
            {
                cultureParameter = new ObjectParameter("Culture", typeof(string));
            }
    
            // The two parameters are passed in the order the function import declares them.
            return base.ExecuteFunction<TranslateGet_Result>("TranslateGetContextCulture", contextParameter, cultureParameter);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectResult<TranslateGet_Result> TranslateGetCulture(string culture)
        {
            ObjectParameter cultureParameter;
            if (culture != null)
            {
                cultureParameter = new ObjectParameter("Culture", culture);
            }
            else
            {
                cultureParameter = new ObjectParameter("Culture", typeof(string));
            }
    
            // Like the other functions, the result is read through an ObjectResult that can be
            // enumerated only once.
            return base.ExecuteFunction<TranslateGet_Result>("TranslateGetCulture", cultureParameter);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectResult<TranslateGet_Result> TranslateSet(string clef, string context, string culture, string value)
        {
            ObjectParameter clefParameter;
            if (clef != null)
            {
                clefParameter = new ObjectParameter("Clef", clef);
            }
            else
            {
                clefParameter = new ObjectParameter("Clef", typeof(string));
            }
    
            ObjectParameter contextParameter;
            if (context != null)
            {
                contextParameter = new ObjectParameter("Context", context);
            }
            else
            {
                contextParameter = new ObjectParameter("Context", typeof(string));
            }
    
            ObjectParameter cultureParameter;
            if (culture != null)
            {
                cultureParameter = new ObjectParameter("Culture", culture);
            }
            else
            {
                cultureParameter = new ObjectParameter("Culture", typeof(string));
            }
    
            // The Value parameter follows the same rule: null becomes a string-typed parameter
            // with no value.
            ObjectParameter valueParameter;
            if (value != null)
            {
                valueParameter = new ObjectParameter("Value", value);
            }
            else
            {
                valueParameter = new ObjectParameter("Value", typeof(string));
            }
    
            // TranslateSet also returns TranslateGet_Result rows, so the caller reads its output
            // like a lookup.
            return base.ExecuteFunction<TranslateGet_Result>("TranslateSet", clefParameter, contextParameter, cultureParameter, valueParameter);
        }

        #endregion
    }
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="TranslateModel", Name="TranslationValues")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class TranslationValues : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new TranslationValues object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="clef">Initial value of the Clef property.</param>
        /// <param name="context">Initial value of the Context property.</param>
        /// <param name="culture">Initial value of the Culture property.</param>
        /// <param name="value">Initial value of the Value property.</param>
        public static TranslationValues CreateTranslationValues(global::System.Guid id, global::System.String clef, global::System.String context, global::System.String culture, global::System.String value)
        {
            // The object is created detached; the setters below still run their change reports and
            // hooks.
            TranslationValues translationValues = new TranslationValues();
            // Each property is assigned through its setter, so a null string here throws from that
            // setter's SetValidValue call.
            translationValues.Id = id;
            translationValues.Clef = clef;
            translationValues.Context = context;
            translationValues.Culture = culture;
            translationValues.Value = value;
            return translationValues;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Assigning the same Id skips the change reports; changing the key of an entity
                // already tracked by a context makes ReportPropertyChanging throw.
                if (_Id != value)
                {
                    // The Changing hook runs before the change report and the write, so an
                    // implementation sees the old value in _Id and the new one as its argument.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // SetValidValue returns a Guid unchanged; there is no null case for a value
                    // type.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Clef
        {
            get
            {
                return _Clef;
            }
            set
            {
                // Unlike Id, the string setters have no equality check, so every assignment runs
                // the hooks and change reports, even with an unchanged value.
                OnClefChanging(value);
                ReportPropertyChanging("Clef");
                // The false argument marks the property non-nullable: SetValidValue throws
                // ConstraintException for null and otherwise returns the value.
                _Clef = StructuralObject.SetValidValue(value, false);
                // ReportPropertyChanged follows the field write, so the tracker records the new
                // value.
                ReportPropertyChanged("Clef");
                OnClefChanged();
            }
        }
        private global::System.String _Clef;
        partial void OnClefChanging(global::System.String value);
        partial void OnClefChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Context
        {
            get
            {
                return _Context;
            }
            set
            {
                // The same sequence as Clef: hook, changing report, validated write, changed
                // report, hook.
                OnContextChanging(value);
                ReportPropertyChanging("Context");
                // Context cannot be set to null; SetValidValue throws ConstraintException.
                _Context = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Context");
                OnContextChanged();
            }
        }
        private global::System.String _Context;
        partial void OnContextChanging(global::System.String value);
        partial void OnContextChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Culture
        {
            get
            {
                return _Culture;
            }
            set
            {
                OnCultureChanging(value);
                ReportPropertyChanging("Culture");
                // Culture is stored as a plain string, not a CultureInfo, and cannot be null.
                _Culture = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Culture");
                OnCultureChanged();
            }
        }
        private global::System.String _Culture;
        partial void OnCultureChanging(global::System.String value);
        partial void OnCultureChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                OnValueChanging(value);
                ReportPropertyChanging("Value");
                // Value, the translated text, cannot be null either; an empty string passes the
                // check.
                _Value = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Value");
                OnValueChanged();
            }
        }
        private global::System.String _Value;
        partial void OnValueChanging(global::System.String value);
        partial void OnValueChanged();

        #endregion

    
    }
    
    #endregion
    #region Complex Types
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="TranslateModel", Name="TranslateGet_Result")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class TranslateGet_Result : ComplexObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new TranslateGet_Result object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="clef">Initial value of the Clef property.</param>
        /// <param name="context">Initial value of the Context property.</param>
        /// <param name="culture">Initial value of the Culture property.</param>
        /// <param name="value">Initial value of the Value property.</param>
        public static TranslateGet_Result CreateTranslateGet_Result(global::System.Guid id, global::System.String clef, global::System.String context, global::System.String culture, global::System.String value)
        {
            // Builds a result object with all five values set through the setters; the object is
            // not attached to any context.
            TranslateGet_Result translateGet_Result = new TranslateGet_Result();
            translateGet_Result.Id = id;
            translateGet_Result.Clef = clef;
            translateGet_Result.Context = context;
            translateGet_Result.Culture = culture;
            translateGet_Result.Value = value;
            return translateGet_Result;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Here Id is not a key and has no equality check, so each assignment runs the
                // hooks and reports, unlike TranslationValues.Id.
                OnIdChanging(value);
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
                OnIdChanged();
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Clef
        {
            get
            {
                return _Clef;
            }
            set
            {
                OnClefChanging(value);
                ReportPropertyChanging("Clef");
                // The same non-null rule as the entity: a null Clef throws ConstraintException.
                _Clef = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Clef");
                OnClefChanged();
            }
        }
        private global::System.String _Clef;
        partial void OnClefChanging(global::System.String value);
        partial void OnClefChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Context
        {
            get
            {
                return _Context;
            }
            set
            {
                OnContextChanging(value);
                ReportPropertyChanging("Context");
                // The changing and changed reports on a complex object are passed to an owning
                // entity, if it has one; a function result has none.
                _Context = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Context");
                OnContextChanged();
            }
        }
        private global::System.String _Context;
        partial void OnContextChanging(global::System.String value);
        partial void OnContextChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Culture
        {
            get
            {
                return _Culture;
            }
            set
            {
                OnCultureChanging(value);
                ReportPropertyChanging("Culture");
                // Culture must be non-null here as well.
                _Culture = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Culture");
                OnCultureChanged();
            }
        }
        private global::System.String _Culture;
        partial void OnCultureChanging(global::System.String value);
        partial void OnCultureChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                OnValueChanging(value);
                ReportPropertyChanging("Value");
                // Value must be non-null; the partial hooks around it run only if implemented in
                // another part of the class.
                _Value = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Value");
                OnValueChanged();
            }
        }
        private global::System.String _Value;
        partial void OnValueChanging(global::System.String value);
        partial void OnValueChanged();

        #endregion

    
    }
    
    #endregion

    
}
