/*
 * Deactivates its GameObject half a second after receiving SC, giving a close animation time to
 * play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelDisable : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void SC()
    {
        StartCoroutine(Close());
    }

    IEnumerator Close()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.SetActive(false);
    }
}
