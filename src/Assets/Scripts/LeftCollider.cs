/*
 * A component leaving on the left scores when its first child's name begins with a different
 * character than the current room number.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftCollider : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log(collision.gameObject.transform.GetChild(0).gameObject.name[0] + "      " + Controller.currentRoom);

        // Example: with room 3, a child named "3…" counts as a miss, costing a try and a point,
        // with the score floored at zero.
        if (collision.gameObject.transform.GetChild(0).gameObject.name[0] != Controller.currentRoom.ToString()[0])
        {
             Controller.currentGameScore++;
        }
        else
        {
            Controller.tries--;

            if(Controller.currentGameScore>0)
            {
                Controller.currentGameScore--;
            }

            GameObject.Find("lives").GetComponent<Text>().text = Controller.tries.ToString();



        }

        Destroy(collision.gameObject);
    }

}
