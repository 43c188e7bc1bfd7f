// Stand-in for the MediaPlayer ActiveX control's event source: the real control is a Windows COM
// component that this machine does not have. It holds the connection point for _DMediaPlayerEvents
// and calls the advised sinks when Raise is called, as the control does when it plays, finishes or is
// clicked. Compiled into the tests and the example, never into MediaPlayerLib.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace MediaPlayerLib.Stubs
{
	public sealed class MediaPlayerControl : IConnectionPointContainer, IConnectionPoint
	{
		const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

		readonly Dictionary<int, _DMediaPlayerEvents> sinks = new Dictionary<int, _DMediaPlayerEvents>();
		int lastCookie;

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			if (riid != typeof(_DMediaPlayerEvents).GUID)
			{
				throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
			}
			ppCP = this;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++lastCookie;
			// The cast throws InvalidCastException for a sink without the interface; a COM
			// connection point returns CONNECT_E_CANNOTCONNECT instead.
			sinks.Add(pdwCookie, (_DMediaPlayerEvents)pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			if (!sinks.Remove(dwCookie))
			{
				throw new COMException("No sink under cookie " + dwCookie, CONNECT_E_NOCONNECTION);
			}
		}

		public void Raise(Action<_DMediaPlayerEvents> fire)
		{
			foreach (_DMediaPlayerEvents sink in new List<_DMediaPlayerEvents>(sinks.Values))
			{
				fire(sink);
			}
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();

		public void GetConnectionInterface(out Guid pIID) => throw new NotSupportedException();

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotSupportedException();

		public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
	}
}
