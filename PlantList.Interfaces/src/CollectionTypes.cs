/*
 * Defines small lookup types for plant attributes and fixed, preloaded collections of them.
 * Moisture, Exposure and UsdaHardinessZone compare and hash by Name alone, so Contains and IndexOf
 * match on the label and ignore Id. The read-only collections are filled by private List
 * subclasses whose constructors add entries in Id order. The color collections allow only in-place
 * updates of entries they already hold, while the hardiness zone collection builds its entries
 * arithmetically from half-step values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GarvoLio
{
    public class Moisture
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Equality depends on Name only, so two instances with different Id but the same Name are
        /// equal. A null or non-Moisture argument is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            Moisture m = obj as Moisture;
            if (m == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(this.Name))
            {
                return false;
            }
            return this.Name.Equals(m.Name);
        }

        /// <summary>
        /// Hashes Name to stay consistent with Equals, and a null Name maps to 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.Name == null)
            {
                return 0;
            }
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            return this.Name ?? base.ToString();
        }
    }

    /// <summary>
    /// Wraps a fixed three-entry list, and as a ReadOnlyCollection it exposes no public way to add
    /// or remove entries.
    /// </summary>
    public class MoistureCollection : ReadOnlyCollection<Moisture>
    {
        public MoistureCollection()
            : base(new MoistureList())
        {
        }
        private class MoistureList : List<Moisture>
        {
            public MoistureList()
            {
                this.Add(new Moisture() { Id = 1, Name = "Dry" });
                this.Add(new Moisture() { Id = 2, Name = "Moist" });
                this.Add(new Moisture() { Id = 3, Name = "Wet" });
            }
        }

    }


    public class FlowerColorCollection : ReadOnlyCollection<FlowerColor>
    {
        public FlowerColorCollection()
            : base(new FlowerColorList())
        {
        }
        /// <summary>
        /// Updates an existing entry rather than adding one, so the collection keeps its 15 seeded
        /// entries. A null color, or one that Contains does not find, is ignored. A match found by
        /// FlowerColor's own equality has its Name and Value overwritten from the argument.
        /// </summary>
        public void Add(FlowerColor color)
        {
            if (color == null)
            {
                return;
            }
            else if (this.Contains(color))
            {
                // IndexOf uses the same equality as Contains, so i points at the matching entry.
                int i = this.IndexOf(color);
                this[i].Name = color.Name;
                this[i].Value = color.Value;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Entries are seeded with Id and Name only; Value keeps its default until Add copies one
        /// in.
        /// </summary>
        private class FlowerColorList : List<FlowerColor>
        {
            public FlowerColorList()
            {
                this.Add(new FlowerColor() { Id = 1, Name = "Black" });
                this.Add(new FlowerColor() { Id = 2, Name = "Blue" });
                this.Add(new FlowerColor() { Id = 3, Name = "Brown" });
                this.Add(new FlowerColor() { Id = 4, Name = "Green" });
                this.Add(new FlowerColor() { Id = 5, Name = "Lavender" });
                this.Add(new FlowerColor() { Id = 6, Name = "None" });
                this.Add(new FlowerColor() { Id = 7, Name = "Orange" });
                this.Add(new FlowerColor() { Id = 8, Name = "Pink" });
                this.Add(new FlowerColor() { Id = 9, Name = "Purple" });
                this.Add(new FlowerColor() { Id = 10, Name = "Red" });
                this.Add(new FlowerColor() { Id = 11, Name = "Rust or Bronze" });
                this.Add(new FlowerColor() { Id = 12, Name = "Salmon" });
                this.Add(new FlowerColor() { Id = 13, Name = "Unknown" });
                this.Add(new FlowerColor() { Id = 14, Name = "White" });
                this.Add(new FlowerColor() { Id = 15, Name = "Yellow" });

            }
        }
    }


    public class FoliageColorCollection : ReadOnlyCollection<FoliageColor>
    {
        public FoliageColorCollection()
            : base(new FoliageColorList())
        {
        }

        /// <summary>
        /// Follows the same update-only rule as FlowerColorCollection.Add: it matches on
        /// FoliageColor equality, copies Name and Value, and leaves the count at eight.
        /// </summary>
        public void Add(FoliageColor color)
        {
            if (color == null)
            {
                return;
            }
            else if (this.Contains(color))
            {
                int i = this.IndexOf(color);
                this[i].Name = color.Name;
                this[i].Value = color.Value;
            }
            else
            {
                return;
            }
        }

        private class FoliageColorList : List<FoliageColor>
        {
            public FoliageColorList()
            {
                this.Add(new FoliageColor() { Id = 1, Name = "Blue" });
                this.Add(new FoliageColor() { Id = 2, Name = "Green" });
                this.Add(new FoliageColor() { Id = 3, Name = "Orange" });
                this.Add(new FoliageColor() { Id = 4, Name = "Pink" });
                this.Add(new FoliageColor() { Id = 5, Name = "Purple" });
                this.Add(new FoliageColor() { Id = 6, Name = "Silvery" });
                this.Add(new FoliageColor() { Id = 7, Name = "Variegated" });
                this.Add(new FoliageColor() { Id = 8, Name = "Yellow" });
            }

        }
    }

    /// <summary>
    /// Holds a fixed three-entry list with Ids 1 to 3.
    /// </summary>
    public class ExposureCollection : ReadOnlyCollection<Exposure>
    {
        public ExposureCollection()
            : base(new ExposureList())
        {
        }
        private class ExposureList : List<Exposure>
        {
            public ExposureList()
            {
                this.Add(new Exposure() { Id = 1, Name = "Shade" });
                this.Add(new Exposure() { Id = 2, Name = "Part Shade" });
                this.Add(new Exposure() { Id = 3, Name = "Full Sun" });
            }
        }
    }

    /// <summary>
    /// Mirrors Moisture: equality and hashing use Name only, and ToString falls back to the base
    /// result when Name is null.
    /// </summary>
    public class Exposure
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            Exposure e = obj as Exposure;
            if (e == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(this.Name))
            {
                return false;
            }
            return this.Name.Equals(e.Name);
        }

        public override int GetHashCode()
        {
            if (this.Name == null)
            {
                return 0;
            }
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            return this.Name ?? base.ToString();
        }
    }

    public class UsdaHardinessZone
    {
        /// <summary>
        /// Holds the numeric zone value as set by UsdaHardinessZoneCollection, where a .5 fraction
        /// marks the B half of a zone.
        /// </summary>
        public double Id { get; set; }
        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            UsdaHardinessZone u = obj as UsdaHardinessZone;
            if (u == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(this.Name))
            {
                return false;
            }
            return this.Name.Equals(u.Name);
        }

        public override int GetHashCode()
        {
            if (this.Name == null)
            {
                return 0;
            }
            return this.Name.GetHashCode();
        }

        public override string ToString()
        {
            if (this.Name == null)
            {
                return base.ToString();
            }
            return this.Name.ToString();
        }
    }
    /// <summary>
    /// Unlike the other collections, this one is observable and mutable, so callers can add or
    /// remove zones after construction and receive change notifications.
    /// </summary>
    public class UsdaHardinessZoneCollection : ObservableCollection<UsdaHardinessZone>
    {
        public UsdaHardinessZoneCollection()
            : base()
        {
            // Steps through 1.0, 1.5, … 11.5, giving 22 zones. Half steps are exact in binary
            // floating point, so the loop does not drift and stops once i reaches 12.0.
            for (double i = 1; i < 12.0; i += 0.5)
            {
                // Name is the integer part plus "A" for a whole value or "B" for a half value. For
                // example, i = 3.0 gives "3A", while i = 3.5 truncates to 3 and, since 3.5 > 3,
                // gets "B" for "3B".
                this.Add(new UsdaHardinessZone()
                {
                    Id = i,
                    Name = (Convert.ToInt32(Math.Truncate(i))).ToString()
                                    + ((i > Math.Truncate(i)) ? "B" : "A")
                });
            }

        }
    }
}
