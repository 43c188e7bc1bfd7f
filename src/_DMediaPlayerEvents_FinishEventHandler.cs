/*
 * Signature for handlers of the parameterless Finish event; hidden from COM.
 */
using System.Runtime.InteropServices;

namespace MediaPlayerLib
{
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_FinishEventHandler();
}
