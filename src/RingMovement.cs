using UnityEngine;
/*
 * this class is use for Up and down movement of Fan blades.
 * 
 */
public class RingMovement : MonoBehaviour {
    public float upperY; // height of upwards slide
    public float lowerY; // depth of downward slide
    public float offset = 2f;
    public float increamentFactor = 0.2f;
    public bool isMoveAble = true;
    public bool isUpperExtrem;
    private float startY;
    public bool isFromOrigion;
    void Start () {
        if (!isFromOrigion) {
          // When isFromOrigion is set, startY keeps its default of zero.
          startY = this.transform.position.y;
        }
    }

    void FixedUpdate(){
        if (isMoveAble) {
            // Moves up by increamentFactor each physics step until reaching upperY, then flips
            // direction. With upperY 5, start 4.9 and step 0.2, the object overshoots to 5.1
            // before turning.
            if (upperY > this.transform.position.y && isUpperExtrem == false) {
              Vector3 temp = this.transform.position;
              temp.y += increamentFactor;
              this.transform.position = temp;
            } else if (upperY <= this.transform.position.y && isUpperExtrem == false) {
              isUpperExtrem = true;
            } else if (lowerY < this.transform.position.y && isUpperExtrem == true) {
              Vector3 temp = this.transform.position;
              temp.y -= increamentFactor;
              this.transform.position = temp;
            } else {
              // Reached when the object is at or below lowerY.
              isUpperExtrem = false;
            }
        }
      }
}
