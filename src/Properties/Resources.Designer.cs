namespace AmateurRadioLog.Properties
{
	/// <summary>
	/// Strongly typed access to the program's resources (Resources.resx).
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("AmateurRadioLog.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static global::System.Drawing.Icon arlog
		{
			get { return (global::System.Drawing.Icon) ResourceManager.GetObject("arlog"); }
		}

		internal static global::System.Drawing.Bitmap bell
		{
			get { return (global::System.Drawing.Bitmap) ResourceManager.GetObject("bell"); }
		}
	}
}
