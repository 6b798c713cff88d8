// Stand-in for Behavior Designer (BehaviorDesigner.Runtime), which no registry serves: a behaviour
// tree component that ticks its task tree each frame while enabled, shared variables, the task
// base classes, Sequence and Selector, and the CanSeeObject task that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public abstract class SharedVariable
    {
        public abstract object GetValue();
    }
    public class SharedVariable<T> : SharedVariable
    {
        public T Value;
        public override object GetValue() => Value;
    }
    public class SharedFloat : SharedVariable<float> { public static implicit operator SharedFloat(float v) => new SharedFloat { Value = v }; }
    public class SharedInt : SharedVariable<int> { public static implicit operator SharedInt(int v) => new SharedInt { Value = v }; }
    public class SharedBool : SharedVariable<bool> { public static implicit operator SharedBool(bool v) => new SharedBool { Value = v }; }
    public class SharedString : SharedVariable<string> { public static implicit operator SharedString(string v) => new SharedString { Value = v }; }
    public class SharedVector3 : SharedVariable<Vector3> { }
    public class SharedTransform : SharedVariable<Transform> { }
    public class SharedGameObject : SharedVariable<GameObject> { }

    /// <summary>Runs rootTask once a frame while enabled, starting it again when it completes.</summary>
    public class BehaviorTree : Behaviour
    {
        public Task rootTask;
        bool awoken;

        internal override void EngineUpdate()
        {
            if (rootTask == null) return;
            if (!awoken) { awoken = true; rootTask.Awake(this); }
            // This stub starts the tree again every frame after it completes, whereas Behavior
            // Designer's BehaviorTree does that only when restartWhenComplete is set.
            rootTask.Run();
        }
        void OnDisable() => rootTask?.Stop();
    }
}

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    public abstract class Task
    {
        public GameObject gameObject;
        public Transform transform;
        bool running;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() => TaskStatus.Success;
        public virtual void OnEnd() { }
        public virtual void OnReset() { }

        internal virtual void Awake(BehaviorTree owner)
        {
            gameObject = owner.gameObject;
            transform = owner.transform;
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (typeof(SharedVariable).IsAssignableFrom(f.FieldType) && f.GetValue(this) == null)
                    f.SetValue(this, Activator.CreateInstance(f.FieldType));
            OnAwake();
        }
        internal TaskStatus Run()
        {
            if (!running) { running = true; OnStart(); }
            TaskStatus s = OnUpdate();
            if (s != TaskStatus.Running) { running = false; OnEnd(); }
            return s;
        }
        internal virtual void Stop()
        {
            if (running) { running = false; OnEnd(); }
        }
    }
    public abstract class Action : Task { }
    public abstract class Conditional : Task { }

    /// <summary>Runs children in order from the one that was running; stops at the first that answers 'stop'.</summary>
    public abstract class Composite : Task
    {
        readonly Task[] children;
        readonly TaskStatus stop;
        int current;
        protected Composite(TaskStatus stop, Task[] children) { this.stop = stop; this.children = children; }
        internal override void Awake(BehaviorTree owner)
        {
            base.Awake(owner);
            foreach (Task t in children) t.Awake(owner);
        }
        public override TaskStatus OnUpdate()
        {
            for (; current < children.Length; current++)
            {
                TaskStatus s = children[current].Run();
                if (s == TaskStatus.Running) return s;
                if (s == stop) { current = 0; return s; }
            }
            current = 0;
            return stop == TaskStatus.Failure ? TaskStatus.Success : TaskStatus.Failure;
        }
        internal override void Stop()
        {
            foreach (Task t in children) t.Stop();
            current = 0;
            base.Stop();
        }
    }
    public class Sequence : Composite { public Sequence(params Task[] children) : base(TaskStatus.Failure, children) { } }
    public class Selector : Composite { public Selector(params Task[] children) : base(TaskStatus.Success, children) { } }
}

namespace BehaviorDesigner.Runtime.Tasks.Movement
{
    /// <summary>Succeeds when a collider on objectLayerMask lies within viewDistance and half fieldOfViewAngle of forward.</summary>
    public class CanSeeObject : Conditional
    {
        public LayerMask objectLayerMask;
        public SharedFloat fieldOfViewAngle = 90;
        public SharedFloat viewDistance = 20;
        public SharedTransform objectInSight;
        public SharedVector3 offset;

        public override TaskStatus OnUpdate()
        {
            // Unlike the Movement pack's task, this stub ignores offset and makes no line-of-sight
            // check, so a target behind other colliders still counts as seen.
            objectInSight.Value = Physics.OverlapSphere(transform.position, viewDistance.Value, objectLayerMask.value)
                .Where(c => !c.transform.position.Equals(transform.position) && c.gameObject.activeInHierarchy
                    && Vector3.Angle(c.transform.position - transform.position, transform.forward) <= fieldOfViewAngle.Value / 2)
                .OrderBy(c => Vector3.Distance(c.transform.position, transform.position))
                .Select(c => c.transform).FirstOrDefault();
            return objectInSight.Value != null ? TaskStatus.Success : TaskStatus.Failure;
        }
    }
}
