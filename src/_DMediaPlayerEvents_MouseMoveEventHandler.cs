/*
 * Signature for MouseMove handlers, carrying button, shift state and pixel x and y; hidden from
 * COM.
 */
using System.Runtime.InteropServices;

namespace MediaPlayerLib
{
	[ComVisible(false)]
	public delegate void _DMediaPlayerEvents_MouseMoveEventHandler(short Button, short Shift, [ComAliasName("stdole.OLE_XPOS_PIXELS")] int x, [ComAliasName("stdole.OLE_YPOS_PIXELS")] int y);
}
