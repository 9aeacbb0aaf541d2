// Stand-in for the HMI editor's BradeVel.Utility, which can't be had here: the names that the
// driver reads from it.
namespace BradeVel.Utility
{
	/// <summary>
	/// Names shared by the drivers.
	/// </summary>
	public class DriverCommon
	{
		/// <summary>
		/// The kinds of default address that DriverAPI.GetDefaultAddress gives.
		/// </summary>
		public enum ReservedDevice : byte { DM, BIT, WORD }
	}

	/// <summary>
	/// Serial port settings, each kept under the key "[sio],name".
	/// </summary>
	public enum PSIO { speed, siotype, length, parity, stop, flow, timeout, retry, txwait }
}
