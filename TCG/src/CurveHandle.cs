/*
 * Lets other code sample the AnimationCurve set on this component at a given x.
 */
using UnityEngine;

public class CurveHandle : MonoBehaviour
{
    public AnimationCurve curve;

    public float Eval(float x)
    {
        return curve.Evaluate(x);
    }
}
