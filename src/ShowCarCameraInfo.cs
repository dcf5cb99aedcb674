/*
 * Each time this object is enabled, tweens the main camera over half a second to a stored position
 * and rotation. The editor command ReadTargetCamera stores the camera's current pose as that
 * target.
 */
using UnityEngine;
using DG.Tweening;

public class ShowCarCameraInfo : MonoBehaviour {

    public Vector3 targetPosition;
    public Vector3 targetRotation;
    void Start()
    {

    }
    void OnEnable()
    {
        Camera.main.transform.DOMove(targetPosition, 0.5f);
        Camera.main.transform.DORotate(targetRotation, 0.5f);
    }
    [ContextMenu("ReadTarget")]
    void ReadTargetCamera()
    {
        targetPosition = Camera.main.transform.position;
        targetRotation = Camera.main.transform.rotation.eulerAngles;
    }
}
