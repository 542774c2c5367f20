namespace Bradavex.Welrodor.Software.Updating.Properties
{
	/// <summary>
	/// Strongly typed access to Resources.resx, in the form the resource designer writes.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCode()]
	[global::System.Runtime.CompilerServices.CompilerGenerated()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("Bradavex.Welrodor.Software.Updating.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// Adresa XML feedu s informacemi o aktuální verzi.
		/// </summary>
		internal static string CheckForUpdate_XmlFeed_Url
		{
			get { return ResourceManager.GetString("CheckForUpdate_XmlFeed_Url", resourceCulture); }
		}
	}
}
