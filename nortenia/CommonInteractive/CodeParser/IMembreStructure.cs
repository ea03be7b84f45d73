/*
 * Defines the contract every code element node shares. A node is a keyed, indexed and enumerable
 * collection of child nodes that raises collection and property change notifications and can be
 * disposed. Each node also has a name, key, kind text, location, visibility and a Parent that can
 * only be read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using nortenia.CollectionBase;

namespace nortenia.CommonInteractive.CodeParser
{
    public interface IMemberStructure : ITableCollection<IMemberStructure, string>, ITableIndexedCollection<IMemberStructure>, IEnumerableNotifier<IMemberStructure>, INotifyCollectionChanged, INotifyPropertyChanged, IEnumerable<IMemberStructure>, IDisposable, IFirstChanceCollectionGet<IMemberStructure>
    {
        MemberVisibility Accessibility { get; set; }

        string Key { get; set; }

        Location Location { get; set; }

        string MemberType { get; set; }

        string Name { get; set; }

        IMemberStructure Parent { get; }
    }

    /// <summary>
    /// Values run from 0 to 4 in the order shown, from Private up to Public.
    /// </summary>
    public enum MemberVisibility
    {
        Private,
        Internal,
        Protected,
        InternalProtected,
        Public
    }
}
