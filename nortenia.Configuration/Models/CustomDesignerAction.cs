namespace nortenia.Configuration.Models
{
    using System;
    using System.Reflection;


    /// <summary>
    /// Marks a method as an editor action; MethodInfo is the method to run and Parametre what it
    /// is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class CustomDesignerAction : Attribute
    {
        public MethodInfo MethodInfo { get; protected set; }

        public TypeParametre Parametre { get; set; }
    }


    /// <summary>
    /// The action runs the public static method methodName of type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class CustomDesignerActionAttribute : CustomDesignerAction
    {
        public CustomDesignerActionAttribute(Type type, string methodName)
        {
            MethodInfo = type.GetMethod(methodName);
        }
    }
}
