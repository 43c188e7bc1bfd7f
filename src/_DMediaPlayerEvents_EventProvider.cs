/*
 * Implements each event of _DMediaPlayerEvents_Event explicitly, handing the handler to the
 * matching add_ or remove_ method of this partial class. On finalization it holds the provider's
 * own monitor while it unadvises every stored sink helper's cookie from the connection point and
 * releases that point.
 */
namespace MediaPlayerLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _DMediaPlayerEvents_EventProvider
    {
        /// <summary>
        /// Because the implementation is explicit, callers reach these events only through a
        /// _DMediaPlayerEvents_Event reference, as the example and tests do.
        /// </summary>
        event _DMediaPlayerEvents_PlayingEventHandler _DMediaPlayerEvents_Event.Playing
        {
            add { this.add_Playing(value); }
            remove { this.remove_Playing(value); }
        }

        event _DMediaPlayerEvents_ClickEventHandler _DMediaPlayerEvents_Event.Click
        {
            add { this.add_Click(value); }
            remove { this.remove_Click(value); }
        }

        event _DMediaPlayerEvents_DblClickEventHandler _DMediaPlayerEvents_Event.DblClick
        {
            add { this.add_DblClick(value); }
            remove { this.remove_DblClick(value); }
        }

        event _DMediaPlayerEvents_MouseDownEventHandler _DMediaPlayerEvents_Event.MouseDown
        {
            add { this.add_MouseDown(value); }
            remove { this.remove_MouseDown(value); }
        }

        event _DMediaPlayerEvents_MouseMoveEventHandler _DMediaPlayerEvents_Event.MouseMove
        {
            add { this.add_MouseMove(value); }
            remove { this.remove_MouseMove(value); }
        }

        event _DMediaPlayerEvents_MouseUpEventHandler _DMediaPlayerEvents_Event.MouseUp
        {
            add { this.add_MouseUp(value); }
            remove { this.remove_MouseUp(value); }
        }

        event _DMediaPlayerEvents_FinishEventHandler _DMediaPlayerEvents_Event.Finish
        {
            add { this.add_Finish(value); }
            remove { this.remove_Finish(value); }
        }

        /// <summary>
        /// A provider collected without Dispose still unadvises its sinks here, so the control
        /// stops calling handlers.
        /// </summary>
        ~_DMediaPlayerEvents_EventProvider()
        {
            this.ReleaseConnectionPoint();
        }

        private void ReleaseConnectionPoint()
        {
            // Other code that locks this same object is kept out while the sink helpers are
            // walked.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_DMediaPlayerEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        // Each sink helper carries the cookie it was advised under, and that
                        // cookie detaches it from the control.
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exceptions were discarded above so the finalizer does not throw; the monitor is
                // still released.
                Monitor.Exit(this);
            }
        }
    }
}
