using System;
using System.Reflection;
using System.Runtime.InteropServices;
using MediaPlayerLib;
using MediaPlayerLib.Stubs;

// The stand-in control, and its event provider created as the runtime creates it for a player object.
var control = new MediaPlayerControl();
var providerType = typeof(_DMediaPlayerEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>()!.EventProvider;
var events = (_DMediaPlayerEvents_Event)Activator.CreateInstance(providerType, control)!;

_DMediaPlayerEvents_MouseDownEventHandler mouseDown =
	(button, shift, x, y) => Console.WriteLine($"MouseDown: button {button}, shift {shift}, at ({x}, {y})");
events.Playing += () => Console.WriteLine("Playing");
events.MouseDown += mouseDown;
events.Finish += () => Console.WriteLine("Finish");

control.Raise(sink => sink.Playing());
control.Raise(sink => sink.MouseDown(1, 0, 120, 45));
// After this removal the next MouseDown prints nothing, so the output continues with Finish.
events.MouseDown -= mouseDown;
control.Raise(sink => sink.MouseDown(1, 0, 120, 45));
control.Raise(sink => sink.Finish());
((IDisposable)events).Dispose();
