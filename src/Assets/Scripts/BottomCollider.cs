/*
 * Any object that reaches the bottom trigger costs one try, updates the lives text and is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomCollider : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Controller.tries--;
        GameObject.Find("lives").GetComponent<Text>().text = Controller.tries.ToString();

        Destroy(collision.gameObject);
    }

}
