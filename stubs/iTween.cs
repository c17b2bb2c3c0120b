// Stand-in for the iTween tween library: Hash, and ScaleFrom, which sets the given scale and tweens
// back to the object's own scale over "time" (on unscaled time when "ignoretimescale" is true).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;
    bool unscaled;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.to = target.transform.localScale;
        tween.from = new Vector3(Value(args, "x", tween.to.x), Value(args, "y", tween.to.y), Value(args, "z", tween.to.z));
        tween.duration = Value(args, "time", 1);
        tween.unscaled = args["ignoretimescale"] is bool b && b;
        target.transform.localScale = tween.from;
    }

    static float Value(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    void Update()
    {
        elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        transform.localScale = Vector3.Lerp(from, to, elapsed / duration);
        if (elapsed >= duration) Destroy(this);
    }
}
