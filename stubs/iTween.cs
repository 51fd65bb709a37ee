// Stand-in for the iTween tweening library, written from the game's calls: MoveTo, ScaleTo and
// FadeTo bring the given axes (or the alpha of the object's Image or Text) linearly to the target
// over "time" after "delay", in scaled time, then send "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuart, easeOutBounce, easeOutElastic }

    string kind;
    Hashtable args;
    float clock;
    bool begun;
    Vector3 from;
    float fromAlpha;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade"); }

    static void Launch(GameObject target, Hashtable args, string kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    float Arg(string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }

    void Update()
    {
        clock += Time.deltaTime;
        float delay = Arg("delay", 0f), time = Arg("time", 1f);
        if (clock < delay) return;
        Graphic graphic = GetComponent<Graphic>();
        if (!begun)
        {
            begun = true;
            from = kind == "scale" ? transform.localScale : transform.position;
            fromAlpha = graphic != null ? graphic.color.a : 1f;
        }
        float k = time > 0 ? Math.Min(1f, (clock - delay) / time) : 1f;
        if (kind == "fade")
        {
            if (graphic != null) graphic.color.a = fromAlpha + (Arg("alpha", fromAlpha) - fromAlpha) * k;
        }
        else
        {
            Vector3 to = new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
            Vector3 now = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
            if (kind == "scale") transform.localScale = now;
            else transform.position = now;
        }
        if (k < 1f) return;
        if (args.Contains("oncomplete"))
            ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
        Destroy(this);
    }
}
