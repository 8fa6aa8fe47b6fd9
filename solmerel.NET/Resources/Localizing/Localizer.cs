using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;

namespace solmerel.NET.Resources.Localizing
{
	/// <summary>
	/// Provides Methods to set the Culture and to localize the Text of
	/// Controls and Menus on Forms or UserControls dynamically.
	/// </summary>
	public class Localizer
	{
		private const string CONTROL_TEXT_PROPERTY_NAME = ".Text";
		private System.Reflection.PropertyInfo m_currentPropertyInfo;
		private string m_currentObjectText;
		private ArrayList m_menus;
		private ArrayList m_toolTips;
		private FieldInfoCollection m_fieldInfos;
		private CollectionTarget m_menuCollectionTarget;
		private ResourceManager m_resourceManager;

		/// <summary>
		/// Instances exist only inside SetControlsText and for nested user controls. Each one holds
		/// the menus, tooltips and field lookups of a single control tree.
		/// </summary>
		private Localizer()
		{
			m_menus    = new ArrayList();
			m_toolTips = new ArrayList();
		}
	
		#region Private Instance Methods

		/// <summary>
		/// Sets the localized text of the controls for the specified control.
		/// </summary>
		/// <param name="control">The <see cref="Control"/> for that will be localized.</param>
		private void setControlsText(Control control)
		{
            // Layout is suspended so that changing many texts does not trigger a relayout per
            // control.
            control.SuspendLayout();

			//Get assembly qualified resourcestype if Type is defined by ResourcesOwnerAttribute
			object[] customAttributes;
			// ResourcesOwnerAttribute, also found on base classes, names the type whose resources
			// are used. Without it, the control's own type is used.
			customAttributes = control.GetType().GetCustomAttributes(typeof(ResourcesOwnerAttribute), true);
			if(customAttributes.Length > 0)
			{
				ResourcesOwnerAttribute resourcesOwnerAttribute;
				resourcesOwnerAttribute = (ResourcesOwnerAttribute)customAttributes[0];
				m_resourceManager = new ResourceManager(resourcesOwnerAttribute.Type);
			}
				//Get default resourcesType
			else
			{
				m_resourceManager = new ResourceManager(control.GetType());
			}
		        
			setLocalizedText(control);

			// The manager is released and cleared after each tree, so lookups only work while
			// setControlsText is running.
			m_resourceManager.ReleaseAllResources();
			m_resourceManager = null;

            control.ResumeLayout();

		}

		private void setLocalizedText(Control control)
		{
			// Fields must be collected first. setObjectProperty looks them up in m_fieldInfos, and
			// the tooltip and menu lists are filled there.
			collectFieldInfos(control); //member fieldinfos

			setPropertys(control, control); //Control-Properties

			foreach(ToolTip toolTip in m_toolTips) //ToolTips
			{
				// ToolTip keeps its control-to-text map in the non-public field "tools" (Mono: "tooltip_strings"), read here
				// by reflection to find which controls have tips. The keys are copied first
				// because SetToolTip modifies that dictionary inside the loop.
				IDictionary dictionary = (IDictionary)(toolTip.GetType().GetField("tools", BindingFlags.Instance | BindingFlags.NonPublic) ?? toolTip.GetType().GetField("tooltip_strings", BindingFlags.Instance | BindingFlags.NonPublic)).GetValue(toolTip);
				Control[] keys = new Control[dictionary.Count];
				dictionary.Keys.CopyTo(keys, 0);
				foreach(Control ownerControl in keys)
				{
					toolTip.SetToolTip(ownerControl, m_resourceManager.GetString(ownerControl.Name + ".ToolTip", Thread.CurrentThread.CurrentUICulture));
				}
			}
                        
			foreach(Menu menu in m_menus) //Menus
			{
				if(menu is ContextMenu)
				{
					// Index 1 of MenuCollectionTargetList serves context menus and index 0 serves
					// main menus.
					m_menuCollectionTarget = Config.MenuCollectionTargetList[1];
				}
				else if(menu is MainMenu)
				{
					m_menuCollectionTarget = Config.MenuCollectionTargetList[0];
				}
				setPropertys(control, menu);
			}
		}

