using UnityEngine;
//this class for the rotation of the world and the pointers, which Axis it needs to rotate and in which speed it needs to rotate
public class Rotate : MonoBehaviour {
	//Axis to rotate
	public ConstraintAxis axis;
    public float Speed; // Speed of rotation
    //Current angle of rotation
    private float CurrentAngle; // local angle
    public float startX;
    public float startY;
    public float startZ;
    public bool isLocalRotation;
    void OnEnable(){
        // assign start angle for object
        switch (axis) {
            case ConstraintAxis.X://start angle
                // The start angle for the rotating axis is also its initial offset. The other two
                // axes stay fixed at their start values for every frame.
                CurrentAngle = startX;
                break;
            case ConstraintAxis.Y://start angle
                CurrentAngle = startY;
                break;
            case ConstraintAxis.Z://start angle
                CurrentAngle = startZ;
                break;
        }
    }

    void FixedUpdate(){
        // Apply rotation in game object in the chosen direction X, Y or Z.
        switch (axis) {
            //If rotate along the x axis
            case ConstraintAxis.X:
                // The rotation is rebuilt from absolute Euler angles each step instead of being
                // added to the current rotation, so any rotation applied to this transform
                // elsewhere is overwritten.
                Vector3 temp = new Vector3(CurrentAngle, startY, startZ);
                if (isLocalRotation) {
                    // Local rotation is relative to the parent, so a rotating parent still turns
                    // this object. World rotation ignores the parent's rotation.
                    this.transform.localRotation= Quaternion.Euler(temp);
                } else {
                    this.transform.rotation= Quaternion.Euler(temp);
                }                
                break;
            //If rotate along the y axis
            case ConstraintAxis.Y:
                temp = new Vector3(startX, CurrentAngle, startZ);
                if (isLocalRotation) {
                    this.transform.localRotation= Quaternion.Euler(temp);
                } else {
                    this.transform.rotation= Quaternion.Euler(temp);
                }  
                break;
            //If rotate along the z axis
            case ConstraintAxis.Z:
                temp = new Vector3(startX, startY, CurrentAngle);
                if (isLocalRotation) {
                    this.transform.localRotation= Quaternion.Euler(temp);
                } else {
                    this.transform.rotation= Quaternion.Euler(temp);
                }  
                break;
        }
        // The angle is advanced after it is applied, so the first physics step shows exactly the
        // start angle. Speed is in degrees per second, so with a Speed of 90 the object turns a
        // quarter turn each second. CurrentAngle grows without wrapping, which Quaternion.Euler
        // tolerates, but the float loses precision over very long runs.
        CurrentAngle += (Speed * Time.deltaTime);

    }
    // axis enum for rotate to x,y,z.
    public enum ConstraintAxis{
        /// <summary>
        /// The numbers are fixed, so values already serialized in the editor keep mapping to the
        /// same axis if the members are reordered.
        /// </summary>
        X = 0,
        Y = 1,
        Z = 2
    }

}// class Over
