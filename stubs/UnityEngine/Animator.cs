// Stand-in for the engine's Animator (not the real engine): draws nothing; plays the states the host defines on it over scaled time and raises their events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Animators with a state whose events are not all raised yet; stepped by Engine.Frame.
        static readonly List<Animator> playing = new List<Animator>();

        // The controller's states: serialized, so Instantiate copies them.
        [SerializeField] List<AnimatorState> states = new List<AnimatorState>();

        // Per copy, never copied.
        AnimatorState current;
        float time;
        int nextEvent;
        int plays;

        // Not the engine's API: the host gives the object a state and the methods its events call.
        public void DefineState(string name, params (string method, float time)[] events)
        {
            Array.Sort(events, (a, b) => a.time.CompareTo(b.time));
            states.Add(new AnimatorState
            {
                name = name,
                eventMethods = Array.ConvertAll(events, e => e.method),
                eventTimes = Array.ConvertAll(events, e => e.time)
            });
        }

        // Starts the state from its beginning; a state not defined, or an animator switched off,
        // does nothing (the engine only warns).
        public void Play(string stateName)
        {
            AnimatorState state = states.Find(s => s.name == stateName);
            if (state == null || !isActiveAndEnabled)
            {
                return;
            }
            current = state;
            time = 0f;
            nextEvent = 0;
            plays++;
            if (!playing.Contains(this))
            {
                playing.Add(this);
            }
        }

        // Once a frame, after Update: each event calls its method on every script of the object
        // that has one, once its time has passed. An animator switched off drops its state (the
        // engine resets it); a handler that plays a state ends this one.
        internal static void StepAll()
        {
            foreach (Animator a in playing.ToArray())
            {
                int play = a.plays;
                if (!a.destroyed && a.isActiveAndEnabled)
                {
                    a.Step(play);
                }
                if (a.plays == play && (a.destroyed || !a.isActiveAndEnabled || a.nextEvent == a.current.eventTimes.Length))
                {
                    playing.Remove(a);
                }
            }
        }

        void Step(int play)
        {
            time += Time.deltaTime;
            while (plays == play && isActiveAndEnabled && nextEvent < current.eventTimes.Length && current.eventTimes[nextEvent] <= time)
            {
                string method = current.eventMethods[nextEvent++];
                foreach (MonoBehaviour mb in gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    Engine.Call(mb, method);
                }
            }
        }
    }
}
