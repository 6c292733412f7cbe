using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

// The console player: builds the scene, runs about 60 frames a second in real time, and routes each line of
// standard input to a button (/name, /esc for Escape) or, one letter a frame, to the open input field.
var scene = new Scene();
var lines = new BlockingCollection<string>();
new Thread(() =>
{
	string line;
	while ((line = Console.ReadLine()) != null)
	{
		lines.Add(line);
	}
	lines.CompleteAdding();
}) { IsBackground = true }.Start();

var clock = Stopwatch.StartNew();
var last = 0.0;
var typing = "";
var shown = "";
var show = false;
while (!Engine.quitRequested)
{
	Thread.Sleep(16);
	var now = clock.Elapsed.TotalSeconds;
	// As Unity does, a long frame counts as a third of a second at most.
	Engine.Step((float)Math.Min(now - last, 1.0 / 3));
	last = now;
	// The screen after a line's last frame, and whenever a panel opens or closes.
	var open = string.Join(",", scene.Open.Select(panel => panel.gameObject.name));
	if (show || open != shown)
	{
		Console.WriteLine(scene.Screen());
		Console.WriteLine();
		shown = open;
		show = false;
	}
	if (typing != "")
	{
		scene.Type(typing[0]);
		typing = typing.Substring(1);
		show = typing == "";
	}
	else if (lines.TryTake(out var line))
	{
		if (line == "/esc")
		{
			Engine.Press(KeyCode.Escape);
		}
		else if (line.StartsWith("/"))
		{
			scene.Click(line.Substring(1));
		}
		typing = line.StartsWith("/") ? "" : line;
		show = typing == "";
	}
	else if (lines.IsCompleted)
	{
		// The end of input quits as Escape does.
		Engine.Press(KeyCode.Escape);
	}
}
