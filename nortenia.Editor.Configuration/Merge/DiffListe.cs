namespace nortenia.Editor.Configuration.Merge
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Collection of pending merge differences; ChangeFrm removes rows as they are handled and
    /// closes when it is empty.
    /// </summary>
    public class DiffListe : ObservableCollection<DiffItem>
    {
        /// <summary>
        /// Gets a value indicating whether [contains added].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [contains added]; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsAdded
        {
            get
            {
                return this.ContainsType(EnumDiff.SectionAdded);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [contains updated].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [contains updated]; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsUpdated
        {
            get
            {
                return this.ContainsType(EnumDiff.SectionUpdated);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [contains deleted].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [contains deleted]; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsDeleted
        {
            get
            {
                return this.ContainsType(EnumDiff.SectionDeleted);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [contains only added].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [contains only added]; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsOnlyAdded
        {
            get
            {
                return this.ContainsOnlyType(EnumDiff.SectionAdded);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [contains only updated].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [contains only updated]; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsOnlyUpdated
        {
            get
            {
                return this.ContainsOnlyType(EnumDiff.SectionUpdated);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [contains only deleted].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [contains only deleted]; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsOnlyDeleted
        {
            get
            {
                return this.ContainsOnlyType(EnumDiff.SectionDeleted);
            }
        }

        /// <summary>
        /// Determines whether [contains type].
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>
        /// 	<c>true</c> if [contains type] [the specified type]; otherwise, <c>false</c>.
        /// </returns>
        private bool ContainsType(EnumDiff type)
        {
            // True as soon as one row has the given type; false for an empty list.
            foreach (var diff in this)
            {
                if (diff.Type == type)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// False as soon as one row has another type; an empty list returns true, so every
        /// ContainsOnly property is true together when there are no rows.
        /// </summary>
        private bool ContainsOnlyType(EnumDiff type)
        {
            foreach (var diff in this)
            {
                if (diff.Type != type)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
