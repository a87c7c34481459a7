/*
 * The hearts left in the run, on the game manager's child "Life". Each child is one heart: the
 * first lives children are shown and the rest hidden, so 3 hearts with 2 left shows the first two.
 */
using UnityEngine;

public class SFLife : MonoBehaviour
{
    public void UpdateUILife(int lives)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i < lives);
        }
    }
}
