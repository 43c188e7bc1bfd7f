/*
 * Wraps a COM media player control for .NET: a coclass and an IDispatch interface expose playback,
 * position, rate, volume, balance, slider and snapshot calls, each matched to the control by
 * dispatch id. Events flow the other way. The event provider finds the control's connection point
 * for the event interface. Each handler added gets its own sink helper, which is advised to that
 * point and forwards the control's callbacks to the one delegate it holds. The provider keeps the
 * sinks and their cookies in a list under a lock on itself, creates the connection point on the
 * first add, and drops it when the last sink is removed.
 */
namespace MediaPlayerLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;

    /// <summary>
    /// Imported COM class whose members are all extern, so none has a managed body and the runtime
    /// routes each call to the COM object. Every DispId here matches the one on the same member of
    /// _DMediaPlayer, because an IDispatch call finds its member by that number and not by name.
    /// Any id changed in one list must be changed in the other.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("MediaPlayerLib._DMediaPlayerEvents\0\0")]
    [Guid("CCB442B1-0C42-47B1-8F19-E726B5B796F6")]
    [ComImport]
    public class MediaPlayerClass : _DMediaPlayer, MediaPlayer, _DMediaPlayerEvents_Event
    {
        /// <summary>
        /// The BStr return marshalling turns the control's native string into a managed string; the
        /// layout of the text is decided by the control, not by this code.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetDurationHHMMSS();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int GetBitRate();
        /// <summary>
        /// Unlike the other members, this one takes and returns nothing, so it has no marshalling
        /// attributes beyond its dispatch id.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        /// <summary>
        /// Duration, position and playback rate all travel as double, so a value read from
        /// GetPosition can be handed to SetPosition unchanged.
        /// </summary>
        [DispId(0x10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetDuration();
        [DispId(0x11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetPlaybackRate();
        [DispId(0x13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern double GetPosition();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(20)]
        public virtual extern string GetPositionHHMMSS();
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetWidth();
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetHeight();
        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetAudioBalance();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x18)]
        public virtual extern short GetAudioVolume();
        /// <summary>
        /// GetSliderMax returns a short while the slider position getter and setter use int;
        /// comparing the two widens the short, so a maximum of 32767 compared with a position of
        /// 40000 gives false without overflow.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern short GetSliderMax();
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetSliderPosition();
        /// <summary>
        /// Pause, Stop and Start take no arguments and return nothing; any failure the control
        /// reports comes back to the caller as an exception rather than a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Pause();
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetSliderPosition(int Position);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void Stop();
        [DispId(0x12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetPlaybackRate(double PlaybackRate);
        [DispId(0x15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetPosition(double Position);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void Start();
        [DispId(0x17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetAudioBalance(int Balance);
        [DispId(0x19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void SetAudioVolume(short Volume);
        /// <summary>
        /// Returns nothing; the FilePath string is marshalled as a BSTR only for the length of the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x1a)]
        public virtual extern void GetCurrentImage([MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// The short returned is a status code defined by the control; nothing in this code gives
        /// its values a meaning.
        /// </summary>
        [DispId(0x1b)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short GetStatus();
        /// <summary>
        /// The events are extern as well, so adding and removing handlers on the coclass is carried
        /// out by the runtime's COM event support. Their handler types are the same ones the sink
        /// helper's delegate fields hold.
        /// </summary>
        public virtual extern event _DMediaPlayerEvents_PlayingEventHandler Playing;
        public virtual extern event _DMediaPlayerEvents_ClickEventHandler Click;
        public virtual extern event _DMediaPlayerEvents_DblClickEventHandler DblClick;
        public virtual extern event _DMediaPlayerEvents_MouseDownEventHandler MouseDown;
        public virtual extern event _DMediaPlayerEvents_MouseMoveEventHandler MouseMove;
        public virtual extern event _DMediaPlayerEvents_MouseUpEventHandler MouseUp;
        public virtual extern event _DMediaPlayerEvents_FinishEventHandler Finish;
    }

    /// <summary>
    /// Sink object the control calls back into. It implements the event interface, so after Advise
    /// the control invokes these methods, and each forwards to its delegate field only when that
    /// field is set. The provider's add methods set exactly one delegate per helper, so one helper
    /// carries one handler for one event and its other six methods do nothing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DMediaPlayerEvents_SinkHelper : _DMediaPlayerEvents
    {
        /// <summary>
        /// One delegate field per event, all public so the provider can assign them after
        /// construction and compare them during removal.
        /// </summary>
        public _DMediaPlayerEvents_PlayingEventHandler m_PlayingDelegate;
        public _DMediaPlayerEvents_ClickEventHandler m_ClickDelegate;
        public _DMediaPlayerEvents_DblClickEventHandler m_DblClickDelegate;
        public _DMediaPlayerEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DMediaPlayerEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DMediaPlayerEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DMediaPlayerEvents_FinishEventHandler m_FinishDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper; the remove methods pass it
        /// back to Unadvise to stop callbacks to exactly this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The null check is needed because the provider advises the helper before it assigns the
        /// delegate, so a callback in that gap finds null and returns quietly instead of throwing
        /// into the control.
        /// </summary>
        public void Playing()
        {
            if (this.m_PlayingDelegate != null)
            {
                this.m_PlayingDelegate();
            }
        }

        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate();
            }
        }

        public void DblClick()
        {
            if (this.m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate();
            }
        }

        /// <summary>
        /// The mouse arguments pass through unchanged and in the order the control supplies them:
        /// Button and Shift as shorts, x and y as ints.
        /// </summary>
        public void MouseDown(short Button, short Shift, int x, int y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(Button, Shift, x, y);
            }
        }

        public void MouseMove(short Button, short Shift, int x, int y)
        {
            if (this.m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate(Button, Shift, x, y);
            }
        }

        public void MouseUp(short Button, short Shift, int x, int y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(Button, Shift, x, y);
            }
        }

        /// <summary>
        /// Same forwarding pattern as Playing; a helper created for any other event ignores this
        /// call because its Finish delegate stays null.
        /// </summary>
        public void Finish()
        {
            if (this.m_FinishDelegate != null)
            {
                this.m_FinishDelegate();
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates helpers. Every delegate starts null and the
        /// cookie starts at 0; the add methods then overwrite the cookie with the real one from
        /// Advise before the helper enters the provider's list.
        /// </summary>
        internal _DMediaPlayerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PlayingDelegate = null;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_FinishDelegate = null;
        }
    }

    internal sealed partial class _DMediaPlayerEvents_EventProvider : _DMediaPlayerEvents_Event, IDisposable
    {
        /// <summary>
        /// The control, cast once in the constructor; a control that does not implement
        /// IConnectionPointContainer throws InvalidCastException there, before any handler is
        /// added.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sink helpers currently advised, in the order they were added. It is null before the
        /// first add and again after the last removal, in step with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface, set by Init. The add methods test this field,
        /// not the list, to decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point whose interface id is the GUID of
        /// _DMediaPlayerEvents, then starts an empty sink list. It is called only from the add
        /// methods while they hold the lock, so two threads cannot each create a connection point.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            Guid rIID = typeof(_DMediaPlayerEvents).GUID;
            // The ComTypes signature returns void, so a failed lookup surfaces as an exception
            // from this call and the two fields below keep their previous values.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref rIID, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Adds one Playing handler. Under the lock it makes sure the connection point exists,
        /// creates a new sink helper, advises it, stores the cookie and the delegate, then records
        /// the helper. Adding the same delegate twice creates two helpers with two cookies, so that
        /// handler then runs twice for each event.
        /// </summary>
        public void add_Playing(_DMediaPlayerEvents_PlayingEventHandler handler)
        {
            // Locking on the provider serializes every add and remove, so the lazy Init, the list
            // and the connection point always change together.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DMediaPlayerEvents_SinkHelper sinkHelper = new _DMediaPlayerEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise runs before the delegate is stored and before the helper is listed; if
                // Advise throws, the helper is dropped, the list is unchanged and the lock is
                // still released by the finally block.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_PlayingDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_Playing, storing the handler in the helper's Click field.
        /// </summary>
        public void add_Click(_DMediaPlayerEvents_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DMediaPlayerEvents_SinkHelper sinkHelper = new _DMediaPlayerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_ClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_Playing, storing the handler in the helper's DblClick field.
        /// </summary>
        public void add_DblClick(_DMediaPlayerEvents_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DMediaPlayerEvents_SinkHelper sinkHelper = new _DMediaPlayerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_Playing with the MouseDown field; the helper then forwards all four
        /// mouse arguments to this handler.
        /// </summary>
        public void add_MouseDown(_DMediaPlayerEvents_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DMediaPlayerEvents_SinkHelper sinkHelper = new _DMediaPlayerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_Playing with the MouseMove field.
        /// </summary>
        public void add_MouseMove(_DMediaPlayerEvents_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DMediaPlayerEvents_SinkHelper sinkHelper = new _DMediaPlayerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_Playing with the MouseUp field.
        /// </summary>
        public void add_MouseUp(_DMediaPlayerEvents_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DMediaPlayerEvents_SinkHelper sinkHelper = new _DMediaPlayerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_Playing with the Finish field.
        /// </summary>
        public void add_Finish(_DMediaPlayerEvents_FinishEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DMediaPlayerEvents_SinkHelper sinkHelper = new _DMediaPlayerEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_FinishDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the control; no COM call is made until the first handler is added, which is
        /// when Init looks up the connection point.
        /// </summary>
        public _DMediaPlayerEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
        }

        /// <summary>
        /// Removes one Playing handler. It scans the sinks in the order they were added, and the
        /// first helper whose Playing delegate equals the argument is taken out of the list and
        /// unadvised by its cookie. Delegate equality compares target and method, so a new delegate
        /// built from the same method and object still matches. With no match, or no list yet,
        /// nothing changes.
        /// </summary>
        public void remove_Playing(_DMediaPlayerEvents_PlayingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is read before removal, so count <= 1 below means the sink being
                    // removed was the last one. Example: one handler added, count is 1; after
                    // RemoveAt the list is empty, the connection point is released, and both
                    // fields go back to null so the next add runs Init again.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DMediaPlayerEvents_SinkHelper sinkHelper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_PlayingDelegate != null) && sinkHelper.m_PlayingDelegate.Equals(handler))
                        {
                            // The loop breaks right after RemoveAt, so the shifted indices and the
                            // now stale count are never used again.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                // Releasing the connection point and nulling both fields returns
                                // the provider to its state before the first add.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and release as remove_Playing, matching on the Click field.
        /// </summary>
        public void remove_Click(_DMediaPlayerEvents_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DMediaPlayerEvents_SinkHelper sinkHelper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_ClickDelegate != null) && sinkHelper.m_ClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and release as remove_Playing, matching on the DblClick field.
        /// </summary>
        public void remove_DblClick(_DMediaPlayerEvents_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DMediaPlayerEvents_SinkHelper sinkHelper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_DblClickDelegate != null) && sinkHelper.m_DblClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and release as remove_Playing, matching on the MouseDown field.
        /// </summary>
        public void remove_MouseDown(_DMediaPlayerEvents_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DMediaPlayerEvents_SinkHelper sinkHelper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_MouseDownDelegate != null) && sinkHelper.m_MouseDownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and release as remove_Playing, matching on the MouseMove field.
        /// </summary>
        public void remove_MouseMove(_DMediaPlayerEvents_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DMediaPlayerEvents_SinkHelper sinkHelper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_MouseMoveDelegate != null) && sinkHelper.m_MouseMoveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and release as remove_Playing, matching on the MouseUp field.
        /// </summary>
        public void remove_MouseUp(_DMediaPlayerEvents_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DMediaPlayerEvents_SinkHelper sinkHelper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_MouseUpDelegate != null) && sinkHelper.m_MouseUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and release as remove_Playing, matching on the Finish field; a helper added
        /// for any other event never matches because its Finish delegate is null.
        /// </summary>
        public void remove_Finish(_DMediaPlayerEvents_FinishEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DMediaPlayerEvents_SinkHelper sinkHelper = (_DMediaPlayerEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_FinishDelegate != null) && sinkHelper.m_FinishDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Calls ReleaseConnectionPoint, then GC.SuppressFinalize so the runtime runs no finalizer
        /// for this provider afterwards.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseConnectionPoint();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Dispatch interface: calls go through IDispatch by id, so these ids, not the member order,
    /// decide which control member runs. The ids are written in both hex and decimal; 0x10 is 16
    /// and 20 is 0x14, and sorted they run 6 through 27 with no repeats, plus -552. Each matches
    /// MediaPlayerClass member for member.
    /// </summary>
    [Guid("4D1CFC00-6F35-48B8-A726-E06DBE53829F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _DMediaPlayer
    {
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        string GetDurationHHMMSS();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        int GetBitRate();
        /// <summary>
        /// The one negative dispatch id in the list; it sits apart from the 6 to 27 range used by
        /// the other members.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AboutBox();
        [DispId(0x10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetDuration();
        [DispId(0x11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetPlaybackRate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x13)]
        double GetPosition();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPositionHHMMSS();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        int GetWidth();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        int GetHeight();
        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetAudioBalance();
        /// <summary>
        /// Volume is a short in both this getter and the setter, so a value read can be written
        /// back without conversion.
        /// </summary>
        [DispId(0x18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetAudioVolume();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        short GetSliderMax();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        int GetSliderPosition();
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Pause();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        void SetSliderPosition(int Position);
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Stop();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x12)]
        void SetPlaybackRate(double PlaybackRate);
        [DispId(0x15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetPosition(double Position);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Start();
        /// <summary>
        /// Balance is an int in both this setter and its getter, unlike the short used for volume.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(0x17)]
        void SetAudioBalance(int Balance);
        [DispId(0x19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAudioVolume(short Volume);
        [DispId(0x1a)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetCurrentImage([MarshalAs(UnmanagedType.BStr)] string FilePath);
        [DispId(0x1b)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        short GetStatus();
    }

    /// <summary>
    /// Enum with its own COM GUID. The values are explicit, Flat 0 and Style3D 1, so reordering the
    /// members does not change the numbers passed to the control.
    /// </summary>
    [Guid("CAF81E91-F6F8-4702-BC32-7FE8C3A18B82")]
    public enum Appearance
    {
        Style3D = 1,
        Flat = 0
    }
}
