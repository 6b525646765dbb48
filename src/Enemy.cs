using UnityEngine;

public class Enemy : MonoBehaviour
{
    private Rigidbody rb;
    private GameObject player;
    
    public float speed = 10.0f;
    

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Normalized, so the pull has the same strength at any distance; only speed sets it.
        Vector3 lookDirection = (player.transform.position - transform.position).normalized;
        rb.AddForce(lookDirection * speed);

        // Falling below -10 counts as leaving the arena.
        if(transform.position.y < -10)
        {
            Destroy(gameObject);
        }
    }
}
