/*
 * Stands in for the Unity engine's animator. There are no clips: a controller holds states, each
 * with its behaviours, a length and next state where it has them, and bool transitions. Resources
 * reads controllers from Resources/NAME.json in the output folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        internal string defaultState;
        internal Dictionary<string, AnimatorState> states;
    }

    class AnimatorState
    {
        public string name;
        public float length;
        public string next;
        public string[] behaviours = new string[0];
        public AnimatorTransition[] transitions = new AnimatorTransition[0];
    }

    class AnimatorTransition
    {
        public string @bool;
        public bool value;
        public string to;
    }

    class ControllerFile
    {
        public string @default;
        public AnimatorState[] states;
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
            {
                return null;
            }
            var data = JsonSerializer.Deserialize<ControllerFile>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
            return new RuntimeAnimatorController { name = Path.GetFileName(path), defaultState = data.@default, states = data.states.ToDictionary(s => s.name) };
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    // Without a controller it ignores every call.
    public class Animator : Behaviour
    {
        RuntimeAnimatorController controller;
        Dictionary<string, StateMachineBehaviour[]> behaviours;
        Dictionary<string, bool> bools;
        float time;
        bool entered;

        // The current state's name, for the host.
        public string state { get; private set; }

        // A new controller starts at its default state, with one behaviour instance per state.
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set
            {
                controller = value;
                behaviours = value?.states.ToDictionary(s => s.Key, s => s.Value.behaviours.Select(MakeBehaviour).ToArray());
                Rebind();
            }
        }

        static StateMachineBehaviour MakeBehaviour(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
            return (StateMachineBehaviour)Activator.CreateInstance(type);
        }

        public void SetBool(string name, bool value)
        {
            if (controller != null)
            {
                bools[name] = value;
            }
        }

        public bool GetBool(string name)
        {
            return controller != null && bools.TryGetValue(name, out bool value) && value;
        }

        public void Play(string stateName)
        {
            if (controller != null)
            {
                Go(stateName);
            }
        }

        // Parameters reset and back to the default state, with no exit calls.
        public void Rebind()
        {
            bools = new Dictionary<string, bool>();
            state = controller?.defaultState;
            time = 0;
            entered = false;
        }

        // A state whose length has passed goes on to its next state; else a transition whose bool holds is taken.
        internal void Advance(float deltaTime)
        {
            if (controller == null)
            {
                return;
            }
            if (!entered)
            {
                entered = true;
                Call(true);
            }
            time += deltaTime;
            AnimatorState current = controller.states[state];
            if (current.next != null && time >= current.length)
            {
                Go(current.next);
                return;
            }
            AnimatorTransition taken = current.transitions.FirstOrDefault(t => GetBool(t.@bool) == t.value);
            if (taken != null)
            {
                Go(taken.to);
            }
        }

        void Go(string stateName)
        {
            Call(false);
            state = stateName;
            time = 0;
            entered = true;
            Call(true);
        }

        void Call(bool enter)
        {
            foreach (StateMachineBehaviour behaviour in behaviours[state])
            {
                if (enter)
                {
                    behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
                }
                else
                {
                    behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
                }
            }
        }
    }
}
