/*
 * Destroys its own GameObject delayInSecond seconds after the component wakes.
 */
using UnityEngine;

public class selfDestroy : MonoBehaviour {
    public float delayInSecond = 1;

    private void Awake() {
        Destroy(gameObject, delayInSecond);
    }
}
