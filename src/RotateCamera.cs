using UnityEngine;

public class RotateCamera : MonoBehaviour
{

    public float rotateSpeed            = 50f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float horizontalInput = Input.GetAxis("Horizontal");
        // Scaled by deltaTime, so full input turns rotateSpeed degrees per second.
        transform.Rotate(Vector3.up, -rotateSpeed * horizontalInput * Time.deltaTime);
    }
}
