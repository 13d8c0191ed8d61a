// Stand-in for the engine: the base of every scene object, with cloning and destroying.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;

        internal bool destroyed;

        /// <summary>
        /// A destroyed object compares equal to null, as the scripts expect.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = ReferenceEquals(a, null) || a.destroyed;
            bool bIsNull = ReferenceEquals(b, null) || b.destroyed;
            if (aIsNull || bIsNull)
            {
                return aIsNull && bIsNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Removes the object at the end of the frame in which t seconds have passed; the earliest
        /// request wins.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null)
            {
                return;
            }
            float due = Time.time + t;
            if (!FrameLoop.destroyTimes.TryGetValue(obj, out float earlier) || due < earlier)
            {
                FrameLoop.destroyTimes[obj] = due;
            }
        }

        /// <summary>
        /// Clones the object, its children and their components; fields that point into the cloned
        /// tree point at the clones. The clone is placed and put into the scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject root = CloneTree(original, clones);
            foreach (Object clone in clones.Values)
            {
                if (clone is Component component)
                {
                    for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    {
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (field.GetValue(component) is Object value && clones.TryGetValue(value, out Object mapped))
                            {
                                field.SetValue(component, mapped);
                            }
                        }
                    }
                }
            }
            root.transform.position = position;
            root.transform.rotation = rotation;
            root.JoinScene();
            return root;
        }

        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> clones)
        {
            GameObject copy = new GameObject(original.name + "(Clone)", false);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.activeSelf = original.activeSelf;
            clones[original] = copy;
            foreach (Component component in original.components)
            {
                // MemberwiseClone copies every field, private and unserialized ones too, and
                // shares lists and other references with the original, whereas Unity's Instantiate
                // copies only serialized fields and gives serialized lists their own copies.
                Component clone = component == original.transform ? copy.transform : (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = false;
                    behaviour.started = false;
                }
                if (clone != copy.transform)
                {
                    copy.components.Add(clone);
                }
                clones[component] = clone;
            }
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, clones).transform.SetParentLocal(copy.transform);
            }
            return copy;
        }
    }
#pragma warning restore CS0660, CS0661

    /// <summary>
    /// Has no effect in this stub, since cloning copies every field with or without it, unlike
    /// Unity, where it makes a private field serialized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
