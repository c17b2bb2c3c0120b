// Stand-in for Unity's Object, Component and Behaviour: names, Instantiate of prefabs and Destroy at
// the end of the frame, after which the object compares equal to null, as in Unity.
namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// In this stub only GameObjects are accepted, and one without a recipe becomes an empty
        /// namesake, unlike Unity, which copies any Object and appends (Clone) to its name.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject prefab = (GameObject)original;
            return prefab.recipe != null ? Engine.Build(prefab.recipe) : new GameObject(prefab.name);
        }

        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.destroyQueue.Add(obj);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
