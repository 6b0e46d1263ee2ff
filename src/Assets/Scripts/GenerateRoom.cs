/*
 * Instantiates one random prefab from rooms as a child of this object. A room picks from the first
 * four prefabs and stores its 1-based number in Controller.currentRoom; a component picks from the
 * first twenty.
 */
using UnityEngine;

public class GenerateRoom : MonoBehaviour
{
    public GameObject[] rooms;
    public bool isComponent;

    void Start()
    {
        int index;
        if(isComponent)
        {
            index = Random.Range(0, 20);
        }
        else
        {
            index = Random.Range(0, 4);
        }

        GameObject roomCopy = Instantiate(rooms[index], transform.position, transform.rotation);
        roomCopy.transform.parent = gameObject.transform;

        if(!isComponent)
        {
            Controller.currentRoom = index + 1;
        }

    }


}
