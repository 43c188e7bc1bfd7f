using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MediaPlayerLib;
using MediaPlayerLib.Stubs;
using Xunit;

public class PlayerEventsTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so control and heard start empty every time.
	/// </summary>
	readonly MediaPlayerControl control = new MediaPlayerControl();
	readonly List<string> heard = new List<string>();

	// The provider as the runtime creates it for a player object: the one [ComEventInterface] names.
	_DMediaPlayerEvents_Event Connect()
	{
		var providerType = typeof(_DMediaPlayerEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>()!.EventProvider;
		return (_DMediaPlayerEvents_Event)Activator.CreateInstance(providerType, control)!;
	}

	[Fact]
	public void EachEventReachesItsOwnHandlerOnly()
	{
		var events = Connect();
		events.Playing += () => heard.Add("Playing");
		events.Click += () => heard.Add("Click");
		events.DblClick += () => heard.Add("DblClick");
		events.MouseDown += (b, s, x, y) => heard.Add($"MouseDown {b} {s} {x} {y}");
		events.MouseMove += (b, s, x, y) => heard.Add($"MouseMove {b} {s} {x} {y}");
		events.MouseUp += (b, s, x, y) => heard.Add($"MouseUp {b} {s} {x} {y}");
		events.Finish += () => heard.Add("Finish");

		control.Raise(sink => sink.Playing());
		control.Raise(sink => sink.Click());
		control.Raise(sink => sink.DblClick());
		control.Raise(sink => sink.MouseDown(1, 2, 30, 40));
		control.Raise(sink => sink.MouseMove(0, 1, 31, 41));
		control.Raise(sink => sink.MouseUp(2, 4, 32, 42));
		control.Raise(sink => sink.Finish());

		// Order matches the raise order, and each entry carries only its own event's arguments.
		Assert.Equal(new[] { "Playing", "Click", "DblClick", "MouseDown 1 2 30 40", "MouseMove 0 1 31 41", "MouseUp 2 4 32 42", "Finish" }, heard);
	}

	[Fact]
	public void RemovingOneHandlerUnadvisesOnlyItsSink()
	{
		var events = Connect();
		// Held in a variable so -= receives the same delegate instance that += added.
		_DMediaPlayerEvents_PlayingEventHandler removed = () => heard.Add("removed");
		events.Playing += removed;
		events.Playing += () => heard.Add("kept");

		events.Playing -= removed;
		control.Raise(sink => sink.Playing());

		Assert.Equal(new[] { "kept" }, heard);
	}

	[Fact]
	public void DisposeUnadvisesEverySink()
	{
		var events = Connect();
		events.Playing += () => heard.Add("Playing");
		events.Finish += () => heard.Add("Finish");

		((IDisposable)events).Dispose();
		control.Raise(sink => sink.Playing());
		control.Raise(sink => sink.Finish());

		Assert.Empty(heard);
	}

	[Fact]
	public void DroppedProviderUnadvisesEverySinkWhenCollected()
	{
		ListenAndDrop();
		// Waiting for finalizers ensures the dropped provider has unadvised its sink before
		// Playing is raised.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		control.Raise(sink => sink.Playing());

		Assert.Empty(heard);
	}

	/// <summary>
	/// NoInlining keeps the provider reference within this call's frame, so the test method holds
	/// nothing that keeps it alive.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void ListenAndDrop() => Connect().Playing += () => heard.Add("Playing");
}
