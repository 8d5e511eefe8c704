/*
 * Holds a user record in three plain data classes: a user with scalar flags, an array of image
 * entries and one showroom address, linked only by their property types. Every public property
 * reads and writes its own private field with no checks, so values are stored exactly as assigned.
 * Unset values keep their defaults: null for strings, arrays and objects, false for flags, and
 * zero for numbers. The backing fields are hidden from the debugger, so inspecting an instance
 * shows only the properties.
 */
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// User record whose images and showroom_address can each be null on their own, since no
    /// property or flag here requires them to be set.
    /// </summary>
    public class ZooplaCoUkUserData
    {
        public string about { get => _about; set => _about = value; }
		public bool anonymous { get => _anonymous; set => _anonymous = value; }
		/// <summary>
		/// has_phone, is_phone_visible and phone are stored separately and none is derived from
		/// another, so phone may be null while has_phone is true.
		/// </summary>
		public bool has_phone { get => _hasPhone; set => _hasPhone = value; }
		/// <summary>
		/// The user id is an int while an image id is a long, so a user id beyond the Int32 range
		/// cannot be held here.
		/// </summary>
		public int id { get => _id; set => _id = value; }
		public ZooplaCoUkUserImages[] images { get => _images; set => _images = value; }
		public bool is_banned { get => _isBanned; set => _isBanned = value; }
		public bool is_business { get => _isBusiness; set => _isBusiness = value; }
		public bool is_phone_visible { get => _isPhoneVisible; set => _isPhoneVisible = value; }
		public string lang { get => _lang; set => _lang = value; }
		/// <summary>
		/// locations is typed object, so any value can be assigned and callers must check its
		/// runtime type before using it.
		/// </summary>
		public object locations { get => _locations; set => _locations = value; }
		public string name { get => _name; set => _name = value; }
		public bool name_provided { get => _nameProvided; set => _nameProvided = value; }
		public string phone { get => _phone; set => _phone = value; }
		public ZooplaCoUkShowroomAddress showroom_address { get => _showroomAddress; set => _showroomAddress = value; }
		public string verification_status { get => _verificationStatus; set => _verificationStatus = value; }

		#region private Fields

		/// <summary>
		/// DebuggerBrowsable Never hides this field in debugger variable windows, so each value
		/// appears once, under its property.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _about;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _anonymous;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _hasPhone;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _id;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ZooplaCoUkUserImages[] _images;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _isBanned;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _isBusiness;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _isPhoneVisible;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _lang;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private object _locations;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _name;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool _nameProvided;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _phone;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private ZooplaCoUkShowroomAddress _showroomAddress;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _verificationStatus;

		#endregion

	}

	/// <summary>
	/// One image entry; its id is a long and its height an int, and nothing checks that the url is
	/// set or that the height is positive.
	/// </summary>
	public class ZooplaCoUkUserImages
	{
		public string external_id { get => _externalId; set => _externalId = value; }
		public int height { get => _height; set => _height = value; }
		public long id { get => _id; set => _id = value; }
		public string url { get => _url; set => _url = value; }

		#region private Fields

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _externalId;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private int _height;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long _id;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _url;

		#endregion
	}

	/// <summary>
	/// Address whose parts, including latitude and longitude, are all held as strings, so a caller
	/// must parse the coordinates before numeric use, and a null or non-numeric value is stored as
	/// given.
	/// </summary>
	public class ZooplaCoUkShowroomAddress
	{
		/// <summary>
		/// Pincode is the only property here that starts with an upper-case letter, so any lookup
		/// that matches property names exactly must use this spelling.
		/// </summary>
		public string Pincode { get => _pincode; set => _pincode = value; }
		public string addressLine1 { get => _addressLine1; set => _addressLine1 = value; }
		public string addressLine2 { get => _addressLine2; set => _addressLine2 = value; }
		public string locality { get => _locality; set => _locality = value; }
		public string city { get => _city; set => _city = value; }
		public string state { get => _state; set => _state = value; }
		public string latitude { get => _latitude; set => _latitude = value; }
		public string longitude { get => _longitude; set => _longitude = value; }

		#region private Fields

		/// <summary>
		/// Hidden from the debugger like the user fields, so only the address properties show when
		/// inspecting.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _pincode;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _addressLine1;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _addressLine2;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _locality;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _city;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _state;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _latitude;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string _longitude;

		#endregion
	}

}
