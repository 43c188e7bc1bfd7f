/*
 * Declares the seven player events as .NET events; ComEventInterfaceAttribute ties them to the
 * _DMediaPlayerEvents source interface and to the provider type that the example and tests find by
 * reflection.
 */
using System.Runtime.InteropServices;

namespace MediaPlayerLib
{
	[ComVisible(false)]
	[ComEventInterface(typeof(_DMediaPlayerEvents), typeof(_DMediaPlayerEvents_EventProvider))]
	public interface _DMediaPlayerEvents_Event
	{
		event _DMediaPlayerEvents_PlayingEventHandler Playing;

		event _DMediaPlayerEvents_ClickEventHandler Click;

		event _DMediaPlayerEvents_DblClickEventHandler DblClick;

		event _DMediaPlayerEvents_MouseDownEventHandler MouseDown;

		event _DMediaPlayerEvents_MouseMoveEventHandler MouseMove;

		event _DMediaPlayerEvents_MouseUpEventHandler MouseUp;

		event _DMediaPlayerEvents_FinishEventHandler Finish;
	}
}
