// Small working replacement for a UI package's rotation tween: once enabled, it turns the object's
// localRotation from the `from` to the `to` euler angles over `duration` seconds.
using UnityEngine;

public class TweenRotation : MonoBehaviour {
    public Vector3 from, to;
    public float duration = 1f;
    float elapsed;

    void Update() {
        elapsed = Mathf.Clamp(elapsed + Time.deltaTime, 0, duration);
        Vector3 angles = from + (to - from) * (duration > 0 ? elapsed / duration : 1);
        transform.localRotation = Quaternion.Euler(angles.x, angles.y, angles.z);
    }
}
