/*
 * Combines the player's methods and events into one COM-imported interface backed by
 * MediaPlayerClass.
 */
using System.Runtime.InteropServices;

namespace MediaPlayerLib
{
	[Guid("4D1CFC00-6F35-48B8-A726-E06DBE53829F")]
	[CoClass(typeof(MediaPlayerClass))]
	[ComImport]
	public interface MediaPlayer : _DMediaPlayer, _DMediaPlayerEvents_Event
	{
	}
}
