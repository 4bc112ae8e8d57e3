using UnityEngine;

/// <summary>
/// Balloon movement.
/// </summary>
public class BalloonMovement : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // With isFromOrigion set, startY stays 0, so the balloon bobs around world height zero
        // instead of its placed height.
        if(!isFromOrigion)
        {
            startY = transform.position.y;
        }
	}
	
	/// <summary>
	/// Each physics step moves by increamentFactor: up until at or past startY + offset, then down until
	/// past startY - offset. For example, start 5, offset 2 and step 0.2 swing roughly between 7
	/// and 3.
	/// </summary>
	void FixedUpdate ()
    {
        if (isMoveAble)
        {
            if ((startY + offset) > transform.position.y && !isUpperExtrem)
            {
                Vector3 temp = transform.position;
                temp.y += increamentFactor;
                transform.position = temp;
            }
            else if ((startY + offset) <= transform.position.y && !isUpperExtrem)
            {
                isUpperExtrem = true;
            }
            else if ((startY - offset) < transform.position.y && isUpperExtrem)
            {
                Vector3 temp = transform.position;
                temp.y -= increamentFactor;
                transform.position = temp;
            }
            else
            {
                isUpperExtrem = false;
            }
        }
	}

    public bool isUpperExtrem;
    public float offset = 2;
    public float increamentFactor = 0.2f;
    private float startY;
    public bool isMoveAble = true;
    public bool isFromOrigion;
}
