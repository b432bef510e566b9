/*
 * Closes every active panel by playing its "<name>Close" animation and sending "SC", which
 * PanelDisable handles to deactivate it later.
 */
using UnityEngine;

public class PanelController : MonoBehaviour
{
    public GameObject[] Panels;
    Animator animator;

    void Start()
    {
    }

    void Update()
    {
    }

    public void Disable()
    {
        for (int i = 0; i < Panels.Length; i++)
        {
            if (Panels[i].activeSelf)
            {
                animator = Panels[i].GetComponent<Animator>();
                animator.Play(Panels[i].name + "Close");
                Panels[i].SendMessage("SC");
            }
        }
    }
}
