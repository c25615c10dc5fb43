using System;
using System.ComponentModel;

namespace GarvoLio
{
    /// <summary>
    /// Plant category shown as a tickable list entry; its identity is its Name, not its Id.
    /// </summary>
    public class PlantCategory : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes an instance of the object
        /// </summary>
        public PlantCategory()
        {
        }

        #region Properties

        /// <summary>
        /// Property defines a unique, single space identifier given to the <see cref="PlantCategory"/>
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Property defines the name of this <see cref="PlantCategory"/> instance
        /// </summary>
        public string Name { get; set; }

        #endregion

        #region DataBinding(s)

        bool _Value;
        /// <summary>
        /// Remember - define an event handler for PropertyChanged instance.  
        /// </summary>
        /// 
        /// <remarks>
        /// Define the handler's name in the Control:  " <controls:PieChart PropertyChanged="HandlerName"/> " and 
        /// the C# complier will automatically '+=' subscribe this <see cref="GarvoLio.PlantCategory"/>  INSTANCE  with the  EVENT.
        /// </remarks>
        /// 
        /// <example>
        /// <File Ext = "XAML">
        /// <DataTemplate x:Name="templdata">
        /// 	<Border Style = "{StaticResource DataBorder}">
        /// 	   <StackPanel>
        /// 	         <CheckBox Content="{Binding}" IsChecked="{Binding Value, Mode=TwoWay}" />	   
        /// 	   </StackPanel>
        /// 	</Border>
        ///  </DataTemplate>
        /// <File>
        /// </example>
        public bool Value
        {
            get { return _Value; }
            // Every set raises the change, even when the value is unchanged.
            set { _Value = value; OnPropertyChanged("Value"); }
        }

        /// <summary>
        /// Remember - define a PropertyChangeEvent on the UserControl for a handler.
        /// </summary>
        /// 
        /// <remarks>
        /// The context is: Control<===Event Handler<===DATA<===Commands
        /// 
        /// The C# complier will automatically '+=' subscribe this <see cref="GarvoLio.PlantCategory"/> INSTANCE with the  EVENT [by defining the 
        /// handler in the Control: " <controls:PieChart PropertyChanged="MyHandlerName"/> "]
        /// 
        /// This thereby enables a LifeCycle symmetry between the object and the control which lets the objects drive the control.
        /// </remarks>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Calls the Method OnPropertyChanged which fires the Action on an Event Handler
        /// </summary>
        /// <param name="name"></param>
        protected void OnPropertyChanged(string name)
        {
            // The local copy cannot become null between the check and the call if the last handler
            // is removed meanwhile.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
               handler(this, new PropertyChangedEventArgs(name));
        }

        #endregion
        
        /// <summary>
        /// Determines if the current instance and <paramref name="obj"/> are the same object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            PlantCategory sc = obj as PlantCategory;
            // A null or empty Name makes the category equal to nothing, itself included; Id and
            // Value are never compared.
            if (sc == null || string.IsNullOrEmpty(Name))
                return false;
            // String equality here is ordinal and case-sensitive, so "Shrubs" and "shrubs" differ.
            return Name.Equals(sc.Name);
        }

        /// <summary>
        /// Gets an integer that represents this instance
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A null Name hashes to 0; the hash uses only Name, matching Equals.
            if (Name == null)
                return 0;
            return Name.GetHashCode();
        }

        /// <summary>
        /// Represents this instance as a string 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Without a Name the type name is returned; an empty Name returns an empty string.
            if (Name == null)
                return base.ToString();
            return Name.ToString();
        }
    }
}
