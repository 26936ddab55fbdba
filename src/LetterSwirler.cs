/*
 * Spawns 11 letter objects and, every physics step, blends each one between a point on a rotating
 * circle and a slot on a straight row, fading its alpha in the same step. Blend, floatIn and
 * fadeIn are given an offset of 0.3 for each index, so the letters change one after another rather
 * than all at once. Each letter shows one character of CircleString, which therefore needs at
 * least 11 characters.
 */
using UnityEngine;

[System.Serializable]
public class LetterSwirler : MonoBehaviour
{
    public GameObject LetterFab;
    private GameObject[] Letters = new GameObject[11];
    public Vector3[] letterOffset = new Vector3[11];
    public float Radius;
    public string CircleString;
    public float circleRotation;
    public float LetterSpacing;
    public float Blend;
    public float fadeIn;
    public float floatIn;
    public float lastLetterAlpha;
    public float circleYOffset;
    public float localScale = 1.0f;
    
    public virtual void  Start (){
        for(int i = 0; i < 11; i ++){
            // The angle step is 2π/10 while 11 letters are placed, so letter 10 lands at the same
            // circle point as letter 0.
            Letters[i] = Instantiate(LetterFab, new Vector3(transform.position.x + (Mathf.Sin((Mathf.PI*2/10) * i)) * Radius, transform.position.y + (Mathf.Cos((Mathf.PI*2/10) * i)) * Radius, transform.position.z), this.transform.rotation);
            Letters[i].transform.parent = this.transform;
        }
    }
    
    public virtual void  Update (){
    
    }
    
    public virtual void FixedUpdate() {
        for(int i = 0; i < 11; i ++){
            // The lerp factor is clamped to 0..1 from Blend+0.3i. With Blend=0, letter 0 stays on
            // the circle and letter 4 (1.2, clamped to 1) sits fully on the row. The row x is
            // (i-5)·LetterSpacing, so letter 5 is centred.
            Letters[i].transform.localPosition = (Vector3.Lerp(new Vector3((Mathf.Sin((Mathf.PI*2/10) * i + circleRotation * Mathf.PI * 2)) * Radius, (Mathf.Cos((Mathf.PI*2/10) * i + circleRotation * Mathf.PI * 2)) * Radius + circleYOffset, Mathf.Clamp((i * 0.3f) + floatIn, 0.0f, 4.0f)), new Vector3(i * LetterSpacing - LetterSpacing*5, 0, Mathf.Clamp(i + floatIn, 0.0f, 4.0f) * -1), Mathf.Clamp((Blend + i * 0.3f), 0.0f, 1.0f))) + letterOffset[i];
            Letters[i].transform.localScale = new Vector3(localScale, localScale, localScale);
            // Alpha is clamp(fadeIn-0.3i, 0, 0.6). With fadeIn=1, letter 0 gets 0.6, letter 2 gets
            // 0.4 and letter 4 gets 0. Letter 10 is also scaled by lastLetterAlpha.
            if(i < 10)
                Letters[i].GetComponent<Renderer>().material.color = new Color(0,0,0,(Mathf.Clamp(fadeIn - i * 0.3f, 0.0f, 0.6f)));
            else
                Letters[i].GetComponent<Renderer>().material.color = new Color(0,0,0,(Mathf.Clamp(fadeIn - i * 0.3f, 0.0f, 0.6f)) * lastLetterAlpha);
            (Letters[i].GetComponent(typeof(TextMesh)) as TextMesh).text = CircleString[i].ToString();
        }
    }
}
