// A plain stand-in for Unity's engine, which this machine lacks: the members that the scripts call,
// and the frame loop that the engine runs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class MonoBehaviour {
        static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        static readonly List<IEnumerator> Routines = new List<IEnumerator>();
        bool Started;

        public Transform transform { get; } = new Transform();

        // A behaviour takes part in the frames from its creation, as there are no scene files.
        public MonoBehaviour() {
            Behaviours.Add(this);
        }

        // Runs the routine at once up to its first yield; the frames resume it from there.
        public void StartCoroutine(IEnumerator routine) {
            if (routine.MoveNext())
                Routines.Add(routine);
        }

        /// <summary>
        /// Plays one frame: Start once before a behaviour's first Update, then Update, then the
        /// routines that were waiting when the frame began, each after its null or its seconds.
        /// </summary>
        public static void PlayFrame(float deltaTime) {
            Time.deltaTime = deltaTime;
            IEnumerator[] waiting = Routines.ToArray();
            MonoBehaviour[] behaviours = Behaviours.ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.Started) {
                    behaviour.Started = true;
                    if (behaviour.Call("Start") is IEnumerator routine)
                        behaviour.StartCoroutine(routine);
                }
            foreach (MonoBehaviour behaviour in behaviours)
                behaviour.Call("Update");
            foreach (IEnumerator routine in waiting) {
                if (routine.Current is WaitForSeconds wait && (wait.Left -= deltaTime) > 0)
                    continue;
                if (!routine.MoveNext())
                    Routines.Remove(routine);
            }
        }

        // The engine finds Start and Update by name, as the scripts declare them as their own.
        object Call(string name) {
            return GetType().GetMethod(name)?.Invoke(this, null);
        }
    }

    public class WaitForSeconds {
        internal float Left;

        public WaitForSeconds(float seconds) {
            Left = seconds;
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
    }
}
