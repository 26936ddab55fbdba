/*
 * Each frame, SmoothDamp eases the rotation quaternion's raw y component toward AngleY, with a
 * smooth time of 5 seconds.
 */
using UnityEngine;

[System.Serializable]
public class SpotlightPoint : MonoBehaviour
{
    public GameObject pointHere;
    public float AngleY;
    public float SpeedY = 0.0f;
    
    public virtual void  Start (){
        // AngleY starts as the initial y component, so the rotation stays put until something else
        // changes AngleY.
        AngleY = transform.rotation.y;
    }
    
    public virtual void  Update (){
        float angleY = Mathf.SmoothDamp(transform.rotation.y, AngleY, ref SpeedY, 5);
        Quaternion temp = transform.rotation;
        temp.y = angleY;
        transform.rotation = temp;
    }
}
