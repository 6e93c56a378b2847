using UnityEngine;

/// <summary>
/// The second rotation tween that new1 starts on "Park", beside TweenRotation.
/// </summary>
public class TweenRotation1 : TweenRotation {
}
