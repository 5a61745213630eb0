// Stand-in for Unity's player loop (Unity is not rebuilt): EngineLoop is the frame loop that the
// host and the tests drive. It sends the MonoBehaviour messages by reflection and runs coroutines,
// InvokeRepeating, DOTween tweens, the 2D trigger check, delayed calls and deferred Destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineLoop
	{
		/// <summary>
		/// Every live object, coroutine, pending Invoke and queued Destroy sits in static lists
		/// that each Step walks in a fixed order. Message methods are found by reflection once per
		/// type, name and argument count, then cached.
		/// </summary>
		const float fixedDeltaTime = 0.02f;

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public double due;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
		static List<Action> later = new List<Action>();
		static double now, fixedTime;

		public static float time { get { return (float)now; } }

		public static int frameCount { get; private set; }

		public static IEnumerable<GameObject> roots
		{
			get { return objects.Where(go => go.transform.parent == null && !go.isAsset).ToList(); }
		}

		public static void Step(float dt)
		{
			List<Action> actions = later;
			later = new List<Action>();
			foreach (Action action in actions)
				Guard(action);
			now += dt;
			Time.deltaTime = dt;
			frameCount++;
			Input.BeginFrame();
			ForEachLive(c => { if (!c.started) { c.started = true; Send(c, "Start"); } });
			// Runs as many fixed steps as the frame covers, so Step(1f) gives 50 of them; Unity
			// caps one frame at Time.maximumDeltaTime, a third of a second by default.
			while (fixedTime + fixedDeltaTime <= now + 1e-6)
			{
				fixedTime += fixedDeltaTime;
				// FixedUpdate here sees the whole frame's Time.time and Time.deltaTime, while
				// Unity returns Time.fixedTime and Time.fixedDeltaTime during FixedUpdate.
				ForEachLive(c => { if (c.started) Send(c, "FixedUpdate"); });
				PhysicsStep(fixedDeltaTime);
			}
			// No LateUpdate pass follows, unlike Unity, which calls LateUpdate on every enabled
			// behaviour after Update and the coroutines.
			ForEachLive(c => { if (c.started) Send(c, "Update"); });
			RunCoroutines(false);
			RunInvokes();
			DG.Tweening.DOTween.Update(dt);
			RunCoroutines(true);
			Input.EndFrame();
			RunDestroys();
		}

		public static void Run(float seconds, float dt = 1f / 30f)
		{
			double end = now + seconds;
			while (now < end - 1e-6)
				Step((float)Math.Min(dt, end - now));
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					GameObject.Disable(c);
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			later.Clear();
			overlaps.Clear();
			DG.Tweening.DOTween.Clear();
			Input.Clear();
			Resources.Clear();
			PaperPlaneTools.Alert.pending.Clear();
			InControl.InputManager.ActiveDevice.Direction.Vector = Vector2.zero;
			Application.quitRequested = false;
			now = fixedTime = 0;
			frameCount = 0;
		}

		public static void SendApplicationPause(bool paused)
		{
			ForEachLive(c => Send(c, "OnApplicationPause", paused));
		}

		public static void Later(Action action) { later.Add(action); }

		static void ForEachLive(Action<MonoBehaviour> action)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c.live && !c.destroyed)
							action((MonoBehaviour)c);
		}

		// Calls the most-derived method of that name (private too) once; false when there is none.
		internal static bool Send(Component c, string message, params object[] args)
		{
			MethodInfo method = FindMethod(c.GetType(), message, args.Length);
			if (method == null)
				return false;
			try
			{
				if (method.Invoke(c, args) is IEnumerator routine && c is MonoBehaviour mb)
					StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
			return true;
		}

		static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!messages.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; found == null && t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				messages[key] = found;
			}
			return found;
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { LogException(e); }
		}

		internal static void LogException(Exception e) { Console.WriteLine("[Exception] " + e); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more || co.done)
			{
				co.done = true;
				coroutines.Remove(co);
				foreach (Coroutine waiting in coroutines.ToArray())
					if (waiting.wait == (object)co && !waiting.done)
						Resume(waiting);
				return;
			}
			co.wait = co.routine.Current;
			co.yieldFrame = frameCount;
			if (co.wait is WaitForSeconds w)
				co.resumeAt = now + w.seconds;
			else if (co.wait is IEnumerator nested)
				co.wait = StartCoroutine(co.owner, nested);
		}

		// endOfFrame: the pass after tweens that resumes WaitForEndOfFrame; the normal pass resumes the rest from the next frame on.
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done)
					continue;
				bool ready;
				if (co.wait is WaitForEndOfFrame)
					ready = endOfFrame;
				else if (endOfFrame)
					ready = false;
				else if (co.wait is Coroutine inner)
					ready = inner.done;
				else
				{
					ready = frameCount > co.yieldFrame && (!(co.wait is WaitForSeconds) || now >= co.resumeAt - 1e-6);
					if (ready && co.wait is WWW www)
						www.Wait();
				}
				if (ready)
					Resume(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)owner)
				{
					co.done = true;
					coroutines.Remove(co);
				}
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			MethodInfo method = FindMethod(owner.GetType(), methodName, 0);
			if (method == null)
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + methodName + " couldn't be called.");
			else
				invokes.Add(new Invocation { owner = owner, method = method, due = now + time, rate = repeatRate });
		}

		internal static void CancelInvoke(MonoBehaviour owner) { invokes.RemoveAll(i => i.owner == (object)owner); }

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed || !invokes.Contains(i) || now < i.due - 1e-6)
					continue;
				if (i.rate > 0)
					do i.due += i.rate; while (i.due <= now);
				else
					invokes.Remove(i);
				Send(i.owner, i.method.Name);
			}
		}

		internal static void QueueDestroy(Object obj, float delay)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, delay > 0 ? now + delay : double.MinValue));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, double> entry in destroys.ToArray())
			{
				if (entry.Value > now + 1e-6)
					continue;
				destroys.Remove(entry);
				DestroyNow(entry.Key);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			// A Transform passed here is silently left alone, whereas Unity logs an error saying
			// the Transform component cannot be destroyed.
			if (obj is GameObject go)
			{
				GameObject.Propagate(go, false);
				go.transform.Link(null);
				MarkDestroyed(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				GameObject.Disable(c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				invokes.RemoveAll(i => i.owner == (object)c);
			}
			else if (!(obj is Component))
				obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				invokes.RemoveAll(i => i.owner == (object)c);
			}
			foreach (Transform child in go.transform.children)
				MarkDestroyed(child.gameObject);
		}
	}

	// Unity's frame clock: game seconds since the loop's last Reset, and the length of this frame.
	public static class Time
	{
		public static float time { get { return EngineLoop.time; } }

		public static float deltaTime { get; internal set; }
	}
}