		/// <summary>
		/// Collects all members that are subclasses of 
		/// <see cref="Control"/>, <see cref="ContextMenu"/> and <see cref="MainMenu"/>
		/// in <see cref="Menu"/>, <see cref="ToolTip"/>,
		/// <see cref="CollectionTargetList"/> or <see cref="TargetList"/>.
		/// </summary>
		/// <param name="ownerControl">The <see cref="Control"/> whose members will be collected.</param>
		private void collectFieldInfos(Control ownerControl)
		{
			FieldInfo[] fieldInfos = ownerControl.GetType().
				GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// This is reset on every call, so the lookup only knows the fields of the current
			// owner control.
			m_fieldInfos = new FieldInfoCollection();
			//For each member that is a child component
			foreach(FieldInfo fieldInfo in fieldInfos)
			{
				//collect
				foreach(CollectionTarget collectionTarget in Config.CollectionTargetList)
				{
					if(IsTargetType(collectionTarget.Type, fieldInfo.FieldType, collectionTarget.ExactType) && ! m_fieldInfos.Contains(fieldInfo.FieldType))
					{
						collectFieldInfos(fieldInfos, collectionTarget.CollectionObjectType);
					}
				}
				foreach(Target target in Config.SepecialTargets)
				{
					if(fieldInfo.FieldType == target.Type && ! m_fieldInfos.Contains(fieldInfo.FieldType))
					{
						collectFieldInfos(fieldInfos, target.Type);
					}
				}
				if(fieldInfo.FieldType == typeof(MenuItem))
				{
					collectFieldInfos(fieldInfos, typeof(MenuItem));
				}
				else if(fieldInfo.FieldType == typeof(ToolTip))
				{
					m_toolTips.Add(fieldInfo.GetValue(ownerControl));
				}
				else if(fieldInfo.FieldType == typeof(ContextMenu) || fieldInfo.FieldType == typeof(MainMenu))
				{
					m_menus.Add(fieldInfo.GetValue(ownerControl));
				}
			}
		}

		/// <summary>
		/// Collects all members in <paramref name="fieldInfos"/> that are typeOf type <paramref name="targetType"/>. 
		/// </summary>
		/// <param name="fieldInfos">Members that will be collected.</param>
		/// <param name="targetType">The <see cref="System.Type"/> of the Members.</param>
		/// <returns> Count of collected members.</returns>
		private int collectFieldInfos(FieldInfo[] fieldInfos, Type targetType)
		{
			//If targetType already collected
			if(m_fieldInfos.Contains(targetType))
			{
				// Each type is gathered once per owner. Later requests return 0 without
				// rescanning.
				return 0;
			}
			ArrayList typedFieldInfos = new ArrayList();
			foreach(FieldInfo fieldInfo in fieldInfos)
			{
				if(fieldInfo.FieldType == targetType)
				{
					typedFieldInfos.Add(fieldInfo);
				}
			}
			m_fieldInfos.Add(targetType, typedFieldInfos);
			return typedFieldInfos.Count;
		}

		private void setPropertys(Control ownerControl, Menu menu)
		{
			setCollectionPropertys(ownerControl, menu, m_menuCollectionTarget);
			foreach(MenuItem menuItem in menu.MenuItems)
			{
				setPropertys(ownerControl, menuItem);
			}
		}

		private void setPropertys(Control ownerControl, Control control)
		{
			foreach(Control childControl in control.Controls)
			{
				if(childControl != null)
				{
					// Excluded types are not localized here. If one derives from UserControl, it
					// gets its own Localizer with its own resources.
					if(! Config.ExcludeList.Contains(childControl.GetType()))
					{
						//If childControl is a collection of childControl's
						if(Config.CollectionTargetList.Contains(childControl.GetType()))
						{
							foreach(CollectionTarget collectionTarget in
										Config.CollectionTargetList.GetTargets(childControl.GetType()))
							{
								setCollectionPropertys(ownerControl, childControl, collectionTarget);
							}
						}
						else if(Config.SepecialTargets.Contains(childControl.GetType()))
						{
							foreach(Target target in Config.SepecialTargets)
							{
								if(target.Type == childControl.GetType())
								foreach(PropertyInfo propertyInfo in target.PropertyInfos)
								{
									setObjectProperty(ownerControl, childControl, target.Type, propertyInfo);
								}
							}
						}
						else
						{
							// The resource key is the control's Name plus ".Text". Controls with
							// empty Text are skipped, so they need no resource entry.
							if(childControl.Text != string.Empty)
							{
								childControl.Text = m_resourceManager.GetString(childControl.Name + CONTROL_TEXT_PROPERTY_NAME, Thread.CurrentThread.CurrentUICulture);
							}
						}

						//If childControl has childControl's
						if(childControl.Controls.Count > 0)
						{
							setPropertys(ownerControl, childControl);
						}
					}
						//Let another Localizer do the work
					else if(IsTargetType(typeof(UserControl), childControl.GetType(), false))
					{
						(new Localizer()).setControlsText(childControl);
					}
				}
			}
		}

		private void setCollectionPropertys(Control ownerControl, Component component, CollectionTarget collectionTarget)
		{
			m_currentPropertyInfo = component.GetType().GetProperty(collectionTarget.CollectionProperty.Name, collectionTarget.CollectionProperty.BindingFlags);
			IList collection = (IList)m_currentPropertyInfo.GetValue(component, null);
			foreach(object collectionObject in collection)
			{
				setObjectProperty(ownerControl, collectionObject, collectionTarget.CollectionObjectType, collectionTarget.CollectionObjectProperty);
			}
		}

