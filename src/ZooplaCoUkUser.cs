/*
 * Wraps one ZooplaCoUkUserData value in a data property whose getter and setter pass it through
 * unchanged.
 */
using System.Diagnostics;

namespace Obsalin
{
	public class ZooplaCoUkUser
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ZooplaCoUkUserData userData;

		public ZooplaCoUkUserData data
		{
			get
			{
				return userData;
			}
			set
			{
				userData = value;
			}
		}

		public ZooplaCoUkUser()
		{
		}
	}
}
