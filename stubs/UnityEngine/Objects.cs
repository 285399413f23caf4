// Stand-in for Unity's scene objects and components (UnityEngine). It holds values only: nothing is
// rendered or played, and the physics is the plain step in Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public bool active = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.scene.Add(this);
        }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Finds the script class by its name in the loaded assemblies.
        public Component AddComponent(string className)
        {
            return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className))
                .First(t => t != null && t.IsSubclassOf(typeof(Component))));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.name == name);
        }

        // Calls the method on each script of this object.
        public void SendMessage(string methodName, params object[] value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
                script.Call(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        internal void Call(string methodName, object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    // A child's position is its parent's plus its local position; there is no rotation or scale.
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 up { get { return Vector3.up; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
    }

    public struct JointSpring
    {
        public float spring, damper;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }

    public struct WheelHit
    {
        public Vector3 point;
    }

    public class WheelCollider : Component
    {
        // One fixed moment of inertia for every wheel, in kg·m².
        const float Inertia = 30f;

        public float motorTorque, brakeTorque, steerAngle, radius, mass, suspensionDistance;
        public JointSpring suspensionSpring;
        public WheelFrictionCurve forwardFriction, sidewaysFriction;

        public float rpm { get; private set; }

        // The ground is the plane y = 0, reached once the wheel's bottom, at full suspension travel,
        // is on it.
        public bool GetGroundHit(out WheelHit hit)
        {
            Vector3 p = transform.position;
            hit = new WheelHit { point = new Vector3(p.x, 0f, p.z) };
            return p.y - radius - suspensionDistance <= 0f;
        }

        // The motor torque turns the wheel and the brake torque slows it, never past a standstill.
        internal void Turn(float timeStep)
        {
            float rpmPerTorque = timeStep / Inertia * 60f / (2f * Mathf.PI);
            rpm += motorTorque * rpmPerTorque;
            float slow = Math.Min(Math.Abs(rpm), brakeTorque * rpmPerTorque);
            rpm -= rpm > 0f ? slow : -slow;
        }
    }

    public class AudioSource : Component
    {
        public float pitch = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }
}
