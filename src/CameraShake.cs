using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the camera by up to amount for length seconds of game time, then puts it back.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public void Shake(float amount, float length)
    {
        StartCoroutine(Shaking(amount, length));
    }

    IEnumerator Shaking(float amount, float length)
    {
        Vector3 start = transform.position;
        while (length > 0)
        {
            transform.position = start + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
            yield return null;
            length -= Time.deltaTime;
        }
        transform.position = start;
    }
}
