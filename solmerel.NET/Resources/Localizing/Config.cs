/*
 * Builds fixed static lists that describe how Windows Forms controls are handled for localizing.
 * They cover control types to exclude, collection properties whose items are localized through
 * Text for ListView columns and menus, and an initially empty list of special targets. Each list
 * is created once by its factory during type initialisation, and each getter returns that same
 * instance, so a change made through one caller is seen by all.
 */
namespace solmerel.NET.Resources.Localizing
{
	/// <summary>
	/// Summary description for Config.
	/// </summary>
	public class Config
	{		
		/// <summary>
		/// Excludes UserControl, ComboBox, ListBox and TextBox.
		/// </summary>
		private static ExcludeList createExcludeList() 
		{
			ExcludeList list = new ExcludeList();

			list.Add(typeof(System.Windows.Forms.UserControl));
			list.Add(typeof(System.Windows.Forms.ComboBox));
			list.Add(typeof(System.Windows.Forms.ListBox));
			list.Add(typeof(System.Windows.Forms.TextBox));


			return list;
		}

		private static ExcludeList excludeList = Config.createExcludeList();
		public static ExcludeList ExcludeList
		{
			get{ return Config.excludeList; }
		}


		private static CollectionTargetList createCollectionTargetList()
		{
			CollectionTargetList list = new CollectionTargetList();

			// Maps the items of ListView.Columns, of type ColumnHeader, to their public instance
			// Text property.
			PropertyInfo collectionPropInfo = new PropertyInfo("Columns", 
				System.Reflection.BindingFlags.Public | 
				System.Reflection.BindingFlags.Instance);

			PropertyInfo targetPropInfo = new PropertyInfo("Text" , 
				System.Reflection.BindingFlags.Public | 
				System.Reflection.BindingFlags.Instance);

			list.Add(new CollectionTarget(typeof(System.Windows.Forms.ListView),
				collectionPropInfo,
				typeof(System.Windows.Forms.ColumnHeader),
				targetPropInfo,
				false));


			return list;
		}

		private static CollectionTargetList collectionTargetList = Config.createCollectionTargetList();
		public static CollectionTargetList CollectionTargetList
		{
			get{ return Config.collectionTargetList; }
		}

		private static CollectionTargetList createMenuCollectionTarget()
		{
			CollectionTargetList list = new CollectionTargetList();

			// One descriptor pair serves both MainMenu and ContextMenu, whose MenuItems hold
			// MenuItem objects localized through Text.
			PropertyInfo collectionPropInfo = new PropertyInfo("MenuItems", 
				System.Reflection.BindingFlags.Public | 
				System.Reflection.BindingFlags.Instance);

			PropertyInfo targetPropInfo = new PropertyInfo("Text" , 
				System.Reflection.BindingFlags.Public | 
				System.Reflection.BindingFlags.Instance);

			list.Add(new CollectionTarget(typeof(System.Windows.Forms.MainMenu),
				collectionPropInfo,
				typeof(System.Windows.Forms.MenuItem),
				targetPropInfo,
				false));

			list.Add(new CollectionTarget(typeof(System.Windows.Forms.ContextMenu),
				collectionPropInfo,
				typeof(System.Windows.Forms.MenuItem),
				targetPropInfo,
				false));


			return list;
		}

		private static CollectionTargetList menuCollectionTargetList  = Config.createMenuCollectionTarget();
		public static CollectionTargetList MenuCollectionTargetList 
		{
			get{ return Config.menuCollectionTargetList;}
		}



		/// <summary>
		/// Starts empty; nothing in this class adds to it.
		/// </summary>
		private static TargetList sepecialTargets = new TargetList();
		public static TargetList SepecialTargets
		{
			get{ return Config.sepecialTargets; }
		}
		


		public Config()
		{
		}
	}
}
