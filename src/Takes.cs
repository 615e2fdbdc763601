/*
 * Marks a pickup as food or gold through Type and holds its amount, Energie 10 or Zlato 15 by
 * default.
 */
using UnityEngine;

public class Takes : MonoBehaviour
{
    public type Type;
    [System.Serializable]
    public class Food
    {
        public int Energie = 10;
    }
    [System.Serializable]
    public class Gold
    {
        public int Zlato = 15;
    }
    public Food food;
    public Gold gold;

    [System.Serializable]
    public enum type
    {
        Food,
        Gold,

    }
    void Start( )
    {

    }

}
