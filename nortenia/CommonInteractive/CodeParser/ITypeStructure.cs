/*
 * Describes a type as a member node with settable flags for its kind, its variance, its
 * accessibility and whether it is a value or reference type. It also has BaseType and
 * UnderlyingType nodes, and methods that return its full name and namespace as text. Each flag is
 * a separate bool with its own setter, so the interface itself ties none of them to another.
 */
using System;
using nortenia.CommonInteractive.CodeParser;

namespace nortenia.CommonInteractive.CodeParser
{
    public interface ITypeStructure : IMemberStructure
    {
        #region Property IsAbstract
        bool IsAbstract { get; set; }
        #endregion

        #region Property IsAnonymousType
        bool IsAnonymousType { get; set; }
        #endregion

        #region Property IsArray
        bool IsArray { get; set; }
        #endregion

        #region Property IsClass
        bool IsClass { get; set; }
        #endregion

        #region Property IsConstructed
        bool IsConstructed { get; set; }
        #endregion

        #region Property IsContravariant
        bool IsContravariant { get; set; }
        #endregion

        #region Property IsCovariant
        bool IsCovariant { get; set; }
        #endregion

        #region Property IsDelegate
        bool IsDelegate { get; set; }
        #endregion

        #region Property IsDynamic
        bool IsDynamic { get; set; }
        #endregion

        #region Property IsEnum
        bool IsEnum { get; set; }
        #endregion

        #region Property IsInterface
        bool IsInterface { get; set; }
        #endregion

        #region Property IsInternal
        /// <summary>
        /// IsInternal, IsPrivate, IsProtected, IsProtectedOrInternal and IsPublic sit beside the
        /// Accessibility value inherited from IMemberStructure, and nothing in the interface keeps
        /// the two in step.
        /// </summary>
        bool IsInternal { get; set; }
        #endregion

        #region Property IsNested
        bool IsNested { get; set; }
        #endregion

        #region Property IsPointer
        bool IsPointer { get; set; }
        #endregion

        #region Property IsPredefinedType
        bool IsPredefinedType { get; set; }
        #endregion

        #region Property IsPrivate
        bool IsPrivate { get; set; }
        #endregion

        #region Property IsProtected
        bool IsProtected { get; set; }
        #endregion

        #region Property IsProtectedOrInternal
        bool IsProtectedOrInternal { get; set; }
        #endregion

        #region Property IsPublic
        bool IsPublic { get; set; }
        #endregion

        #region Property IsReferenceType
        /// <summary>
        /// IsReferenceType and IsValueType have separate setters, so each one has to be set on its
        /// own.
        /// </summary>
        bool IsReferenceType { get; set; }
        #endregion

        #region Property IsSealed
        bool IsSealed { get; set; }
        #endregion

        #region Property IsStatic
        bool IsStatic { get; set; }
        #endregion

        #region Property IsStruct
        bool IsStruct { get; set; }
        #endregion

        #region Property IsTypeParameter
        bool IsTypeParameter { get; set; }
        #endregion

        #region Property IsUnknown
        bool IsUnknown { get; set; }
        #endregion

        #region Property IsValueType
        bool IsValueType { get; set; }
        #endregion

        #region Property BaseType
        /// <summary>
        /// BaseType and UnderlyingType are both member nodes rather than System.Type values.
        /// </summary>
        IMemberStructure BaseType { get; set; }
        #endregion

        #region Property UnderlyingType
        IMemberStructure UnderlyingType { get; set; }
        #endregion

        #region Method GetFullname
        String GetFullname();
        #endregion

        #region Method GetNamespace
        /// <summary>
        /// Has the same signature as INamespaceStructure.GetNamespace, but ITypeStructure does not
        /// extend that interface.
        /// </summary>
        String GetNamespace();
        #endregion

    }
}
