// Stand-in for the engine: the scene and its frame loop. This class is the stand-in's own, not an
// engine type: the host builds the scene, then runs frames through it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class FrameLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<Object, float> destroyTimes = new Dictionary<Object, float>();
        internal static readonly List<(MonoBehaviour behaviour, string methodName, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        private static readonly List<(MonoBehaviour behaviour, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Set by Application.Quit; Run stops after the frame in which it was asked.
        /// </summary>
        public static bool quitting { get; internal set; }

        /// <summary>
        /// Takes an object and its children out of the scene, so that it serves as a prefab.
        /// </summary>
        public static void TakeOut(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                TakeOut(child.gameObject);
            }
        }

        /// <summary>
        /// Unloads the scene, destroying its objects, and resets the clock, the input and the quit
        /// request.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(component => component.destroyed = true);
            }
            objects.Clear();
            destroyTimes.Clear();
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            quitting = false;
            Time.time = 0f;
            Input.Clear();
        }

        public static void Run(int frames, float deltaTime = 1f / 60f)
        {
            for (int i = 0; i < frames && !quitting; i++)
            {
                Step(deltaTime);
            }
        }

        /// <summary>
        /// One frame: Start for new behaviours, Update, due Invokes and coroutines, body movement,
        /// touch messages, due destroys, then the one-frame input is cleared.
        /// </summary>
        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && IsRunning(behaviour))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            CallStarted("Update");
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.due <= Time.time)
                {
                    invokes.Remove(invoke);
                    if (!invoke.behaviour.destroyed)
                    {
                        invoke.behaviour.Call(invoke.methodName);
                    }
                }
            }
            foreach (var coroutine in coroutines.ToArray())
            {
                if (coroutine.due <= Time.time)
                {
                    coroutines.Remove(coroutine);
                    if (IsRunning(coroutine.behaviour))
                    {
                        Resume(coroutine.behaviour, coroutine.routine);
                    }
                }
            }
            // FixedUpdate runs once per frame, after Update, Invokes and coroutines, with the
            // frame's deltaTime; Unity runs it on its own fixed step, zero or more times per
            // frame, before Update.
            CallStarted("FixedUpdate");
            foreach (GameObject go in objects)
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null && go.activeInHierarchy)
                {
                    // A body moves only by its velocity times the step, and no contact pushes it
                    // back, unlike Unity's physics, which keeps solid colliders from passing
                    // through each other.
                    go.transform.position += (Vector3)(body.velocity * deltaTime);
                }
            }
            SendTouches();
            foreach (KeyValuePair<Object, float> request in new List<KeyValuePair<Object, float>>(destroyTimes))
            {
                if (request.Value <= Time.time)
                {
                    destroyTimes.Remove(request.Key);
                    DestroyNow(request.Key);
                }
            }
            Input.EndFrame();
        }

        internal static void Resume(MonoBehaviour behaviour, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                coroutines.Add((behaviour, routine, Time.time + (wait == null ? 0f : wait.seconds)));
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
        }

        private static void CallStarted(string methodName)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && IsRunning(behaviour))
                {
                    behaviour.Call(methodName);
                }
            }
        }

        /// <summary>
        /// Boxes touch when at least one belongs to a body and they don't share one. A new contact
        /// sends OnTriggerEnter2D to both sides when either is a trigger, else OnCollisionEnter2D; a
        /// trigger contact that ends sends OnTriggerExit2D.
        /// </summary>
        private static void SendTouches()
        {
            List<BoxCollider2D> boxes = Physics2D.ActiveBoxes();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i];
                    BoxCollider2D b = boxes[j];
                    Rigidbody2D bodyA = a.body;
                    Rigidbody2D bodyB = b.body;
                    if ((bodyA == null && bodyB == null) || bodyA == bodyB || !a.Touches(b))
                    {
                        continue;
                    }
                    if (touching.Contains((b, a)))
                    {
                        (a, b) = (b, a);
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                // Only trigger contacts get an end message here; Unity also sends
                // OnCollisionExit2D, and Stay messages each frame, which this loop never sends.
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    Send(a.gameObject, "OnTriggerExit2D", b);
                    Send(b.gameObject, "OnTriggerExit2D", a);
                }
            }
            touching = now;
        }

        private static void Send(GameObject go, string methodName, object argument)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.Call(methodName, argument);
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject go = (GameObject)obj;
            objects.Remove(go);
            go.transform.SetParentLocal(null);
            foreach (Component part in go.components)
            {
                part.destroyed = true;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
        }
    }
}
