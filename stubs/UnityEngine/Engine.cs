// Stand-in for Unity's player loop (not Unity itself): the host advances time and resets the engine's state.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator enumerator;
            public float wakeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();

        public static float time { get; private set; }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator enumerator)
        {
            Routine routine = new Routine { owner = owner, enumerator = enumerator };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopCoroutine(IEnumerator enumerator)
        {
            routines.RemoveAll(r => r.enumerator == enumerator);
        }

        static void Step(Routine routine)
        {
            if (!routine.enumerator.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            // null (or anything else) waits for the next frame, WaitForSeconds until its time has passed.
            WaitForSeconds wait = routine.enumerator.Current as WaitForSeconds;
            routine.wakeAt = time + (wait == null ? 0f : wait.seconds);
        }

        /// <summary>
        /// One frame that lasts the given seconds: resumes every coroutine whose wait is over.
        /// </summary>
        public static void Tick(float seconds)
        {
            time += seconds;
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && routine.owner && routine.wakeAt <= time)
                {
                    Step(routine);
                }
            }
        }

        /// <summary>
        /// Destroys every object and puts the engine and the Java side back to their start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                Object.Destroy(go);
            }
            routines.Clear();
            time = 0f;
            Application.Reset();
            Screen.width = 1080;
            Screen.height = 1920;
            AudioListener.volume = 1f;
            SceneManagement.SceneManager.LoadScene("SampleScene");
            JavaSide.Reset();
        }
    }
}
