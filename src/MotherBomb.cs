using UnityEngine;

public class MotherBomb : MonoBehaviour
{
    public GameObject MBomb;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Translate(Vector2.down * Time.deltaTime * 20f);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Terrain"))
        {
            // Removes the assigned MBomb object, which need not be this component's own object.
            Destroy(MBomb);
        }
    }
}
