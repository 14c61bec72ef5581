using UnityEngine;

public class bullet_rotate : MonoBehaviour
{
    int value;
    Vector3 val = new Vector3(0, 0, 0);
    // Start is called before the first frame update
    void Start()
    {

    }
    void Update()
    {

        val.x = 0;
        val.z = 0;
        // Turns 10 degrees per frame around Y. The modulo keeps the angle between 0 and 350.
        val.y = value % 360;
        transform.localEulerAngles = val;
        value += 10;

    }
}
