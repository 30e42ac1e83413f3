using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs work on a background thread and queues actions to run on the main thread in Update.
/// </summary>
public class TestLoom : MonoBehaviour
{
	private static TestLoom current;
	private static readonly List<Action> queue = new List<Action>();

	void Awake()
	{
		current = this;
	}

	void Update()
	{
		List<Action> run;
		lock (queue)
		{
			if (queue.Count == 0)
			{
				return;
			}
			run = new List<Action>(queue);
			queue.Clear();
		}
		for (int i = 0; i < run.Count; i++)
		{
			run[i]();
		}
	}

	/// <summary>
	/// Starts a on a new background thread. Call from the main thread, which creates the TestLoom object if needed.
	/// </summary>
	public static void RunAsync(Action a)
	{
		InIt();
		Thread thread = new Thread(() => a());
		thread.IsBackground = true;
		thread.Start();
	}

	/// <summary>
	/// Queues a for the next Update. Any thread may call this once a TestLoom exists; the first call must come from the main thread.
	/// </summary>
	public static void QueueOnMainThread(Action a)
	{
		InIt();
		lock (queue)
		{
			queue.Add(a);
		}
	}

	private static void InIt()
	{
		if (current == null)
		{
			current = new GameObject("TestLoom").AddComponent<TestLoom>();
		}
	}
}
