/*
 * On start, sets the named animator bool to true when an animator is assigned.
 */
using UnityEngine;

public class LevelUpElement : MonoBehaviour
{
    public int price;
    public Animator animator;
    public string boolName;

    void Start()
    {
        if (animator)
        {
            animator.SetBool(boolName, true);
        }
    }
}
