/*
 * Holds one set of configuration values as public get/set properties, each over a private backing
 * field. The setters store what they are given without range or format checks. The constructor
 * fills in defaults: empty credentials, three text values returned by Module1.SERT, saving not
 * limited to records with a phone, and 1 to 5 for each interval pair.
 */
using System.Diagnostics;

namespace Obsalin
{
	public class AppSettings
	{
		/// <summary>
		/// Hiding every backing field from debugger variable windows means an inspected instance
		/// lists each value once, through its property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string phoneFormat;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string filterPhoneInitial;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string username;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string password;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isSaveOnlyHasPhone;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int intervalListMin;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int intervalListMax;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int intervalNextPageMin;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int intervalNextPageMax;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int intervalDetailMin;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int intervalDetailMax;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string filterUrls;

		public string PhoneFormat
		{
			get
			{
				return phoneFormat;
			}
			set
			{
				phoneFormat = value;
			}
		}

		public string FilterPhoneInitial
		{
			get
			{
				return filterPhoneInitial;
			}
			set
			{
				filterPhoneInitial = value;
			}
		}

		public string Username
		{
			get
			{
				return username;
			}
			set
			{
				username = value;
			}
		}

		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		public bool IsSaveOnlyHasPhone
		{
			get
			{
				return isSaveOnlyHasPhone;
			}
			set
			{
				isSaveOnlyHasPhone = value;
			}
		}

		/// <summary>
		/// Each Min/Max pair is stored separately and both default to 1 and 5, so keeping Min no
		/// greater than Max is up to whoever sets or reads them.
		/// </summary>
		public int IntervalListMin
		{
			get
			{
				return intervalListMin;
			}
			set
			{
				intervalListMin = value;
			}
		}

		public int IntervalListMax
		{
			get
			{
				return intervalListMax;
			}
			set
			{
				intervalListMax = value;
			}
		}

		public int IntervalNextPageMin
		{
			get
			{
				return intervalNextPageMin;
			}
			set
			{
				intervalNextPageMin = value;
			}
		}

		public int IntervalNextPageMax
		{
			get
			{
				return intervalNextPageMax;
			}
			set
			{
				intervalNextPageMax = value;
			}
		}

		public int IntervalDetailMin
		{
			get
			{
				return intervalDetailMin;
			}
			set
			{
				intervalDetailMin = value;
			}
		}

		public int IntervalDetailMax
		{
			get
			{
				return intervalDetailMax;
			}
			set
			{
				intervalDetailMax = value;
			}
		}

		public string FilterUrls
		{
			get
			{
				return filterUrls;
			}
			set
			{
				filterUrls = value;
			}
		}

		public AppSettings()
		{
			// The credentials start as empty strings rather than null, so code reading them can
			// call string members without a null check.
			Username = "";
			Password = "";
			// These three defaults are whatever Module1.SERT returns for the given text and
			// number.
			PhoneFormat = Module1.SERT("", 599810863);
			FilterPhoneInitial = Module1.SERT("⨣⨪⨤⨪⨥⨪⨦", 339749393);
			IsSaveOnlyHasPhone = false;
			IntervalListMin = 1;
			IntervalListMax = 5;
			IntervalNextPageMin = 1;
			IntervalNextPageMax = 5;
			IntervalDetailMin = 1;
			IntervalDetailMax = 5;
			FilterUrls = Module1.SERT("", 1724052563);
		}
	}
}
