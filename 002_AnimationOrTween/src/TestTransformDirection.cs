using UnityEngine;

/// <summary>
/// Draws three red debug lines each frame in the Scene view; target must be assigned or Distance
/// throws.
/// </summary>
public class TestTransformDirection : MonoBehaviour {
    public Transform target;

    void Update()
    {
        // Distance between this and target
        float distance = Vector3.Distance(target.position, transform.position);
        // Rotate a bit to the right
        Quaternion rotationRight = transform.rotation * Quaternion.AngleAxis(50, Vector3.right);
        Quaternion rotationLeft = transform.rotation * Quaternion.AngleAxis(50, Vector3.left);
        // Set the target direction vector to the same direction we are facing, but with the distance we had to target
        Vector3 directionVector = transform.position + Vector3.forward * distance;
        // You should be able to use distance to target this frame if you get the vector with respect to the current rotation
        Vector3 right = rotationLeft * directionVector;

        Debug.Log("**********************" + right);

        Vector3 left = rotationRight * directionVector;
        // Draw a line
        Debug.DrawLine(transform.position, right, Color.red);
        Debug.DrawLine(transform.position, left, Color.red);
        Debug.DrawLine(left, right, Color.red);
    }
}
