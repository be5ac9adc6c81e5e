// Stand-in for the engine's MonoBehaviour (not the real engine): a script; the engine calls its Awake, Start, Update... (see Engine).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Life-cycle state, kept by Engine.
        internal bool awoken;
        internal bool started;
        internal bool onEnabled;

        // Runs the routine up to its first yield at once. On an inactive object it is refused, as in the engine.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine?.Stop();
        }

        // Stops the coroutine started with this very enumerator; a new enumerator matches none.
        public void StopCoroutine(IEnumerator routine)
        {
            Coroutine.StopWhere(c => c.routine == routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.StopWhere(c => ReferenceEquals(c.owner, this));
        }

        // Calls the named method after time seconds of scaled time.
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);
        }
    }
}
