using UnityEngine;

public class RotateGameObject : MonoBehaviour
{
    public float rot_speed_x;
    public float rot_speed_y;
    public float rot_speed_z;
    public bool local;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        // Local mode uses only rot_speed_x about the up axis; otherwise all three apply as degrees
        // per second.
        if (local) transform.RotateAroundLocal(transform.up, Time.fixedDeltaTime * rot_speed_x);
        else transform.Rotate(Time.fixedDeltaTime * new Vector3(rot_speed_x, rot_speed_y, rot_speed_z));
    }
}
