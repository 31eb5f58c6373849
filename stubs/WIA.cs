/*
 * Stand-in for Windows Image Acquisition (the WIA COM library), which does not exist on this
 * machine. Creating the device manager fails as COM creation fails where WIA is not installed
 * (REGDB_E_CLASSNOTREG), so Functions.IsWia2Available answers false.
 */
using System.Runtime.InteropServices;

namespace WIA
{
	public class DeviceManagerClass
	{
		public DeviceManagerClass()
		{
			throw new COMException("Class not registered", unchecked((int)0x80040154));
		}
	}
}
