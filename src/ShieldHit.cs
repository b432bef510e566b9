using UnityEngine;

public class ShieldHit : MonoBehaviour
{
	Animator animator;
    // Start is called before the first frame update
    void Start()
    {
		animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
	/// <summary>
	/// Only colliders tagged Laser play the hit animation. Other triggers are ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.gameObject.CompareTag("Laser"))
		{
			animator.Play("ShieldHit");

		}
	}
}
