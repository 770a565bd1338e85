/*
 * A category tree node that is itself an observable collection of child Category nodes, carrying a
 * TypeId, name, key and selection and expansion state; among its own properties only IsExpanded
 * reports changes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ReCalcPackagePrice.Models
{
    public class Category : ObservableCollection<Category>
    {
        /// <summary>
        /// Name starts as empty rather than null.
        /// </summary>
        public Category()
        {
            this.Name = string.Empty;
        }

        public Category( string categoryName )
        {
            this.Name = categoryName;
        }

        public TypeId TypeId { get; set; }

        public string Name { get; set; }

        public int CategoryKey { get; set; }

        public bool HasDetails { get; set; }

        /// <summary>
        /// ネストカテゴリ Pattern.Composite
        /// </summary>
        public Category Children { get; set; }

        private bool isExpanded;

        public bool IsSelected { get; set; }

        public bool IsExpanded 
        {
            get { return this.isExpanded; }
            // Raises PropertyChanged through the inherited ObservableCollection method on every
            // set, even when the value is unchanged.
            set
            {
                this.isExpanded = value;
                this.OnPropertyChanged( new PropertyChangedEventArgs( "IsExpanded" ) );
            }
        }
    }
}
