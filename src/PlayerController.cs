/*
 * Moves the player's rigidbody along the forward direction of the object named "Focal point", so
 * rotating that object steers the push. Touching a "Powerup" trigger consumes it, sets haspowerup,
 * shows the indicator and starts a timer that clears both after powertime seconds. While
 * haspowerup is set, hitting an "Enemy" knocks it away with an impulse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Rigidbody rb;
    public float speed = 10.0f;
    private float verticalInput;
    private GameObject focalpoint;

    public bool haspowerup = false;
    public GameObject powerindicator;
    public float power = 50.0f;
    public float powertime = 5.0f;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        focalpoint = GameObject.Find("Focal point");
        powerindicator.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        verticalInput = Input.GetAxis("Vertical");
        // Vertical input runs from -1 to 1, so negative input pushes backward along the same axis.
        rb.AddForce(focalpoint.transform.forward * speed * verticalInput);

        if (haspowerup)
        {
            // The indicator tracks the player's x and z at a fixed height of -0.5.
            powerindicator.transform.position = new Vector3(transform.position.x, -0.5f, transform.position.z);
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Powerup"))
        {
            Destroy(other.gameObject);
            haspowerup = true;
            powerindicator.SetActive(true);
            // This cancels any pending powerdown, so a second pickup restarts the full powertime
            // instead of expiring on the first timer.
            StopAllCoroutines();
            StartCoroutine(powerdown());
        }
    }


    IEnumerator powerdown()
    {
        yield return new WaitForSeconds(powertime);
        haspowerup = false;
        powerindicator.SetActive(false);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Enemy") && haspowerup == true)
        {
            Rigidbody enemyrb = collision.gameObject.GetComponent<Rigidbody>();
            // This vector is not normalized, so the knockback grows with the distance between
            // centers: at 1.5 units and power 50 the impulse is 75.
            Vector3 awaydirection = collision.gameObject.transform.position - transform.position;
            enemyrb.AddForce(awaydirection * power, ForceMode.Impulse);
            Debug.Log("collided with " + collision.gameObject.name + "poweruped = " + haspowerup);
        }
    }
}
