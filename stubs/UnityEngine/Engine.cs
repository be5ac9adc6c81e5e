// Stand-in for the engine's player loop (not an engine type): the host and tests run frames, build scenes and reset through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Scene objects and all scripts, in creation order.
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        // Scripts made inside Build, woken when it ends; null outside Build.
        internal static List<MonoBehaviour> pending;
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, double time)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int frame;
        static double fixedTime;
        internal const double Epsilon = 1e-9;

        internal sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double time;
            internal double rate;
        }

        // One frame: time, scene loads, Start, FixedUpdate (per fixed step of scaled time), Update,
        // coroutines, Invoke timers, animator events, 2D collisions, then the frame's Destroy calls.
        public static void Frame(float dt)
        {
            frame++;
            double step = Seconds(dt);
            double scaled = step * Seconds(Time.timeScale);
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.unscaledNow += step;
            Time.now += scaled;
            SceneManager.Step();
            foreach (MonoBehaviour mb in scripts.ToArray())
            {
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            // Inside FixedUpdate deltaTime is the fixed step, as in the engine.
            float deltaTime = Time.deltaTime;
            double fixedStep = Seconds(Time.fixedDeltaTime);
            Time.deltaTime = Time.fixedDeltaTime;
            for (fixedTime += scaled; fixedTime >= fixedStep - Epsilon; fixedTime -= fixedStep)
            {
                CallStarted("FixedUpdate");
            }
            Time.deltaTime = deltaTime;
            CallStarted("Update");
            Coroutine.StepAll();
            RunInvokes();
            Animator.StepAll();
            Collider2D.Step();
            RunDestroys();
        }

        // Frames of 0.02 s until that much unscaled time has passed (the last one shorter if need be).
        public static void Run(float seconds)
        {
            double end = Time.unscaledNow + seconds;
            while (Time.unscaledNow < end - Epsilon)
            {
                Frame((float)Math.Min(0.02f, end - Time.unscaledNow));
            }
        }

        // Runs build with the life cycle held back: the scripts made inside get Awake (then OnEnable)
        // when it returns, in creation order, on active objects only, as when the engine loads a scene.
        public static void Build(Action build)
        {
            if (pending != null)
            {
                build();
                return;
            }
            List<MonoBehaviour> made = pending = new List<MonoBehaviour>();
            try
            {
                build();
            }
            finally
            {
                pending = null;
            }
            foreach (MonoBehaviour mb in made)
            {
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    Wake(mb);
                }
            }
        }

        // Destroys every object at once (kept ones and prefabs too) and puts the engine's state back
        // to its start: time 0 (the unbiased clock at the device clock), timeScale 1, Random seed 0,
        // no remote settings, no opened addresses.
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent is null).ToList())
            {
                DestroyNow(go);
            }
            foreach (GameObject prefab in Resources.prefabs.Values)
            {
                DestroyNow(prefab);
            }
            Resources.prefabs.Clear();
            objects.Clear();
            scripts.Clear();
            Coroutine.all.Clear();
            invokes.Clear();
            destroys.Clear();
            Collider2D.touching.Clear();
            SceneManager.Reset();
            Time.now = Time.unscaledNow = fixedTime = 0;
            Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Time.timeScale = 1f;
            UnbiasedTime.start = DateTime.Now;
            Random.InitState(0);
            RemoteSettings.Reset();
            Application.OpenedUrls.Clear();
            // The plug-in stand-ins' switches, records and subscribers.
            UM_InAppPurchaseManager.Reset();
            GoogleMobileAd.Reset();
            FirebaseAnalytics.Reset();
            IOSNativePopUpManager.Reset();
        }

        // The engine's OnApplicationQuit call, to every woken script on an active object.
        public static void Quit()
        {
            foreach (MonoBehaviour mb in scripts.ToArray())
            {
                if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, "OnApplicationQuit");
                }
            }
        }

        // A float as the decimal number it was written as (0.02f is 0.02), so sums of steps meet their targets.
        internal static double Seconds(float f)
        {
            return (double)(decimal)f;
        }

        static bool Live(MonoBehaviour mb)
        {
            return mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy;
        }

        static void CallStarted(string method)
        {
            foreach (MonoBehaviour mb in scripts.ToArray())
            {
                if (mb.started && Live(mb))
                {
                    Call(mb, method);
                }
            }
        }

        // The script's own (or inherited) method of that name, of any access, taking that many
        // arguments; a method taking none also answers a call with one (OnCollisionEnter2D()).
        static MethodInfo Method(Type type, string name, int argCount)
        {
            if (!methods.TryGetValue((type, name, argCount), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo[] all = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    m = all.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount)
                        ?? all.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
                }
                methods[(type, name, argCount)] = m;
            }
            return m;
        }

        // Calls a life-cycle method if the script has one; an exception is logged and the loop goes on.
        internal static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Method(mb.GetType(), name, args.Length);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.onEnabled = true;
                Call(mb, "OnEnable");
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.awoken || !mb.gameObject.activeInHierarchy)
            {
                return;
            }
            if (mb.enabled && !mb.onEnabled)
            {
                mb.onEnabled = true;
                Call(mb, "OnEnable");
            }
            else if (!mb.enabled && mb.onEnabled)
            {
                mb.onEnabled = false;
                Call(mb, "OnDisable");
            }
        }

        // go and its children became active or inactive in the hierarchy. Becoming active wakes
        // scripts never woken (Awake, OnEnable; Start comes before their first Update) and enables the
        // rest; becoming inactive calls OnDisable and stops the coroutines of every script in it.
        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (GameObject g in Hierarchy(go))
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (mb.destroyed || g.activeInHierarchy != active)
                    {
                        continue;
                    }
                    if (!active)
                    {
                        if (mb.onEnabled)
                        {
                            mb.onEnabled = false;
                            Call(mb, "OnDisable");
                        }
                        Coroutine.StopWhere(c => ReferenceEquals(c.owner, mb));
                    }
                    else if (!mb.awoken)
                    {
                        if (pending != null)
                        {
                            pending.Add(mb);
                        }
                        else
                        {
                            Wake(mb);
                        }
                    }
                    else if (mb.enabled && !mb.onEnabled)
                    {
                        mb.onEnabled = true;
                        Call(mb, "OnEnable");
                    }
                }
            }
        }

        // go and everything under it, depth first.
        internal static List<GameObject> Hierarchy(GameObject go)
        {
            var list = new List<GameObject> { go };
            foreach (Transform child in go.transform.children)
            {
                list.AddRange(Hierarchy(child.gameObject));
            }
            return list;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, time = Time.now + Seconds(time), rate = Seconds(rate) });
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || Time.now < i.time - Epsilon)
                {
                    continue;
                }
                if (i.rate > 0)
                {
                    i.time += i.rate;
                }
                else
                {
                    invokes.Remove(i);
                }
                if (Method(i.owner.GetType(), i.method, 0) == null)
                {
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                }
                else
                {
                    Call(i.owner, i.method);
                }
            }
        }

        internal static void DestroyLater(Object obj, float t)
        {
            destroys.Add((obj, Time.now + Seconds(t)));
        }

        // Destroy calls that are due, in the order made, also those made by OnDestroy on the way.
        static void RunDestroys()
        {
            int i;
            while ((i = destroys.FindIndex(d => d.time <= Time.now + Epsilon)) >= 0)
            {
                Object obj = destroys[i].obj;
                destroys.RemoveAt(i);
                DestroyNow(obj);
            }
        }

        // OnDisable then OnDestroy (for woken scripts), then the object and everything under it is gone:
        // it equals null, its coroutines and Invoke timers stop.
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            List<GameObject> gos = obj is GameObject go ? Hierarchy(go) : new List<GameObject>();
            List<Component> parts = obj is Component part ? new List<Component> { part } : gos.SelectMany(g => g.components).ToList();
            List<MonoBehaviour> mbs = parts.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour mb in mbs.Where(m => m.onEnabled))
            {
                mb.onEnabled = false;
                Call(mb, "OnDisable");
            }
            foreach (MonoBehaviour mb in mbs.Where(m => m.awoken))
            {
                Call(mb, "OnDestroy");
            }
            if (obj is GameObject root)
            {
                root.transform.Link(null);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            objects.RemoveAll(gos.Contains);
            scripts.RemoveAll(mbs.Contains);
            invokes.RemoveAll(i => mbs.Contains(i.owner));
            Coroutine.StopWhere(c => mbs.Contains(c.owner));
            foreach (Object o in gos.Concat<Object>(parts))
            {
                o.destroyed = true;
            }
            obj.destroyed = true;
        }
    }
}
