// Stand-in for the game engine (UnityEngine): animation holders (Animator, Animation, clips, curves). They keep what is set on them; a played state runs for its length (1 s when unknown) in game time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2, BasedOnRenderers = 1 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value) : this() { this.time = time; this.value = value; }
        public Keyframe(float time, float value, float inTangent, float outTangent) : this() { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_keys = new List<Keyframe>();
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public Keyframe[] keys
        {
            get { return m_keys.ToArray(); }
            set { m_keys = new List<Keyframe>(value ?? new Keyframe[0]); m_keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        }
        public int length { get { return m_keys.Count; } }
        public Keyframe this[int index] { get { return m_keys[index]; } }
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            m_keys.Add(key); m_keys.Sort((a, b) => a.time.CompareTo(b.time));
            return m_keys.IndexOf(key);
        }
        public void RemoveKey(int index) { m_keys.RemoveAt(index); }
        /// <summary>Value at a time: Hermite interpolation between the keys, clamped at the ends.</summary>
        public float Evaluate(float time)
        {
            if (m_keys.Count == 0) return 0f;
            // Wrap modes are ignored. Before the first key or after the last, this returns that
            // end key's value, where Unity loops or ping-pongs by preWrapMode and postWrapMode.
            if (time <= m_keys[0].time) return m_keys[0].value;
            Keyframe last = m_keys[m_keys.Count - 1];
            if (time >= last.time) return last.value;
            for (int i = 0; i < m_keys.Count - 1; i++)
            {
                Keyframe a = m_keys[i], b = m_keys[i + 1];
                if (time < a.time || time > b.time) continue;
                float dt = b.time - a.time;
                if (dt <= 0f) return b.value;
                float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                float h00 = 2 * t3 - 3 * t2 + 1, h10 = t3 - 2 * t2 + t, h01 = -2 * t3 + 3 * t2, h11 = t3 - t2;
                return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
            }
            return last.value;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float tan = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tan), new Keyframe(timeEnd, valueEnd, tan, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public string stringParameter { get; set; }
        public int intParameter { get; set; }
        public float floatParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
        public void AddEvent(AnimationEvent evt) { List<AnimationEvent> l = new List<AnimationEvent>(events); l.Add(evt); events = l.ToArray(); }
        /// <summary>
        /// The curve is discarded in this stub; Unity adds it to the clip.
        /// </summary>
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
        /// <summary>
        /// Does nothing here; Unity poses the GameObject as the clip has it at that time.
        /// </summary>
        public void SampleAnimation(GameObject go, float time) { }
    }

    public sealed class AnimationState
    {
        internal float m_startTime;
        internal bool m_playing;
        public string name { get; set; }
        public AnimationClip clip { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip != null ? clip.length : 1f; } }
        public float time
        {
            get { return m_playing ? (Time.time - m_startTime) * speed : 0f; }
            set { m_startTime = Time.time - (speed != 0f ? value / speed : 0f); }
        }
        public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
        internal bool Running
        {
            get
            {
                if (!m_playing) return false;
                if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever) return true;
                return time < length;
            }
        }
    }

    /// <summary>The legacy animation player: holds its clips; Play marks a state playing for the clip's length.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }

        public AnimationState this[string name] { get { return State(name); } }
        AnimationState State(string name)
        {
            if (name == null) name = clip != null ? clip.name : string.Empty;
            AnimationState s;
            if (!m_states.TryGetValue(name, out s))
            {
                AnimationClip c = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
                s = new AnimationState { name = name, clip = c, wrapMode = wrapMode };
                m_states[name] = s;
            }
            return s;
        }
        public bool isPlaying { get { foreach (AnimationState s in m_states.Values) if (s.Running) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s; return m_states.TryGetValue(name, out s) && s.Running; }
        public bool Play() { return Play(clip != null ? clip.name : null, PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            // The mode is ignored, and states on every layer stop, where Unity's StopSameLayer
            // stops only the same layer. An unknown name gets a fresh state and true, where Unity
            // returns false when there is no such clip.
            foreach (AnimationState o in m_states.Values) o.m_playing = false;
            AnimationState s = State(animation);
            s.m_playing = true; s.enabled = true; s.m_startTime = Time.time;
            return true;
        }
        /// <summary>
        /// There is no fade: the state plays at once, where Unity blends into it over fadeLength.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
        /// <summary>
        /// Plays at once, where Unity starts it only after the animations playing now have
        /// finished.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return State(animation); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation); }
        public void Stop() { foreach (AnimationState s in m_states.Values) { s.m_playing = false; s.enabled = false; } }
        public void Stop(string name) { AnimationState s; if (m_states.TryGetValue(name, out s)) { s.m_playing = false; s.enabled = false; } }
        public void Rewind() { foreach (AnimationState s in m_states.Values) s.m_startTime = Time.time; }
        public void Rewind(string name) { State(name).m_startTime = Time.time; }
        /// <summary>
        /// Does nothing here; Unity samples the current state into the object.
        /// </summary>
        public void Sample() { }
        public void AddClip(AnimationClip clip, string newName) { AnimationState s = State(newName); s.clip = clip; }
        public void RemoveClip(string clipName) { m_states.Remove(clipName); }
        public void RemoveClip(AnimationClip clip) { m_states.Remove(clip.name); }
        public AnimationClip GetClip(string name) { AnimationState s; return m_states.TryGetValue(name, out s) ? s.clip : null; }
        public int GetClipCount() { return m_states.Count; }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(m_states.Values).GetEnumerator(); }
    }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get { AnimationClip c; return m_clips.TryGetValue(name, out c) ? c : null; } set { m_clips[name] = value; } }
    }

    public struct AnimatorStateInfo
    {
        internal string m_name;
        internal float m_normalizedTime, m_length;
        internal bool m_loop;
        public bool IsName(string name)
        {
            if (m_name == null || name == null) return false;
            return m_name == name || name.EndsWith("." + m_name) || m_name.EndsWith("." + name);
        }
        public float normalizedTime { get { return m_normalizedTime; } }
        public float length { get { return m_length; } }
        public bool loop { get { return m_loop; } }
        public int nameHash { get { return Animator.StringToHash(m_name ?? string.Empty); } }
        public int shortNameHash { get { return nameHash; } }
        public int fullPathHash { get { return nameHash; } }
        /// <summary>
        /// Always false here; Unity checks the tag given to the state.
        /// </summary>
        public bool IsTag(string tag) { return false; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; set; }
        public float weight { get; set; }
    }

    /// <summary>The animator: parameters are stored; Play/CrossFade set the current state, which runs for 1 s
    /// (game time, times speed) as the stand-in knows no clip lengths.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_params = new Dictionary<string, object>();
        readonly Dictionary<int, string> m_hashes = new Dictionary<int, string>();
        readonly Dictionary<int, string> m_layerState = new Dictionary<int, string>();
        readonly Dictionary<int, float> m_layerStart = new Dictionary<int, float>();
        RuntimeAnimatorController m_controller;
        string[][] m_transitions;
        /// <summary>On a blank prefab the controller the prefab held: a blank one named after the prefab.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get
            {
                if (m_controller == null && gameObject != null && gameObject.IsPlaceholder)
                    m_controller = new RuntimeAnimatorController { name = gameObject.name.Replace("(Clone)", string.Empty) };
                return m_controller;
            }
            set { m_controller = value; m_transitions = null; }
        }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }

        // A part's controller may ship under its prefab's name (AnimatorController/<prefab>/<part>): the nearest
        // enclosing prefab copy ("X(Clone)") or screen script (Template*, Layout*).
        string Owner()
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                if (t.name.EndsWith("(Clone)")) return t.name.Replace("(Clone)", string.Empty) + "/";
                foreach (MonoBehaviour m in t.GetComponents<MonoBehaviour>())
                    if (m.GetType().Name.StartsWith("Template") || m.GetType().Name.StartsWith("Layout")) return m.GetType().Name + "/";
            }
            return string.Empty;
        }

        /// <summary>
        /// The transitions of the controller, where the project ships them as a plain text asset
        /// AnimatorController/&lt;controller name&gt; ("parameter value layer state" a line: setting the
        /// parameter to the value plays the state on that layer; the state's name is the rest of the line, spaces
        /// included; "* *" names the state a layer enters first); none otherwise.
        /// </summary>
        void Transit(string param, object value)
        {
            if (m_transitions == null)
            {
                RuntimeAnimatorController c = runtimeAnimatorController;
                List<string[]> rows = c == null ? null : EngineCloner.Rows("AnimatorController/" + Owner() + c.name) ?? EngineCloner.Rows("AnimatorController/" + c.name);
                m_transitions = rows == null ? new string[0][] : rows.FindAll(f => f.Length >= 4).ToArray();
            }
            string v = value is bool ? ((bool)value ? "true" : "false") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            foreach (string[] t in m_transitions)
                if (t[0] == param && t[1] == v) Play(string.Join(" ", t, 3, t.Length - 3), int.Parse(t[2]), 0f);
        }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public Avatar avatar { get; set; }
        /// <summary>
        /// Always 1 here; Unity counts the controller's layers.
        /// </summary>
        public int layerCount { get { return 1; } }
        public bool isInitialized { get { return true; } }
        public bool hasBoundPlayables { get { return runtimeAnimatorController != null; } }

        /// <summary>The last trigger set and not reset (for the player's inspection).</summary>
        public string LastTrigger { get; private set; }

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name ?? string.Empty) h = (h ^ c) * 16777619;
                return h;
            }
        }
        string Name(int id) { string n; return m_hashes.TryGetValue(id, out n) ? n : "#" + id; }
        string Remember(string name) { m_hashes[StringToHash(name)] = name; return name; }
        T Get<T>(string name) { object v; return m_params.TryGetValue(name, out v) && v is T ? (T)v : default(T); }

        public void SetFloat(string name, float value) { m_params[Remember(name)] = value; }
        /// <summary>
        /// Damping is ignored: the value is set at once, where Unity eases toward it over dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public void SetFloat(int id, float value) { m_params[Name(id)] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public float GetFloat(int id) { return Get<float>(Name(id)); }
        // A parameter set again to the value it holds starts no transition anew (the state it led to goes on).
        bool Changed(string name, object value) { object v; return !m_params.TryGetValue(name, out v) || !value.Equals(v); }
        public void SetInteger(string name, int value) { bool changed = Changed(name, value); m_params[Remember(name)] = value; if (changed) Transit(name, value); }
        /// <summary>
        /// The hash overloads of SetInteger and SetBool store the value but start no transition
        /// here, unlike the name overloads. In Unity, both overloads act alike.
        /// </summary>
        public void SetInteger(int id, int value) { m_params[Name(id)] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
        public int GetInteger(int id) { return Get<int>(Name(id)); }
        public void SetBool(string name, bool value) { bool changed = Changed(name, value); m_params[Remember(name)] = value; if (changed) Transit(name, value); }
        public void SetBool(int id, bool value) { m_params[Name(id)] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        public bool GetBool(int id) { return Get<bool>(Name(id)); }
        public void SetTrigger(string name) { m_params[Remember(name)] = true; LastTrigger = name; Transit(name, true); }
        public void SetTrigger(int id) { SetTrigger(Name(id)); }
        public void ResetTrigger(string name) { m_params[Remember(name)] = false; if (LastTrigger == name) LastTrigger = null; }
        public void ResetTrigger(int id) { ResetTrigger(Name(id)); }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            int l = layer < 0 ? 0 : layer;
            m_layerState[l] = Remember(stateName);
            m_layerStart[l] = Time.time - (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime) / Math.Max(speed, 1e-6f);
        }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) { Play(Name(stateNameHash), layer, normalizedTime); }
        /// <summary>
        /// There is no blend: the state starts at once, where Unity crossfades over
        /// transitionDuration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) { Play(stateName); }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string s; float start;
            if (!m_layerState.ContainsKey(layerIndex)) Transit("*", "*");
            // A blank prefab's animator whose controller ships no states enters a blank state first.
            if (!m_layerState.ContainsKey(layerIndex) && m_transitions.Length == 0 && gameObject != null && gameObject.IsPlaceholder) Play(string.Empty, layerIndex, 0f);
            m_layerState.TryGetValue(layerIndex, out s);
            m_layerStart.TryGetValue(layerIndex, out start);
            // Length is always 1 here whatever the clip, where Unity gives the state's real
            // length.
            return new AnimatorStateInfo { m_name = s, m_length = 1f, m_normalizedTime = s == null ? 0f : (Time.time - start) * speed };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
        /// <summary>
        /// Never in transition here, since CrossFade switches at once; Unity reports the blend
        /// while it runs.
        /// </summary>
        public bool IsInTransition(int layerIndex) { return false; }
        /// <summary>
        /// Weights are neither stored nor read here, so every layer gives 1, where Unity keeps the
        /// weight set on layers above 0.
        /// </summary>
        public float GetLayerWeight(int layerIndex) { return 1f; }
        public void SetLayerWeight(int layerIndex, float weight) { }
        /// <summary>
        /// Any name gives layer 0 here, where Unity gives -1 for a name the controller lacks.
        /// </summary>
        public int GetLayerIndex(string layerName) { return 0; }
        public string GetLayerName(int layerIndex) { return "Base Layer"; }
        // Rebind returns the animator to its defaults: no state played, no parameter set.
        public void Rebind() { m_layerState.Clear(); m_layerStart.Clear(); m_params.Clear(); }
        /// <summary>
        /// Does nothing here; Unity advances the animator by deltaTime.
        /// </summary>
        public void Update(float deltaTime) { }
        public void StopPlayback() { }
        public void StartPlayback() { }
        /// <summary>
        /// Always null here; Unity gives the bone's transform on a humanoid rig.
        /// </summary>
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) { return null; }
    }
    public enum HumanBodyBones { Hips = 0, Head = 10 }
    public class Avatar : Object { }
}
