/*
 * Holds the plant-matching view models: a PlantMatch is one plant in the list being matched, and
 * each PlantMatchItem is one candidate for it, built from MatchPlantResult entries. SetChildren
 * turns the results into items whose Parent points back to the PlantMatch, so an item can reach
 * the plant it may match. Both classes implement INotifyPropertyChanged, but only some setters
 * raise the event, so bindings refresh only for those properties.
 */
using System.ComponentModel;
using System.Linq;
using GarvoLio.OPD;

namespace GarvoLio
{
    public class PlantMatchItem:INotifyPropertyChanged
    {
        /// <summary>
        /// Set either through the constructor or through Parent; SetChildren sets it to the owning
        /// PlantMatch.
        /// </summary>
        private PlantMatch _parent; 
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot leave a null handler to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        private string _Botanical = "";
        private string _Common = "";
        private string _HorticopiaId = "";
        /// <summary>
        /// Icons start half-transparent at 0.5; the setter raises IconOpacity so a bound icon
        /// redraws when this changes.
        /// </summary>
        private double _iconOpacity = 0.5;

        public PlantMatchItem(string HorticopiaId, string Botanical, string Common, ref PlantMatch Parent)
        {
            _Botanical = Botanical;
            _Common = Common;
            _HorticopiaId = HorticopiaId;
            _parent = Parent;
        }
        /// <summary>
        /// The object initializer in PlantMatch.SetChildren needs this parameterless constructor;
        /// every field keeps its default, empty strings and opacity 0.5, until the initializer sets
        /// it.
        /// </summary>
        public PlantMatchItem()
        {
         
        }
         public string HorticopiaId
        {
            get { return _HorticopiaId; }
            set { _HorticopiaId = value; }
        }
        public string Botanical
        {
            get { return _Botanical; }
            set { _Botanical = value; }
        }
        public string Common
        {
            get { return _Common; }
            set { _Common = value; }
        }
        public PlantMatch Parent
        {  get{return _parent ;}
           set { _parent = value; }
        }

        private bool _selected = false;
        /// <summary>
        /// Selected and IconOpacity are this item's only properties that raise PropertyChanged;
        /// assigning HorticopiaId, Botanical, Common or Parent does not update existing bindings.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set 
            {
                _selected = value;
                OnPropertyChanged("Selected");
            }
        }
        public double IconOpacity
        {
            get { return _iconOpacity; }
            set 
            { 
                _iconOpacity = value;
                OnPropertyChanged("IconOpacity");
            }
        
        }
        
    }
    public class PlantMatch : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        private string _Botanical="";
        private string _Common="";
        private string _UUID="";
        private string _HorticopiaId="";
        /// <summary>
        /// Null until SetChildren or the PotentialMatches setter assigns it, so readers must allow
        /// for a missing list.
        /// </summary>
        private PlantMatchItem[] _potentials;
        private double _iconOpacity = 0.5;


        public PlantMatch(string UUID,  string Botanical, string Common)
        {
            _UUID = UUID;
            _Botanical = Botanical;
            _Common = Common;
        }
        /// <summary>
        /// Replaces any earlier candidate array with a new one, one item per result in input order;
        /// an empty array gives no candidates, and a null array makes Select throw before anything
        /// is replaced.
        /// </summary>
        public void SetChildren(MatchPlantResult[] children)
        {
            _potentials=children.Select(p=>new  PlantMatchItem
            {
              HorticopiaId=p.HorticopiaID,Botanical=p.BotanicalName,Common=p.CommonName,Parent=this
            }).ToArray();
            
        }
        public PlantMatchItem[] PotentialMatches
        {
            get { return _potentials; }
            set { _potentials = value; }
        }
        
        public string PlantId
        {
            get { return _UUID; }
            set { _UUID = value; }
        }
        /// <summary>
        /// HorticopiaId, Botanical and IconOpacity notify on change; PlantId and Common do not.
        /// </summary>
        public string HorticopiaId
        {
            get { return _HorticopiaId; }
            set 
            { _HorticopiaId = value;
                OnPropertyChanged("HorticopiaId");
            }
            
        }
        public string Botanical
        {
            get { return _Botanical; }
            set 
            { 
                _Botanical = value;
                OnPropertyChanged("Botanical");
            }
        }
        public string Common
        {
            get { return _Common; }
            set { _Common = value; }
        }
        
        public double IconOpacity
        {
            get{return _iconOpacity;}
            set
            {
            _iconOpacity=value;
            OnPropertyChanged("IconOpacity");
             }
        }
    }
}
