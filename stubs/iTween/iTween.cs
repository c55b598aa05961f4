// Stand-in for the iTween tweening library: each tween is a component on its target that moves, rotates, scales or counts a value over its time (driven by the engine's Update), then sends its oncomplete message.
using System.Collections;
using UnityEngine;

/// <summary>
/// Each call adds one iTween component to its target, which waits out the delay, reads its start on
/// the first frame after it, eases toward the end each Update, and removes itself before sending
/// oncomplete; unlike iTween, an unset easetype gives linear here rather than easeOutExpo, and
/// arguments such as looptype, islocal and speed are ignored.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutSine,
    }

    enum Kind
    {
        MoveTo,
        RotateTo,
        RotateBy,
        ScaleTo,
        ValueTo,
    }

    Kind kind;
    Hashtable args;
    float time;
    float delay;
    float elapsed;
    bool started;
    EaseType easeType;
    AnimationCurve curve;
    Vector3 fromVector, toVector;
    float fromValue, toValue;

    /// <summary>Turns alternating names and values into the argument table.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves the object to "position" (world) over "time" seconds.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.MoveTo, args);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    /// <summary>Turns the object to the euler angles "rotation".</summary>
    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Launch(target, Kind.RotateTo, Hash("rotation", rotation, "time", time));
    }

    /// <summary>Turns the object by "amount" full turns on each axis (0.5 is 180 degrees).</summary>
    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, Kind.RotateBy, args);
    }

    /// <summary>Scales the object to "scale".</summary>
    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, Kind.ScaleTo, Hash("scale", scale, "time", time));
    }

    /// <summary>Counts from "from" to "to", sending each value to the "onupdate" method of "onupdatetarget".</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.ValueTo, args);
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        if (target == null)
            return;
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.time = ToFloat(args["time"], 1f);
        tween.delay = ToFloat(args["delay"], 0f);
        tween.easeType = args["easetype"] is EaseType ? (EaseType)args["easetype"] : EaseType.linear;
        tween.curve = args["curve"] as AnimationCurve;
    }

    static float ToFloat(object value, float fallback)
    {
        return value == null ? fallback : System.Convert.ToSingle(value);
    }

    /// <summary>Reads where the tween starts and ends once its delay is over.</summary>
    void Begin()
    {
        started = true;
        Transform t = transform;
        switch (kind)
        {
            case Kind.MoveTo:
                fromVector = t.position;
                toVector = (Vector3)args["position"];
                break;
            case Kind.RotateTo:
                fromVector = t.eulerAngles;
                toVector = (Vector3)args["rotation"];
                // Each axis turns the short way round.
                toVector = fromVector + new Vector3(Mathf.DeltaAngle(fromVector.x, toVector.x), Mathf.DeltaAngle(fromVector.y, toVector.y), Mathf.DeltaAngle(fromVector.z, toVector.z));
                break;
            case Kind.RotateBy:
                fromVector = t.localEulerAngles;
                toVector = fromVector + (Vector3)args["amount"] * 360f;
                break;
            case Kind.ScaleTo:
                fromVector = t.localScale;
                toVector = (Vector3)args["scale"];
                break;
            case Kind.ValueTo:
                // Only numbers are counted here, while iTween's ValueTo also counts vectors,
                // colors and rects.
                fromValue = ToFloat(args["from"], 0f);
                toValue = ToFloat(args["to"], 0f);
                break;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
            return;
        if (!started)
            Begin();

        float progress = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
        Apply(Ease(progress));
        if (progress < 1f)
            return;

        enabled = false;
        Destroy(this);
        string oncomplete = args["oncomplete"] as string;
        if (!string.IsNullOrEmpty(oncomplete))
        {
            var receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            object parameter = args["oncompleteparams"];
            if (parameter != null)
                receiver.SendMessage(oncomplete, parameter, SendMessageOptions.DontRequireReceiver);
            else
                receiver.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
        }
    }

    float Ease(float progress)
    {
        if (curve != null)
            return curve.Evaluate(progress);
        if (easeType == EaseType.easeOutSine)
            return Mathf.Sin(progress * Mathf.PI * 0.5f);
        return progress;
    }

    void Apply(float eased)
    {
        Transform t = transform;
        Vector3 v = fromVector + (toVector - fromVector) * eased;
        switch (kind)
        {
            case Kind.MoveTo:
                t.position = v;
                break;
            case Kind.RotateTo:
                t.eulerAngles = v;
                break;
            case Kind.RotateBy:
                t.localEulerAngles = v;
                break;
            case Kind.ScaleTo:
                t.localScale = v;
                break;
            case Kind.ValueTo:
                string onupdate = args["onupdate"] as string;
                if (!string.IsNullOrEmpty(onupdate))
                {
                    var receiver = args["onupdatetarget"] as GameObject ?? gameObject;
                    receiver.SendMessage(onupdate, fromValue + (toValue - fromValue) * eased, SendMessageOptions.DontRequireReceiver);
                }
                break;
        }
    }
}
