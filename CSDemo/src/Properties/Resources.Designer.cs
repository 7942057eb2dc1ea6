namespace CSDemo.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (resourceMan == null) {
					resourceMan = new global::System.Resources.ResourceManager("CSDemo.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture {
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static global::System.Drawing.Icon ICON1 {
			get { return (global::System.Drawing.Icon)ResourceManager.GetObject("ICON1", resourceCulture); }
		}

		internal static global::System.Drawing.Icon ICON2 {
			get { return (global::System.Drawing.Icon)ResourceManager.GetObject("ICON2", resourceCulture); }
		}

		internal static global::System.Drawing.Icon ICON3 {
			get { return (global::System.Drawing.Icon)ResourceManager.GetObject("ICON3", resourceCulture); }
		}

		internal static global::System.Drawing.Icon ICON4 {
			get { return (global::System.Drawing.Icon)ResourceManager.GetObject("ICON4", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Image1 {
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Image1", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap Image2 {
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Image2", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap sample {
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sample", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap property {
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("property", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap method {
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("method", resourceCulture); }
		}

		internal static global::System.Drawing.Bitmap logo {
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("logo", resourceCulture); }
		}
	}
}
