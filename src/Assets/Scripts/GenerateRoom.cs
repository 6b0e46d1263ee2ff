using UnityEngine;

public class GenerateRoom : MonoBehaviour
{
    public GameObject[] rooms;
    public bool isComponent;

    void Start()
    {
        int rndm;
        if(isComponent)
        {
            rndm = Random.Range(0, 20);
        }
        else
        {
            rndm = Random.Range(0, 4);
        }

        GameObject roomCopy = Instantiate(rooms[rndm], transform.position, transform.rotation);
        roomCopy.transform.parent = gameObject.transform;

        if(!isComponent)
        {
            Controller.currentRoom = rndm + 1;
        }

    }


}
