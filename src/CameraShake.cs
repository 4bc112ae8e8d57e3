using UnityEngine;

public class CameraShake : MonoBehaviour
{
    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    /// <summary>
    /// The rest position is captured on enable. While enabled, Update pins localPosition back to it
    /// whenever no shake is running.
    /// </summary>
    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        // shake is a countdown in seconds scaled by decreaseFactor, so shake 0.5 with factor 1
        // lasts half a second.
        if (shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }

    public Transform camTransform;

    // How long the object should shake for.
    public float shake = 0f;

    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
    Vector3 originalPos;
}
