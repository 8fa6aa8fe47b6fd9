/*
 * Strongly typed access point to this assembly's embedded resource set. ResourceManager builds the
 * manager on first use and caches it in a static field, while Culture holds a culture that callers
 * can set for lookups.
 */
namespace NorveBex.Controls.Properties
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Created once on first access; later calls return the cached instance.
				bool flag = object.ReferenceEquals(global::NorveBex.Controls.Properties.Resources.resourceMan, null);
				if (flag)
				{
					// The base name must match the manifest name of the embedded .resources file,
					// otherwise lookups fail with MissingManifestResourceException.
					global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager("NorveBex.Controls.Properties.Resources", typeof(global::NorveBex.Controls.Properties.Resources).Assembly);
					global::NorveBex.Controls.Properties.Resources.resourceMan = resourceManager;
				}
				return global::NorveBex.Controls.Properties.Resources.resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return global::NorveBex.Controls.Properties.Resources.resourceCulture;
			}
			set
			{
				// Setting it only stores the value; the cached manager is not rebuilt.
				global::NorveBex.Controls.Properties.Resources.resourceCulture = value;
			}
		}
	}
}
