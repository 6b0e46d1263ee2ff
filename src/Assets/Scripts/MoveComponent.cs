/*
 * Lets the player flick this component sideways. It reads the first touch and records where that
 * touch began. On a move whose raycast hits this object, it plays a sound and pushes the
 * Rigidbody2D 800 units right or left, following the swipe direction. After that, isTouched blocks
 * any further flick for the rest of the object's life.
 */
using UnityEngine;

public class MoveComponent : MonoBehaviour
{
    Vector3 target;

    public float speed = 7000f;

    private bool isTouched;

    public Vector2 startpos;

    public AudioSource mySound;
    

    void Start()
    {
        target = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        if(Input.touchCount>0)
        {
            Touch t = Input.GetTouch(0);
            if(t.phase == TouchPhase.Began && !isTouched)
            {
                startpos = t.position;
            }
            if(t.phase == TouchPhase.Moved && !isTouched)
            {
                Vector2 swipe = t.position - startpos;
                // The z value of 10 turns the screen touch into a world point at that distance in
                // front of the camera.
                Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y,10));
                RaycastHit2D hit = Physics2D.Raycast(new Vector2(pos.x,pos.y),Camera.main.transform.forward);
                    

                if (hit.transform == transform)
                {
                    mySound.Play();
                    GameObject touchedObject = hit.transform.gameObject;

                    // A swipe with zero horizontal movement pushes left.
                    if (swipe.x>0)
                    {
                        touchedObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(800f, 0));
                    }
                    
                    else
                        {
                        touchedObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-800f, 0));
                    }

                    isTouched = true;
                 
                    
                    

                    }



                }
            }

    }





}
