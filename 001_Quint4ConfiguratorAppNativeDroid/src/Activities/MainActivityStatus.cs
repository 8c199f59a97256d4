/*
 * Static state shared across screens; ReadNfcFragment checks IsResumed when it starts.
 */
using Android.Content;

namespace Quint4ConfiguratorAppNative.Droid.Activities
{
	internal class MainActivityStatus
	{
		public static bool IsResumed { get; set; }
		public static Intent ImportIntent { get; set; }
	}
}
