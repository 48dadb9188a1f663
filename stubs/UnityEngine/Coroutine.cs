// Stand-in for the Unity engine: coroutines and the yield instructions they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// No physics step is modelled: Satisfied falls to its default case, so the coroutine resumes
	/// on the next frame like yield null, not after Unity's fixed update.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public virtual void Reset()
		{
		}
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float until;

		public WaitForSecondsRealtime(float time)
		{
			until = Time.realtimeSinceStartup + time;
		}

		public override bool keepWaiting
		{
			get { return Time.realtimeSinceStartup < until; }
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;

		public WaitUntil(Func<bool> predicate)
		{
			this.predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return !predicate(); }
		}
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;

		public WaitWhile(Func<bool> predicate)
		{
			this.predicate = predicate;
		}

		public override bool keepWaiting
		{
			get { return predicate(); }
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool done;
		internal float progressValue;

		public bool isDone
		{
			get { return done; }
		}

		public float progress
		{
			get { return done ? 1f : progressValue; }
		}

		public int priority { get; set; }

		internal void Complete()
		{
			done = true;
			progressValue = 1f;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly IEnumerator Root;
		internal string methodName;
		internal bool done;
		readonly List<Coroutine> waiters = new List<Coroutine>();
		object waitingOn;
		int yieldFrame;
		float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			Root = routine;
			this.methodName = methodName;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			stack.Clear();
			owner.coroutines.Remove(this);
			foreach (Coroutine waiter in waiters.ToArray())
			{
				if (!waiter.done && waiter.waitingOn == this)
				{
					waiter.Advance();
				}
			}
			waiters.Clear();
		}

		internal bool AtEndOfFrame
		{
			get { return waitingOn is WaitForEndOfFrame; }
		}

		internal bool Ready(bool endOfFrame)
		{
			if (done)
			{
				return false;
			}
			if (waitingOn is WaitForEndOfFrame)
			{
				return endOfFrame;
			}
			if (endOfFrame)
			{
				return false;
			}
			if (Time.frameCount <= yieldFrame)
			{
				return false;
			}
			return Satisfied();
		}

		bool Satisfied()
		{
			switch (waitingOn)
			{
				case WaitForSeconds _:
					return Time.time >= resumeAt;
				case CustomYieldInstruction custom:
					return !custom.keepWaiting;
				case Coroutine other:
					return other.done;
				case AsyncOperation operation:
					return operation.isDone;
				default:
					return true;
			}
		}

		internal void Advance()
		{
			while (!done)
			{
				if (stack.Count == 0)
				{
					Stop();
					return;
				}
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (done)
				{
					return;
				}
				if (!moved)
				{
					stack.Pop();
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested && !(yielded is CustomYieldInstruction))
				{
					stack.Push(nested);
					continue;
				}
				waitingOn = yielded;
				yieldFrame = Time.frameCount;
				if (yielded is WaitForSeconds wait)
				{
					resumeAt = Time.time + wait.Seconds;
				}
				else if (yielded is CustomYieldInstruction || yielded is Coroutine || yielded is AsyncOperation)
				{
					if (Satisfied())
					{
						continue;
					}
					(yielded as Coroutine)?.waiters.Add(this);
				}
				return;
			}
		}
	}
}
