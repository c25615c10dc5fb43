/*
 * Describes one plant record that an editor can bind to and copy. The option collections are
 * created by field initializers, which run before the constructor body. The constructor then reads
 * default names from application settings, picks matching entries from freshly built exposure,
 * moisture and hardiness-zone collections, and marks the default flower and foliage colors.
 * BotanicalName drives KeyCode, which is regenerated on read until it is marked manually altered.
 * Clone builds a new default Plant and copies values across, relying on both instances' option
 * collections having the same order.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using GarvoLio.Properties;

namespace GarvoLio
{
    public class Plant : INotifyPropertyChanged, ICloneable
    {

        public Plant()
        {
            Id = Guid.NewGuid();
            HorticopiaId = "";
            var exposures = new ExposureCollection();

            // First throws InvalidOperationException when no entry carries the configured name, so
            // each default setting must match an existing entry.
            Exposure1 = exposures.First(e => e.Name == Settings.Default.DefaultExposure1);
            Exposure2 = exposures.First(e => e.Name == Settings.Default.DefaultExposure2);

            var moisture = new MoistureCollection();

            Moisture1 = moisture.First(m => m.Name == Settings.Default.DefaultMoisture1);
            Moisture2 = moisture.First(m => m.Name == Settings.Default.DefaultMoisture2);

            var hardinessZones = new UsdaHardinessZoneCollection();

            UsdaHardinessZone1 = hardinessZones.First(h => h.Name == Settings.Default.DefaultUSDAHardinessZone1);
            UsdaHardinessZone2 = hardinessZones.First(h => h.Name == Settings.Default.DefaultUSDAHardinessZone2);

            var colors = Settings.Default.DefaultFlowerColors;
            // The predicate assigns as well as tests. Each color's Value becomes whether the
            // configured list contains its name, and only those set to true pass the filter.
            FlowerColor[] defaultFlowerColors = FlowerColors.Where(color => color.Value = colors.Contains(color.Name)).ToArray();
            Array.ForEach(defaultFlowerColors, color => color.Value = true);

            colors = Settings.Default.DefaultFoliageColors;
            FoliageColor[] defaultFoliageColors = FoliageColors.Where(color => color.Value = colors.Contains(color.Name)).ToArray();
            Array.ForEach(defaultFoliageColors, color => color.Value = true);
        }
 

        /// <summary>
        /// Raises change notices for the zone, exposure and moisture auto-properties, which never
        /// notify on their own. It also covers the option collections and CustomPicture, so bound
        /// views reread them after bulk changes.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged("UsdaHardinessZone1");
            OnPropertyChanged("UsdaHardinessZone2");
            OnPropertyChanged("Exposure1");
            OnPropertyChanged("Exposure2");
            OnPropertyChanged("Moisture1");
            OnPropertyChanged("Moisture2");
            OnPropertyChanged("FlowerColors");
            OnPropertyChanged("FoliageColors");
            OnPropertyChanged("SunsetZones");
            OnPropertyChanged("PlantCategories");
            OnPropertyChanged("CustomPicture");

        }
 
        #region Properties
        [XmlAttribute]
        public Guid Id { get; set; }

        public String HorticopiaId { get; set; }

        /// <summary>
        /// Starts at the configured default name. KeyCode compares against that default to decide
        /// whether to generate a code.
        /// </summary>
        private string _botanicalName = Settings.Default.DefaultBotanicalName;
        public string BotanicalName
        {
            get { return _botanicalName; }
            set
            {
                _botanicalName = value;
                // KeyCode is derived from BotanicalName, so its listeners are told first.
                OnPropertyChanged("KeyCode");
                OnPropertyChanged("BotanicalName");
            }
        }
 

        private string _customPicture = string.Empty;
        public string CustomPicture
        {
            get { return _customPicture; }
            set
            {
                _customPicture = value;
                OnPropertyChanged("CustomPicture");
            }
        }


        private string _commonName = String.Empty;
        public string CommonName
        {

            get { return _commonName; }
            // Setting CommonName raises no notification, and Refresh does not cover it either.
            set { _commonName = value; }
        }

        private readonly PlantCategoryCollection _plantCategories = new PlantCategoryCollection();
        public PlantCategoryCollection PlantCategories
        {
            get
            {
                return _plantCategories;
            }
        }

        private KeyCode _keyCode = new KeyCode();
        public KeyCode KeyCode
        {
            get
            {
                // Regenerates on every read while the name differs from the default and the code
                // is not manually altered, replacing any KeyCode assigned through the setter. With
                // the default name, the stored code is returned unchanged; it starts as an empty
                // KeyCode.
                if (BotanicalName != Settings.Default.DefaultBotanicalName && !_keyCode.IsManuallyAltered)
                    _keyCode =  new KeyCode(KeyCodeHelper.GenerateKeyCode(BotanicalName));

                return _keyCode;
            }
            set{ _keyCode = value; }
        }


       

        private bool _useCustomPicture;
        public bool UseCustomPicture
        {
            get { return _useCustomPicture; }
            set
            {
                _useCustomPicture = value;
                OnPropertyChanged("UseCustomPicture");

            }
        }

        private PlantSizeCollection _sizes = new PlantSizeCollection();
        public PlantSizeCollection Sizes { get { return _sizes; } }


        public UsdaHardinessZone UsdaHardinessZone1 { get; set; }
        public UsdaHardinessZone UsdaHardinessZone2 { get; set; }


        public Exposure Exposure1 { get; set; }
        public Exposure Exposure2 { get; set; }

        public Moisture Moisture1 { get; set; }
        public Moisture Moisture2 { get; set; }

        private readonly FlowerColorCollection _flowerColors = new FlowerColorCollection();
        public FlowerColorCollection FlowerColors { get { return _flowerColors; } }

        private readonly FoliageColorCollection _FoliageColors = new FoliageColorCollection();
        public FoliageColorCollection FoliageColors { get { return _FoliageColors; } }


        private readonly SunsetZoneCollection _sunsetZones = new SunsetZoneCollection();
        public SunsetZoneCollection SunsetZones { get { return _sunsetZones; } }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // The new Plant arrives with settings defaults and its own option collections, which
            // the copies below overwrite.
            var clone = new Plant();
            // The clone keeps the same Id, so it identifies the same plant record.
            clone.Id = this.Id;
            clone.HorticopiaId = this.HorticopiaId;
            clone.CommonName = this.CommonName;
            clone.BotanicalName = this.BotanicalName;
            // The editor edits KeyCode.Code in place, so the clone gets its own KeyCode.
            clone.KeyCode = new KeyCode(this.KeyCode.Code) { IsManuallyAltered = this.KeyCode.IsManuallyAltered };
            clone.CustomPicture = this.CustomPicture;
            clone.UseCustomPicture = this.UseCustomPicture;

            // Zone, exposure and moisture entries are shared by reference, not copied.
            clone.UsdaHardinessZone1 = this.UsdaHardinessZone1;
            clone.UsdaHardinessZone2 = this.UsdaHardinessZone2;

            clone.Exposure1 = this.Exposure1;
            clone.Exposure2 = this.Exposure2;

            clone.Moisture1 = this.Moisture1;
            clone.Moisture2 = this.Moisture2;

            // Copies flags by position. This requires the clone's collection to hold the same
            // entries, in the same order, and at least as many.
            for (int i = 0; i < this.PlantCategories.Count; i++)
                clone.PlantCategories[i].Value = this.PlantCategories[i].Value;

            for (int i = 0; i < this.FlowerColors.Count; i++)
                clone.FlowerColors[i].Value = this.FlowerColors[i].Value;

            for (int i = 0; i < this.FoliageColors.Count; i++)
                clone.FoliageColors[i].Value = this.FoliageColors[i].Value;

            for (int i = 0; i < this.SunsetZones.Count; i++)
                clone.SunsetZones[i].Value = this.SunsetZones[i].Value;

            // Each size is rebuilt as a separate PlantSize, so edits to the clone's sizes do not
            // touch this plant's.
            foreach (var size in this.Sizes)
            {
                var new_size = new PlantSize(size.IsSystem);
                new_size.Size = size.Size;
                new_size.IsHotListItem = size.IsHotListItem;
                new_size.Sku = size.Sku;
                clone.Sizes.Add(new_size);
            }

            return clone;
        }

        #endregion
    }
}
