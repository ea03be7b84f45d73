namespace nortenia.Configuration.Models
{
    using System;


    /// <summary>
    /// Marks a type that needs a configuration section of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class RequireConfigurationSectionAttribute : CustomDesignerAttribute
    {
        public RequireConfigurationSectionAttribute()
            : base("RequireConfigurationSection")
        {
        }

        /// <summary>
        /// True when the type, given as a Type or by its name, carries this attribute.
        /// </summary>
        public static bool IsPresent(object value)
        {
            Type type = value as Type;
            if (type == null && value is string)
                type = Type.GetType((string)value, false);
            return type != null && IsDefined(type, typeof(RequireConfigurationSectionAttribute));
        }
    }
}
