/*
 * Plain data pairing a room number with a picture object, with no MonoBehaviour behaviour.
 */
using UnityEngine;

public class Component
{
    public int roomNumber;
    public GameObject myPic;
}
