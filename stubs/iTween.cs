// Stand-in for the iTween tweening script: MoveTo moves an object to "position" over "time" seconds
// of game time. Every ease type moves linearly. Not the real iTween.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring }

    Vector3 from, to;
    float time, elapsed;
    bool moving;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>();
        if (tween == null) tween = target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = args.ContainsKey("time") ? (float)args["time"] : 1f;
        tween.elapsed = 0f;
        tween.moving = true;
    }

    void Update()
    {
        if (!moving) return;
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, elapsed / time);
        moving = elapsed < time;
    }
}
