// Replacement for the iTween plug-in, written from its callers: MoveTo moves an object's position
// to a point in a straight line over the given seconds, frame by frame.
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 from, to;
    private float duration, elapsed;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        // A new move on the same object replaces the running one.
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = position;
        tween.duration = time;
        tween.elapsed = 0;
        tween.enabled = true;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : System.Math.Min(1f, elapsed / duration);
        transform.position = from + (to - from) * t;
        if (t >= 1)
        {
            enabled = false;
        }
    }
}
