using BRIVIRIO.Product.Properties;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace BRIVIRIO.Product.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceMan, null))
				{
					Resources.resourceMan = new ResourceManager("BRIVIRIO.Product.Properties.Resources", typeof(Resources).Assembly);
				}
				return Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		internal static string Audio
		{
			get
			{
				return Resources.ResourceManager.GetString("Audio", Resources.resourceCulture);
			}
		}

		internal static string COMMAND
		{
			get
			{
				return Resources.ResourceManager.GetString("COMMAND", Resources.resourceCulture);
			}
		}

		internal static string DISPLAY
		{
			get
			{
				return Resources.ResourceManager.GetString("DISPLAY", Resources.resourceCulture);
			}
		}

		internal static string In
		{
			get
			{
				return Resources.ResourceManager.GetString("In", Resources.resourceCulture);
			}
		}

		internal static string Off
		{
			get
			{
				return Resources.ResourceManager.GetString("Off", Resources.resourceCulture);
			}
		}

		internal static string On
		{
			get
			{
				return Resources.ResourceManager.GetString("On", Resources.resourceCulture);
			}
		}

		internal static string Out
		{
			get
			{
				return Resources.ResourceManager.GetString("Out", Resources.resourceCulture);
			}
		}

		internal static string POWER
		{
			get
			{
				return Resources.ResourceManager.GetString("POWER", Resources.resourceCulture);
			}
		}

		internal static string Video
		{
			get
			{
				return Resources.ResourceManager.GetString("Video", Resources.resourceCulture);
			}
		}
	}
}
