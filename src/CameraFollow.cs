/*
 * Holds the camera at a fixed offset from target on each physics step; once RollController reports
 * death, it stops following and shakes once.
 */
using UnityEngine;
using DG.Tweening;

public class CameraFollow : MonoBehaviour {
    public static CameraFollow instance;

    public Transform target;

    public Vector3 offset;

    public float smothing = 5f;

    bool isopen=true;

    // Use this for initialization
    void Start() {
        instance = this;
        // The offset is taken from the scene placement at Start, so target must be assigned before
        // play begins.
        offset = transform.position - target.position;
    }

    void FixedUpdate() {
        if (RollController.instance.isDie) {
            if (isopen)
            {
                transform.DOShakePosition(0.8f, 1, 10, 90);//位置震动
                // The shake fires only once, because isopen is never set back.
                isopen = false;
            }
        }
        else
        {
            Vector3 targetPosition = target.position + offset;
            transform.position = Vector3.Lerp(transform.position, targetPosition, smothing * Time.deltaTime);
            transform.position = targetPosition;
        }
    }
}
