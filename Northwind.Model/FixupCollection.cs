namespace Northwind.Model {
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    /// <summary>
    /// A collection that raises CollectionChanged with NewItems or OldItems for every add and
    /// remove, clearing included, so that the owner can keep each item's back-reference in step.
    /// </summary>
    public class FixupCollection<T> : ObservableCollection<T> {
        /// <summary>
        /// Removes the items one by one, so each removal is reported with its OldItems.
        /// </summary>
        protected override void ClearItems() {
            new List<T>(this).ForEach(t => this.Remove(t));
        }
    }
}