		private void setObjectProperty(Control ownerControl, object obj, Type targetType, PropertyInfo propertyInfo)
		{
			m_currentPropertyInfo = obj.GetType().GetProperty(propertyInfo.Name, propertyInfo.BindingFlags);
			// The property must be a string, or the cast throws. Only an empty string skips the
			// lookup; null does not.
			m_currentObjectText = (string)m_currentPropertyInfo.GetValue(obj, null);
			if(m_currentObjectText != string.Empty)
			{                
				foreach(FieldInfo fieldInfo in m_fieldInfos[targetType])
				{

					// Reference comparison finds the field that holds this object. Controls use
					// their Name for the key, other components use the field name, giving
					// "<name>.<Property>".
					if(fieldInfo.GetValue(ownerControl) == obj)
					{
						string objectName;
						if(obj is Control)
						{
							objectName = ((Control)obj).Name;
						}
						else
						{
							objectName = fieldInfo.Name;
						}

						string propertyValue = m_resourceManager.GetString(
							objectName + "." + propertyInfo.Name, Thread.CurrentThread.CurrentUICulture);
						if(propertyValue == null)
						{
							// Unlike plain control text, a missing string here is an error.
							throw new LocalizerException("Missing Resource String for Object " + obj.ToString());
						}

						m_currentPropertyInfo.SetValue(obj, propertyValue, null);
						// The first field that holds the object wins.
						break;
					}
				}
				
			}
		}

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Gets a <see cref="Boolean"/> value indicating whether the specified <see cref="Type"/> <paramref name="type"/> 
		/// has a base type or is equal to <paramref name="targetType"/>.
		/// </summary>
		/// <param name="type">The type that shall have the same or a basetype as <paramref name="targetType"/>.</param>
		/// <param name="targetType">The type to compare to.</param>
		/// <param name="exactType">
		/// <c>true</c> to test whether <paramref name="targetType "/>and
		/// <paramref name="type"/>are typeOf the same <see cref="Type"/>.<br>
		/// <c>false</c> to test if <paramref name="targetType"/> is a base type of <paramref name="type"/>.</br>
		/// </param>
		/// <returns>
		/// <c>true</c> if <paramref name="targetType"/> is a base class of <paramref name="type"/><br>
		/// <c>false</c> if <paramref name="targetType"/> is not typeOf <paramref name="type"/>.</br>
		/// </returns>
		public static bool IsTargetType(Type type, Type targetType, bool exactType)
		{
			// Returns true when type equals targetType or is one of its base types. For example,
			// IsTargetType(typeof(Control), typeof(Button), false) is true, and the swapped call
			// is false.
			bool result = false;
			if(type == targetType)
			{
				result = true;
			}
			else if(! exactType)
			{
				Type baseType = targetType.BaseType;
				while(! result && baseType != null)
				{
					result = (type == baseType);
					if(! result)
					{
						baseType = baseType.BaseType;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Sets the current Culture.
		/// </summary>
		/// <param name="defaultLanguage">Culture to set if the culture of the system cannot be supported by the application.</param>
		/// <remarks>The culture of the system will be set if the culture of the system can be supported by the application.</remarks>
		public static void SetLanguage(Languages defaultLanguage)
		{
			// A language is chosen if the thread culture name starts with its lowercase name,
			// for example "de-AT" with DE. Any other culture falls back to the default language.
			foreach(Languages language in Enum.GetValues(typeof(Languages)))
			{
				if(System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith(language.ToString().ToLower()))
				{
					SetCurrentCulture(language);
					return;
				}
			}
			SetCurrentCulture(defaultLanguage);
		}

		/// <summary>
		/// Sets the current Culture to <paramref name="language"/>.
		/// </summary>
		/// <param name="language">Culture LCID</param>
		public static void SetCurrentCulture(Languages language)
		{
			// The lowercased enum name gives the neutral UI culture. The formatting culture gets a
			// region: DE becomes "de-DE" and EN becomes "en-GB". Other values change only the UI
			// culture.
			string ietfLanguageTag = language.ToString().ToLower();
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ietfLanguageTag);

			switch(language)
			{
				case Languages.DE:
					Thread.CurrentThread.CurrentCulture = new CultureInfo(ietfLanguageTag + '-' + ietfLanguageTag.ToUpper());
					break;
				case Languages.EN:
					Thread.CurrentThread.CurrentCulture = new CultureInfo(ietfLanguageTag + "-GB");
					break;
			}
		}

		/// <summary>
		/// Sets the localized text of the controls for the specified form.
		/// </summary>
		/// <param name="form">The form for that the localized text will be set.</param>
		/// <remarks>Localized text is based on current culture.</remarks>
		public static void SetControlsText(Control form)
		{
			Localizer localizer = new Localizer();
			try
			{
				localizer.setControlsText(form);
			}
			catch(MissingManifestResourceException ex)
			{
				// The type name is taken from the message text between the first double quote and
				// ".resources".
				string message = ex.Message.Substring(ex.Message.IndexOf('"') + 1);
				message = message.Substring(0, message.IndexOf(".resources"));
				throw new LocalizerException("No resources for type \"" + message + "\" found. See inner exception for details!", ex);
			}
			catch(Exception ex)
			{
				// Any other failure is wrapped, including a LocalizerException from a missing
				// resource string.
				throw new LocalizerException("Unknown error during localizing. See inner exception for details!", ex);
			}
			GC.SuppressFinalize(localizer);
			GC.Collect();
		}
		
		#endregion
	}
}
