/*
 * Holds a serializable plant list made of an observable collection of plants plus category and
 * size collections, each created with the list and exposed only through getters. Add, Remove, the
 * indexer and Count all delegate to Items, so anything bound to Items sees each change through its
 * collection-change events. The category collection starts with fourteen built-in entries and
 * merges a matching category into the stored one instead of adding it twice. The sunset-zone
 * collection holds a fixed run of twenty-four zones whose stored values Add can update.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace GarvoLio
{
    /// <summary>
    /// Represents an object containing a collection of <see cref="Plant"/> objects,
    /// as well as added <see cref="PlantCategory"/> objects.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "PlantList", Namespace = "http://www.garvolio.example/schemas/PlantList/v1.0")]
    public class PlantList
    {
        /// <summary>
        /// Get-only properties expose these instances, so XmlSerializer fills them by calling their
        /// public Add on the existing object; for categories, that sends loaded entries through the
        /// merging Add.
        /// </summary>
        private ObservableCollection<Plant> _items = new ObservableCollection<Plant>();
        private PlantCategoryCollection _categories = new PlantCategoryCollection();
        private PlantSizeCollection _sizes = new PlantSizeCollection();

        public PlantList()
        {
        }

        public void Add(Plant plant)
        {
            this.Items.Add(plant);
        }

        public void Remove(Plant plant)
        {
            // When the plant is absent, Collection<T>.Remove returns false and leaves the list
            // unchanged; the result is discarded here.
            this.Items.Remove(plant);
        }

        /// <summary>
        /// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the underlying
        /// collection, and setting an item raises a Replace change event.
        /// </summary>
        public Plant this[int index]
        {
            get { return this.Items[index]; }
            set { this.Items[index] = value; }
        }

        /// <summary>
        /// Gets the count of <see cref="Plant"/> objects maintained in this
        /// <see cref="PlantList"/>.
        /// </summary>
        public int Count
        {
            get { return Items.Count; }
        }

        public ObservableCollection<Plant> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Gets the list of <see cref="PlantCategory"/> objects that have been declared
        /// for this <see cref="PlantList"/>.
        /// </summary>
        public PlantCategoryCollection Categories
        {
            get { return _categories; }
        }

        public PlantSizeCollection Sizes
        {
            get { return _sizes; }
        }

        /// <summary>
        /// Serialized as an attribute of the root element; a list whose sort field was never set
        /// sorts by BotanicalName, the enum's zero value.
        /// </summary>
        [XmlAttribute]
        public PlantListSortField SortField { get; set; }

        [XmlElement]
        public PlantListLock Lock { get; set; }
    }

    #region PlantList helper classes

    public class SunsetZoneCollection : ReadOnlyCollection<SunsetZone>
    {
        public SunsetZoneCollection() : base(new SunsetZoneList())
        {
        }

        public void Add(SunsetZone zone)
        {
            if (zone == null)
            {
                return;
            }
            else if (Contains(zone))
            {
                // IndexOf finds the first entry that matches under the same equality Contains
                // used; only its Value is copied, so the stored instance stays in place.
                int index = IndexOf(zone);
                this[index].Value = zone.Value;
            }
        }

        private class SunsetZoneList : List<SunsetZone>
        {
            public SunsetZoneList()
            {
                // add new ids here.
                for (int i = 1; i < 25; i++)
                {
                    // Ids run from 1 through 24, giving 24 zones.
                    base.Add(new SunsetZone(i));
                }
            }
        }
    }

    /// <summary>
    /// Represents a single category collection.
    /// </summary>
    [Serializable]
    public class PlantCategoryCollection : ReadOnlyCollection<PlantCategory>
    {
        public PlantCategoryCollection() : base(new PlantCategoryList())
        {
        }

        /// <summary>
        /// Updates Name and Value of the stored entry with the same Name; a category with a new Name
        /// is appended. Null is ignored.
        /// </summary>
        public void Add(PlantCategory cat)
        {
            if (cat == null)
            {
                return;
            }
            else if (Contains(cat))
            {
                // The stored entry is changed in place rather than replaced, so any references
                // already held to it see the new Name and Value.
                int index = IndexOf(cat);
                this[index].Name = cat.Name;
                this[index].Value = cat.Value;
            }
            else
            {
                // Items is the protected wrapped list, so writing through it goes past the
                // read-only wrapper, whose public IList.Add would throw NotSupportedException.
                Items.Add(cat);
            }
        }

        private class PlantCategoryList : List<PlantCategory>
        {
            /// <summary>
            /// Seeds fourteen categories with Ids 1 to 14 in order and sets no Value on them; later
            /// calls to the merging Add are matched against these entries.
            /// </summary>
            public PlantCategoryList()
            {
                // add new ids here.
                base.Add(new PlantCategory { Id = 1, Name = "Annual" });
                base.Add(new PlantCategory { Id = 2, Name = "Biennial" });
                base.Add(new PlantCategory { Id = 3, Name = "Conifer" });
                base.Add(new PlantCategory { Id = 4, Name = "Fern" });
                base.Add(new PlantCategory { Id = 5, Name = "Grass" });
                base.Add(new PlantCategory { Id = 6, Name = "Groundcover" });
                base.Add(new PlantCategory { Id = 7, Name = "Herb" });
                base.Add(new PlantCategory { Id = 8, Name = "Interior Plant" });
                base.Add(new PlantCategory { Id = 9, Name = "Perennial" });
                base.Add(new PlantCategory { Id = 10, Name = "Shrub" });
                base.Add(new PlantCategory { Id = 11, Name = "Succulent" });
                base.Add(new PlantCategory { Id = 12, Name = "Tree" });
                base.Add(new PlantCategory { Id = 13, Name = "Vine" });
                base.Add(new PlantCategory { Id = 14, Name = "Palm" });
            }
        }
    }

    public enum PlantListSortField
    {
        BotanicalName,
        CommonName
    }

    #endregion
}
